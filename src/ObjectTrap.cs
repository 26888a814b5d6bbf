/*
 * EventTrap describes a trap as data: the unit characteristic to test, a test value, the
 * characteristic to hit and by how much, and success and failure texts. Subclasses set these in
 * init, which the base constructor calls, and give their intro text through txtIntro.
 * getUnitCharac reads a characteristic as an int, getUnitCharacFull adds WorldTime's global
 * modifiers to it, and applyMalus subtracts the malus. Every subclass shown tests DODGE with a
 * test value of 20 and hits LIFE for 1 or 2.
 */
using System;
using UnityEngine;

[System.Serializable]
public class EventTrap
{
	
	public enum CHARAC
	{
		STRENGTH,
		LIFE,
		LIFEMAX,
		CRITICAL,
		DODGE
	}

	// unit characteristic values
	public EventTrap.CHARAC testCharac= EventTrap.CHARAC.LIFE;
	public int test= 0;
	public EventTrap.CHARAC modifiedCharac= EventTrap.CHARAC.LIFE;
	public int malus= 0;
	
	// narration
	public string testSuccess= TextManager.GetText("event_trap_dodged");
	/// <summary>
	/// Both texts are fetched from TextManager when each trap is constructed, so the text stored is
	/// whatever TextManager returns at that moment.
	/// </summary>
	public string testFailed= TextManager.GetText("event_trap_failed");
	
	public EventTrap ()
	{
		// init is virtual and runs from the base constructor. A subclass override therefore runs
		// after the field initializers above and before the subclass constructor body, and its
		// values replace these defaults.
		init();
	}

	public virtual void init()
	{
	}

	public virtual string txtIntro()
	{
		return string.Empty;
	}

	public int getUnitCharac(Unit unit, EventTrap.CHARAC charac)
	{
		// Each stat passes through an (int) cast, so a fractional stat such as 12.7 would read as
		// 12. A value outside the enum returns -1.
		switch (charac)
		{
			case EventTrap.CHARAC.CRITICAL:
				return (int)unit.critical;
				
			case EventTrap.CHARAC.DODGE:
				return (int)unit.dodge;
			
			case EventTrap.CHARAC.LIFE:
				return (int)unit.lifeCurrent;
				
			case EventTrap.CHARAC.LIFEMAX:
				return (int)unit.lifeMax;
				
			case EventTrap.CHARAC.STRENGTH:
				return (int)unit.strength;

			default:
				return -1;
		}
	}

	public int getUnitCharacFull(Unit unit, EventTrap.CHARAC charac)
	{
		int value = getUnitCharac(unit, charac);
		
		// Only CRITICAL, DODGE and STRENGTH get a global modifier; LIFE and LIFEMAX come back
		// unchanged.
		switch (charac)
		{
			case EventTrap.CHARAC.CRITICAL:
				value += WorldTime.GetInstance().getGlobalCriticalModifier();
				break;
			
			case EventTrap.CHARAC.DODGE:
				value += WorldTime.GetInstance().getGlobalDodgeModifier();
				break;
			
			case EventTrap.CHARAC.STRENGTH:
				value += WorldTime.GetInstance().getGlobalStrengthModifier();
				break;	
		}
		
		return value;
	}
	

	public void applyMalus(Unit unit)
	{
		// Each branch lowers the stat directly except LIFE. LIFE goes through
		// Army.unitTakesDamages by unit type and is skipped when malus is 0 or negative; the
		// direct branches would instead raise the stat for a negative malus.
		switch (modifiedCharac)
		{
			case EventTrap.CHARAC.CRITICAL:
				unit.critical -= malus;
				break;
				
			case EventTrap.CHARAC.DODGE:
				unit.dodge -= malus;
				break;
					
			case EventTrap.CHARAC.LIFE :
				if (malus > 0)
					Army.GetInstance().unitTakesDamages(unit.type, malus);
				break;
					
			case EventTrap.CHARAC.LIFEMAX :
				unit.lifeMax -= malus;
				break;
				
			case EventTrap.CHARAC.STRENGTH:
				unit.strength -= malus;
				break;
		}
	}
}

[System.Serializable]
public class EventTrapArrow : EventTrap
{

	public EventTrapArrow ()
	{
	}

	public override void init()
	{
		// Sets the dodge test to 20 and the damage to 1, which applyMalus sends through the LIFE
		// damage path.
		testCharac = EventTrap.CHARAC.DODGE;
		test = 20;
		modifiedCharac = EventTrap.CHARAC.LIFE;
		malus = 1;
	}
	
	public override string txtIntro()
	{
		return TextManager.GetText("event_civil_arrowtrap");
	}
}

[System.Serializable]
public class EventTrapRat : EventTrap
{

	public EventTrapRat ()
	{
	}
	
	public override void init()
	{
		testCharac = EventTrap.CHARAC.DODGE;
		test = 20;
		modifiedCharac = EventTrap.CHARAC.LIFE;
		// Same dodge test as the arrow trap, but the life malus is 2.
		malus = 2;
	}
	
	public override string txtIntro()
	{
		return TextManager.GetText("event_civil_rattrap");
	}
}

[System.Serializable]
public class EventTrapHarrow : EventTrap
{

	public EventTrapHarrow ()
	{
	}
	
	public override void init()
	{
		testCharac = EventTrap.CHARAC.DODGE;
		test = 20;
		modifiedCharac = EventTrap.CHARAC.LIFE;
		malus = 1;
	}
	
	public override string txtIntro()
	{
		return TextManager.GetText("event_military_harrowtrap");
	}
}

[System.Serializable]
public class EventTrapRam : EventTrap
{

	public EventTrapRam ()
	{
	}

	public override void init()
	{
		testCharac = EventTrap.CHARAC.DODGE;
		test = 20;
		modifiedCharac = EventTrap.CHARAC.LIFE;
		malus = 2;
	}
	
	public override string txtIntro()
	{
		return TextManager.GetText("event_military_ramtrap");
	}
}

[System.Serializable]
public class EventTrapPit : EventTrap
{

	public EventTrapPit ()
	{
	}
	
	public override void init()
	{
		testCharac = EventTrap.CHARAC.DODGE;
		test = 20;
		modifiedCharac = EventTrap.CHARAC.LIFE;
		malus = 1;
	}
	
	public override string txtIntro()
	{
		return TextManager.GetText("event_nature_pittrap");
	}
}

[System.Serializable]
public class EventTrapSnare : EventTrap
{

	public EventTrapSnare ()
	{
	}
	
	public override void init()
	{
		testCharac = EventTrap.CHARAC.DODGE;
		test = 20;
		modifiedCharac = EventTrap.CHARAC.LIFE;
		malus = 2;
	}
	
	public override string txtIntro()
	{
		return TextManager.GetText("event_nature_snaretrap");
	}
}

[System.Serializable]
public class EventTrapRat2 : EventTrap
{

	public EventTrapRat2 ()
	{
	}
	
	public override void init()
	{
		// Same values as EventTrapArrow and EventTrapPit; only the intro text key differs.
		testCharac = EventTrap.CHARAC.DODGE;
		test = 20;
		modifiedCharac = EventTrap.CHARAC.LIFE;
		malus = 1;
	}

	public override string txtIntro()
	{
		return TextManager.GetText("event_ruin_rattrap");
	}
}

[System.Serializable]
public class EventTrapTimber : EventTrap
{

	public EventTrapTimber ()
	{
	}
	
	public override void init()
	{
		testCharac = EventTrap.CHARAC.DODGE;
		test = 20;
		modifiedCharac = EventTrap.CHARAC.LIFE;
		// Same values as the rat, ram and snare traps: a dodge test of 20 and 2 life lost through
		// applyMalus.
		malus = 2;
	}

	public override string txtIntro()
	{
		return TextManager.GetText("event_ruin_timbertrap");
	}
}

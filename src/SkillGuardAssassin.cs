/*
 * A guard variant that makes the character invisible instead of standing guard when it can. Each
 * beginTurn sets canInvisible to whether the unit is not already invisible. While canInvisible is
 * true, useGuard ends the guard at once and addBuff applies BuffInvisible with text and smoke
 * effects. useInvisibility marks the turn in which invisibility was applied. endTurn removes
 * existing invisibility only when it was not applied that turn, so invisibility gained in one turn
 * is removed at the end of the next turn. checkGuard refuses the guard while the character is
 * invisible.
 */
using UnityEngine;
using System;

[System.Serializable]
public class SkillGuardAssassin : SkillGuard
{
	public bool useInvisibility;
	public bool canInvisible = true;

	public SkillGuardAssassin() 
    {
    }

	public override void initSkill ()
	{
		base.initSkill ();
		
		isSpecial = true;
		nbTurnCouldown = 2;
	}

	public override bool showUI()
	{
		return false;
	}

	public override bool hideUI()
	{
		return false;
	}

	public override bool checkGuard()
	{
		if (Singleton<BuffManager>.Instance.isInvisible(character))
			return false;

		return true;
	}
	public override void useGuard()
	{
		if (canInvisible)
		{
			endUseGuard();
		}
		else
		{
			base.useGuard();
		}
	}

	public override void addBuff()
	{
		// If the unit is already invisible, or invisibility is not allowed this turn, the normal
		// guard buff from the base class is applied instead.
		if (!Singleton<BuffManager>.Instance.isInvisible(character) && canInvisible)
		{
			BuffInvisible buff = BuffInvisible.create(character);

			Singleton<BuffManager>.Instance.addBuff(character, buff);
			buff.use(null);

			useInvisibility = true;

			HexaFX fx = new HexaFX(HexaFX.Type.Texte, character.transform.position, null);
			fx.changeText(TextManager.GetText("ui_invisible"));

			new HexaFX(HexaFX.Type.SmokePuff, character.transform.position);
		}
		else
		{
			base.addBuff();
		}
	}

	public override void beginTurn()
	{
		base.beginTurn();

		useInvisibility = false;

		if (Singleton<BuffManager>.Instance.isInvisible(character))
		{
			canInvisible = false;
		}
		else
		{
			canInvisible = true;
		}
	}

	public override void endTurn()
	{
		base.endTurn();
		if (!useInvisibility)
		{
			if (Singleton<BuffManager>.Instance.isInvisible(character))
			{
				stopInvisibility();
			}
		}		
	}

	public void stopInvisibility()
	{
		// getBuff's result is cast with as, so when the buff is missing the deletion is skipped.
		BuffInvisible buff = Singleton<BuffManager>.Instance.getBuff(character, typeof(BuffInvisible)) as BuffInvisible;
		if (buff != null)
		{
			Singleton<BuffManager>.Instance.deleteBuff(character, buff);		
		}
	}

	public override string getIcon()
	{
		return "skill_assassin_guard";
	}
	
	public override string getIconSelected()
	{
		return getIcon() + "_select";
	}
	
	public override string getIconLock()
	{
		return getIcon() + "_lock";
	}

	public override string getName()
    {
        return TextManager.GetText("skill_assassin_passive_name");
    }

    public override string getDescription()
    {
        return TextManager.GetText("skill_guard_mod_assassin");
          
    }
}

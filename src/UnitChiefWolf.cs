/*
 * Sets up a melee enemy with nbXPGive 20, front aggro, one move and one attack use per turn, and
 * 10 life; idType 1 raises life to 15. Its setup never calls addSkillForType, and both skill
 * methods add the wolf spawn skill.
 */
using System;

[System.Serializable]
public class UnitChiefWolf : UnitSetup
{
	public UnitChiefWolf()
	{
	}

	public override Unit setup(Unit unit, int level, int idType)
	{
		nbXPGive = 20;
		
		aggroType = UnitSetup.AGGRO_TYPE.FRONT;
		
		moveRange = 3;
		battlePAMax = 2;
		moveMaxUsePerTurn = 1;
		attackMaxUsePerTurn = 1;
		attackMinRange = 0;
		attackMaxRange = 1;
		guardMod = false;
		vigilanceMod = false;
		opportunityMod = true;
		dodge = 5;
		critical = 10;
		accuracy = 95;
		life = 10;
		strength = 2;
		
		if (idType == 1)
		{
			life = 15;
			strength = 2;
		}
		
		unit = base.setup(unit, level, idType);

		return unit;
	}
	
	public override void addSkillForType(Unit unit)
	{
		unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.WOLF_SPAWN_UNIT));
	}
	
	public override void addSkills(Unit unit)
	{
		unit.skills.Add(SkillLibrary.get(SkillLibrary.SKILL.WOLF_SPAWN_UNIT));
	}
}

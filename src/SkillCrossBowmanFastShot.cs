/*
 * Crossbow shot that costs no PA, can be used once per turn and has a two-turn cooldown. The
 * attack itself is inherited unchanged.
 */
using UnityEngine;

[System.Serializable]
public class SkillCrossBowmanFastShot : SkillAttackCrossBowman
{
	public SkillCrossBowmanFastShot()
	{
		isSkill = true;
		nbTurnCouldown = 2;
		nbMaxUseTurn = 1;
		nbPACost = 0;
		unfocusUnit = true;
		mustInteractWithBattle = true;
	}

	public override bool checkUse()
	{
		if (!base.checkUse())
			return (false);

		return (true);
	}
	public override void initSkill()
	{
		getAttackData();

		base.initSkill();
	}
	public override void selected()
	{
		base.selected();
		focus();
		start();
	}
	public override void unselected()
	{
		base.unselected();
		end();
	}
	public override bool use()
	{
		if (!base.use())
			return (false);

		return (true);
	}

	public override string getDescription()
	{
		// The description is swapped for the out-of-ammo message whenever getAmmo returns 0.
		if (getAmmo() == 0)
		{
			return (SkillLibrary.parseText(SkillLibrary.getDisableMsg(SkillLibrary.DISABLE_MSG.OUT_OF_AMMO)));
		}
		return (SkillLibrary.parseText(SkillLibrary.getDescription(skillID)));
	}
}

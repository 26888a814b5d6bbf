/*
 * While this skill is selected, the attacker carries a buff that ignores 100% of armor, so shots
 * resolved in that window skip armor. The buff is added in selected and deleted in unselected. Its
 * reference is kept in buffIgnoreArmor between the two calls.
 */
using UnityEngine;

[System.Serializable]
public class SkillCrossBowmanIgnoreArmor : SkillAttackCrossBowman
{
	[DoNotSerialize] public int	damageSupSkill = 2;
	[DoNotSerialize] public Buff buffIgnoreArmor;

	public SkillCrossBowmanIgnoreArmor()
	{
		isSkill = true;
		nbTurnCouldown = 2;
		nbMaxUseTurn = 1;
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
		// A new buff each selection; 100 means armor is ignored entirely.
		buffIgnoreArmor = Buff.create(character);
		buffIgnoreArmor.percentIgnoreArmor = 100;
		Singleton<BuffManager>.Instance.addBuff(character, buffIgnoreArmor);

		base.selected();
		focus();
		start();
	}
	public override void unselected()
	{
		// Deletes the instance created in the matching selected call.
		Singleton<BuffManager>.Instance.deleteBuff(character, buffIgnoreArmor);

		base.unselected();
		end();
	}
	public override bool use()
	{
		if (!base.use())
			return (false);

		return (true);
	}
	public override void startAttack()
	{
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_meledar_steel_bolt", character.gameObject);
		base.startAttack();
	}
	public override string getDescription()
	{
		// Returns the out-of-ammo text instead of the description when getAmmo returns 0.
		if (getAmmo() == 0)
		{
			return (SkillLibrary.parseText(SkillLibrary.getDisableMsg(SkillLibrary.DISABLE_MSG.OUT_OF_AMMO)));
		}
		return (SkillLibrary.parseText(SkillLibrary.getDescription(skillID)));
	}
}

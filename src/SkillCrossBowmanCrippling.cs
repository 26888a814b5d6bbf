/*
 * Crossbow shot with no cooldown, once per turn, that cannot miss. Each successful hit confuses
 * the target. When getAmmo returns 0, the description switches to the out-of-ammo message.
 */
using UnityEngine;

[System.Serializable]
public class SkillCrossBowmanCrippling : SkillAttackCrossBowman
{
	public SkillCrossBowmanCrippling()
	{
		isSkill = true;
		nbTurnCouldown = 0;
		nbMaxUseTurn = 1;
		unfocusUnit = true;
		mustInteractWithBattle = true;

		canCripple = false;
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
		// Set after getAttackData so the loaded data cannot make it missable.
		isMissable = false;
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
	public override void startAttack()
	{
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_meledar_crippling_shot", character.gameObject);
		base.startAttack();
	}
	public override bool endAttack(HexaBattleUnit target, Fight fight)
	{
		// The confuse buff is added only when the base attack reports success.
		if (!base.endAttack(target, fight))
			return (false);

		BuffConfuse buff = BuffConfuse.create(target);
		Singleton<BuffManager>.Instance.addBuff(target, buff);
		return (true);
	}
	public override string getDescription()
	{
		// Checked on every description request, so the text follows the current ammo count.
		if (getAmmo() == 0)
		{
			return (SkillLibrary.parseText(SkillLibrary.getDisableMsg(SkillLibrary.DISABLE_MSG.OUT_OF_AMMO)));
		}
		return (SkillLibrary.parseText(SkillLibrary.getDescription(skillID)));
	}
}

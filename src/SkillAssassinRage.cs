/*
 * Assassin attack with the inherited attack data unchanged; it costs no PA, can be used once per
 * turn and has a two-turn cooldown.
 */
using UnityEngine;

[System.Serializable]
public class SkillAssassinRage : SkillAttackAssassin
{
	public SkillAssassinRage()
	{
		isSkill = true;
		nbTurnCouldown = 2;
		nbMaxUseTurn = 1;
		unfocusUnit = true;
		mustInteractWithBattle = true;
		nbPACost = 0;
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

	public override string getDescription()
	{
		return (SkillLibrary.parseText(SkillLibrary.getDescription(skillID)));
	}

	public override string getIconLock()
	{
		// A fixed icon name rather than one derived from skillID.
		return ("skill_neutral_rage_lock");
	}
}

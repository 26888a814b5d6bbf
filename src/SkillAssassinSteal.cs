/*
 * Zero-damage attack usable once per battle that cannot miss. On success it adds random gold from
 * RandomConfig.Range(2, 9) to the inventory and shows the amount over the target. Using it ends
 * invisibility.
 */
using UnityEngine;

[System.Serializable]
public class SkillAssassinSteal : SkillAttackAssassin
{
	public SkillAssassinSteal()
	{
		isSkill = true;
		nbTurnCouldown = 1;
		nbMaxUseBattle = 1;
		unfocusUnit = true;
		mustInteractWithBattle = true;
	}

	public override void initSkill()
	{
		getAttackData();

		percentDamages = 0;
		isMissable = false;

		base.initSkill();
		// Set after base.initSkill so it overrides whatever the base assigns.
		stopInvisible = true;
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

	public override bool needHit()
	{
		/* Steal doesnt need percent to work
		 * so return false
		 */
		return (false);
	}

	public override bool endAttack(HexaBattleUnit target, Fight fight)
	{
		if (!base.endAttack(target, fight))
			return (false);

		// The amount is rolled per successful hit and shown exactly as added.
		int gold = RandomConfig.Range(2, 9);
		Bag.GetInventory().gainGold(gold);

		/* Display Gold */
		HexaFX	fx = new HexaFX(HexaFX.Type.Texte, target.transform.position);
		fx.changeText("+" + gold.ToString() + " " + TextManager.GetText("item_gold_name"));

		return (true);
	}

	public override string getDescription()
	{
		return (SkillLibrary.parseText(SkillLibrary.getDescription(skillID)));
	}
}

/*
 * Mage attack that cannot miss and, after each successful hit, shows a cripple text and adds a
 * BuffCrippling to the target. Selection and unselection follow the usual attack order, and
 * beginFight only forwards to SkillAttackMage.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SkillMageCrippling : SkillAttackMage
{
	public SkillMageCrippling()
	{
		isSkill = true;
		nbTurnCouldown = 2;
		nbMaxUseTurn = 1;
		
		unfocusUnit = true;
		mustInteractWithBattle = true;

		// The inherited canCripple flag is switched off; the crippling buff is added directly in
		// endAttack instead.
		canCripple = false;
	}

	public override void initSkill()
	{
		getAttackData();

		isMissable = false;

		base.initSkill();
	}

	public override void selected()
	{
		base.selected();
		base.focus();
		base.start();
	}

	public override void unselected()
	{
		base.unselected();
		base.end();
	}

	public override void beginFight(int index, Action callback)
	{
		base.beginFight(index, callback);
	}

	public override bool endAttack(HexaBattleUnit target, Fight fight)
    {
	    // If the base attack fails, no text or buff is added; no immunity is checked.
	    if(!base.endAttack(target, fight))
			return false;
		
		HexaFX FX = new HexaFX(HexaFX.Type.Texte, target.transform.position, null);
		FX.changeText(TextManager.GetText("ui_cripple"));

		BuffCrippling crippling = BuffCrippling.create(target);
		Singleton<BuffManager>.Instance.addBuff(target, crippling);

		return true;
    }

    public override string getDescription ()
    {
        return  SkillLibrary.parseText(SkillLibrary.getDescription (skillID));
    }
}

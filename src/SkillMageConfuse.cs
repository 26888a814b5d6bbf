/*
 * Mage attack that cannot miss and, after each successful hit, shows a confusion text and adds a
 * BuffConfuse to the target. Selection and unselection follow the usual attack order, and
 * beginFight only forwards to SkillAttackMage.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SkillMageConfuse : SkillAttackMage
{
	public SkillMageConfuse()
	{
		isSkill = true;
		nbTurnCouldown = 2;
		nbMaxUseTurn = 1;
		
		unfocusUnit = true;
		mustInteractWithBattle = true;

		// The inherited canConfuse flag is switched off; the confusion buff is added directly in
		// endAttack instead.
		canConfuse = false;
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
	    // If the base attack fails, no text or buff is added; unlike the stun skills, nothing is
	    // checked for immunity.
	    if(!base.endAttack(target, fight))
			return false;
		
		HexaFX FX = new HexaFX(HexaFX.Type.Texte, target.transform.position, null);
		FX.changeText(TextManager.GetText("ui_confuse"));

		BuffConfuse confuse = BuffConfuse.create(target);
		Singleton<BuffManager>.Instance.addBuff(target, confuse);

		return true;
    }

    public override string getDescription ()
    {
        return  SkillLibrary.parseText(SkillLibrary.getDescription (skillID));
    }
}

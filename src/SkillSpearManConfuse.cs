/*
 * A spearman attack that, once base.endAttack succeeds, shows a floating confuse text on the
 * target and adds a confusion buff to it.
 */
using UnityEngine;

[System.Serializable()]
public class SkillSpearManConfuse : SkillAttackSpearMan {
	public SkillSpearManConfuse(){
		isSkill = true;
		nbTurnCouldown = 2;
		nbMaxUseTurn = 1;
		unfocusUnit = true;
		mustInteractWithBattle = true;

		// The base canConfuse flag is cleared; endAttack applies BuffConfuse itself.
		canConfuse = false;
	}

	public override void initSkill(){
		getAttackData();
		base.initSkill();
	}

	public override void selected(){
		base.selected();
		focus();
		start();
	}

	public override void unselected(){
		base.unselected();
		end();
	}


	/// <summary>
	/// Only forwards to the base with the same arguments.
	/// </summary>
	public override void beginFight(int index, System.Action callback){
		base.beginFight(index, callback);
	}

	public override bool endAttack(HexaBattleUnit target, Fight fight){
		if (!base.endAttack(target, fight)){
			return false;
		}
		// Runs only when base.endAttack returned true; the text comes first, then the buff.
		HexaFX fx = new HexaFX(HexaFX.Type.Texte, target.transform.position, null);
		fx.changeText(TextManager.GetText("ui_confuse"));

		BuffConfuse buff = BuffConfuse.create(target);
		Singleton<BuffManager>.Instance.addBuff(target, buff);

		return true;
	}

	public override string getDescription(){
		return SkillLibrary.parseText(SkillLibrary.getDescription(skillID), new object[] {});
	}
}

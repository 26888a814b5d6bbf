/*
 * A spearman attack that never misses, plays a strike sound when it starts and pushes a damaged
 * target away by knockBackRadius tiles.
 */
using UnityEngine;

[System.Serializable()]
public class SkillSpearManKnockBack : SkillAttackSpearMan {

	public int knockBackRadius = 1;

	public SkillSpearManKnockBack(){
		isSkill = true;
		nbTurnCouldown = 2;
		nbMaxUseTurn = 1;
		unfocusUnit = true;
		mustInteractWithBattle = true;
		// The base canKnockBack flag is cleared; endAttack builds its own KnockBack.
		canKnockBack = false;
	}

	public override void initSkill(){
		getAttackData();
		isMissable = false;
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


	public override void startAttack(){
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_darion_bull_strike", this.character.gameObject);
		base.startAttack();
	}

	public override bool endAttack(HexaBattleUnit targetsUnit, Fight fight){
		if (!base.endAttack(targetsUnit, fight)){
			return false;
		}
		// Pushes only when damage was dealt and the target is not immune; the direction runs from
		// the attacker's tile to the target's, so the target moves away from the attacker.
		if (fight.didDamage && !Singleton<BuffManager>.Instance.immuneKnockBack(fight.target)){
			KnockBack knockBack = new KnockBack(fight.target, TileUtils.getDirection(character.tileCoord, fight.target.tileCoord), knockBackRadius);
			Singleton<FightManager>.Instance.knockBack(knockBack, null);
		}

		return true;
	}

	public override string getDescription(){
		return SkillLibrary.parseText(SkillLibrary.getDescription(skillID), new object[] { });
	}
}

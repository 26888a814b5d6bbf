/*
 * A standard-bearer attack repeated up to nbArrows times in one turn at percentLess percent
 * damage. use counts shots in nbShots and takes skillPACost action points only on the first.
 * afterAttack relaunches on the saved target tile until the target is dead, every shot is spent or
 * hasTarget fails. It then locks the skill with usingSkill and starts the cooldown; beginTurn
 * clears this state.
 */
using UnityEngine;

[System.Serializable()]
public class SkillStandardBearerMultiAttack : SkillAttackStandardBearer {

	[System.NonSerialized]
	[DoNotSerialize]
	public int nbShots;

	[System.NonSerialized]
	[DoNotSerialize]
	public Vector3 targetPos;

	[System.NonSerialized]
	[DoNotSerialize]
	public bool usingSkill;

	[System.NonSerialized]
	[DoNotSerialize]
	public bool hasBeenCounterAttack;
	
	[System.NonSerialized]
	[DoNotSerialize]
	public int percentLess = 50;

	[System.NonSerialized]
	[DoNotSerialize]
	public int nbArrows = 3;

	[System.NonSerialized]
	[DoNotSerialize]
	public int skillPACost = 1;

	public SkillStandardBearerMultiAttack(){
		isSkill = true;
		nbTurnCouldown = 2;
		nbMaxUseTurn = 1;
		nbPACost = 0;
		unfocusUnit = true;
		mustInteractWithBattle = true;

		percentDamages = percentLess;
		canKnockBack = false;
	}

	public override void initSkill(){
		getAttackData();
		percentDamages = percentLess;
		// nbMaxUseTurn is raised to nbArrows so every shot counts as an allowed use; afterAttack
		// drops it back to 1.
		nbMaxUseTurn = nbArrows;
		base.initSkill();
	}
	
	public override int getNbPACost(){
		return skillPACost;
	}
	
	/// <summary>
	/// After the first shot of a turn, later shots need no action points.
	/// </summary>
	public override bool needPA(){
		if (nbShots > 0){
			return false;
		}
		return base.needPA();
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
	
	public override void beginTurn(){
		base.beginTurn();
		nbShots = 0;
		nbMaxUseTurn = nbArrows;
		usingSkill = false;
		canCancelSkill = true;
	}
	
	public override bool use(){
		if (!base.use()){
			return false;
		}
		if (nbShots == 0){
			hasBeenCounterAttack = false;
			if (!Singleton<BuffManager>.Instance.skillNoPa(this.character)){
				character.battlePACurrent -= skillPACost;
			}
		}
		
		nbShots ++;
		canCancelSkill = false;
		return true;
	}

	public override void startAttack(BattleConfig.AttackType atkType){
		bool alwaysHit = false;

		// With nbArrows at 3, shot 1 uses the requested type, while shots 2 and 3 use
		// MeleeNoOpportunity, or MeleeNoOpportunityNoRiposte once a counter-attack has happened.
		if (nbShots == 1){
			alwaysHit = true;
		}

		if (!alwaysHit && !hasBeenCounterAttack){
			base.startAttack(BattleConfig.AttackType.MeleeNoOpportunity);
		}else if(!alwaysHit && hasBeenCounterAttack){
			base.startAttack(BattleConfig.AttackType.MeleeNoOpportunityNoRiposte);
		}else{
			base.startAttack(atkType);
		}
	}

	public override bool checkUse(){
		if (!base.checkUse()){
			return false;
		}
		if (nbShots >= nbArrows){
			return false;
		}

		if (usingSkill){
			return false;
		}
		return true;
	}
	
	public override void endAttack(){
		// Saved before base.endAttack so afterAttack can check the same tile.
		targetPos = targetsUnit[0].tileCoord;
		base.endAttack();
		
		if (counterAttack && !hasBeenCounterAttack){
			hasBeenCounterAttack = true;
		}
	}


	public override void afterAttack(){
		if (UnitsManager.getCharacterAtTileNotDead(targetPos) == null){
			usingSkill = true;
			nbMaxUseTurn = 1;
			// The cooldown counter starts at nbTurnCouldown minus getCooldown(); for example, 2
			// minus 0 gives 2.
			nbTurnCurrentCouldown = nbTurnCouldown - getCooldown();
			base.afterAttack();
			return;
		}


		if (nbShots >= nbArrows || !hasTarget()){
			usingSkill = true;
			nbMaxUseTurn = 1;
			nbTurnCurrentCouldown = nbTurnCouldown - getCooldown();
			base.afterAttack();
			return;
		}
		launchSkill(targetPos);
	}

	public override string getDescription(){
		return SkillLibrary.parseText(SkillLibrary.getDescription(skillID), new object[] {nbArrows});
	}
}

using UnityEngine;

/// <summary>
/// Skill archer multishot.
/// </summary>
[System.Serializable]
public class SkillArcherMultiShot : SkillAttackArcher {
	[System.NonSerialized]
	[DoNotSerialize]public int nbShots;
	[System.NonSerialized]
	[DoNotSerialize]public Vector3 targetPos;
	[System.NonSerialized]
	[DoNotSerialize]public bool usingSkill;
	[System.NonSerialized]
	[DoNotSerialize]public bool hasBeenCounterAttack;

	//hidden setting. you can edit
	//to number of arrows (force combat trigger)
	[System.NonSerialized]
	[DoNotSerialize]public int nbArrows = 3;
	//to%damages difference
	[System.NonSerialized]
	[DoNotSerialize]public int nbDamageLess = 50;
	[System.NonSerialized]
	[DoNotSerialize]public int skillPACost = 1;// (PA - current PA Check + Range Cost)

	/// <summary>
	/// Initializes a new instance of the <see cref="SkillArcherMultiShot"/> class.
	/// </summary>
	public SkillArcherMultiShot (){
		isSkill = true;
		nbTurnCouldown = 2;
		// nbPACost stays 0; the real cost comes from getNbPACost and use().
		nbPACost = 0;//you don't want him to lose X PA when equip.
		unfocusUnit = true;
		mustInteractWithBattle = true;
		//power damages
		percentDamages = nbDamageLess;
		//no knockback
		canKnockBack = false;
	}
	
	/// <summary>
	/// Inits the values.
	/// </summary>
	public override void initSkill(){
		getAttackData();
		//power damages
		percentDamages = nbDamageLess;
		//set the number of shot
		nbMaxUseTurn = nbArrows;
		//realCall
		base.initSkill();
	}
	
	/// <summary>
	/// Gets the nb PA cost.
	/// </summary>
	/// <returns>The nb PA cost.</returns>
	public override int getNbPACost(){
		return skillPACost;
	}
	
	/// <summary>
	/// Whether the skill need PA to be executed (display the cost in the interface)
	/// </summary>
	public override bool needPA(){
		// After the first shot, further arrows show no cost.
		if(nbShots > 0) return false;
		return base.needPA();
	}

	/// <summary>
	/// Call this function on the turn begin.
	/// </summary>
	public override void beginTurn(){
		base.beginTurn();
		//currentShot
		nbShots = 0;
		// Each turn restores every arrow and allows cancel again.
		nbMaxUseTurn = nbArrows;
		//currentlyUsing
		usingSkill = false;
		//check cancel
		canCancelSkill = true;
	}

	/// <summary>
	/// Call this function when the skill is activated.
	/// </summary>
	public override bool use(){
		if(!base.use()) return false;
		// Only the first shot resets the counter flag and takes action points.
		if(nbShots == 0){
			//reset
			hasBeenCounterAttack = false;
			//decrement
			character.battlePACurrent -= skillPACost;
		}
		nbShots++;
		// Cancelling is blocked once any arrow has flown.
		canCancelSkill = false;
		return true;
	}

	/// <summary>
	/// Checks whether skill can passed use().
	/// </summary>
	/// <returns><c>true</c>, if use was checked, <c>false</c> otherwise.</returns>
	public override bool checkUse(){
		if(!base.checkUse()) return false;
		// Refused after nbArrows shots, or once the skill has been stopped.
		if(nbShots >= nbArrows) return false;
		if(usingSkill) return false;
		return true;
	}
	
	/// <summary>
	/// Call when the skill is selected.
	/// </summary>
	public override void selected(){
		base.selected();
		focus();
		start();
	}
	
	/// <summary>
	/// Call when the skill is unselected.
	/// </summary>
	public override void unselected(){
		//quit the turn automaticaly
		Singleton<BattleState>.Instance.passTurnAutomaticaly = true;
		base.unselected();
		end();
	}

	#region Attack

	/// <summary>
	/// Starts the attack.
	/// </summary>
	public override void startAttack(){
		//sound
		if(nbShots == 1){
			UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_half_multishot_01", character.gameObject);
		} else if(nbShots == 2) {
			UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_half_multishot_02", character.gameObject);
		} else {
			UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_half_multishot_03", character.gameObject);
		}
		base.startAttack();
	}
	/// <summary>
	/// Starts the attack with specific AttackType.
	/// </summary>
	/// <param name="atkType">Atk type.</param>
	public override void startAttack(BattleConfig.AttackType atkType){
		bool force_no_counter = false;
		//first shot
		if(nbShots == 1){
			force_no_counter = true;
		}
		//other shots
		if(!force_no_counter && !hasBeenCounterAttack){
			base.startAttack(BattleConfig.AttackType.RangeNoOpportunity);
		} else if(!force_no_counter && hasBeenCounterAttack){
			base.startAttack(BattleConfig.AttackType.RangeNoOpportunity);
		} else {
			//normal attack
			base.startAttack(atkType);
		}
	}
	
	/// <summary>
	/// Ends the attack.
	/// </summary>
	public override void endAttack(){
		//save the target position before it died
		targetPos = targetsUnit[0].tileCoord;
		//damages
		base.endAttack();
		//reset after the counter
		if(counterAttack && !hasBeenCounterAttack){
			hasBeenCounterAttack = true;
		}
	}
	
	/// <summary>
	/// Call after the attack before close the fight.
	/// </summary>
	public override void afterAttack(){
		//killed the target
		if(UnitsManager.getCharacterAtTileNotDead(targetPos) == null){
			//stop earlier
			usingSkill = true;
			nbMaxUseTurn = 1;
			//current turn couldown
			nbTurnCurrentCouldown = nbTurnCouldown - getCooldown();
			base.afterAttack();
			return;
		}
		//no more shots
		if(nbShots >= nbArrows || !hasTarget()){
			//stop earlier
			usingSkill = true;
			nbMaxUseTurn = 1;
			//current turn couldown
			nbTurnCurrentCouldown = nbTurnCouldown - getCooldown();
			base.afterAttack();
			return;
		}
		//reuse skill
		launchSkill(targetPos);
	}
	
	#endregion

	#region ModelView

	/// <summary>
	/// Gets the description.
	/// </summary>
	public override string getDescription(){
		// The arrow count shows in the description.
		return SkillLibrary.parseText(SkillLibrary.getDescription(skillID), nbArrows);
	}
	
	#endregion
}

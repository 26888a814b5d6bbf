/*
 * Sets a melee bandit's stats, aggroing on front-adjacent targets, with idType picking tougher
 * variants, before base setup runs.
 */
using UnityEngine;
using System;

[System.Serializable]
public class UnitThiefBandit : UnitSetup
{
	public UnitThiefBandit () : base ()
	{
	}
	
	public override Unit setup(Unit unit, int level, int idType){
		nbXPGive = 15;

		aggroType = AGGRO_TYPE.FRONT_ADJACENT;

		moveRange = 3;
		battlePAMax = 2;
		moveMaxUsePerTurn = 1;
		attackMaxUsePerTurn = 1;
		
		attackMinRange = 0;
		attackMaxRange = 1;
		
		guardMod = true;
		vigilanceMod = false;
		opportunityMod = true;
		
		dodge = 5;
		critical = 10;
		accuracy = 100;
		
		life = 6;
		strength = 1;
		
		// idType 1 keeps life 6 but doubles strength to 2; idType 2 gives life 10 and strength 2.
		if(idType==1){
			life = 6;
			strength = 2;
		}
		if(idType==2){
			life = 10;
			strength = 2;
		}
		
		unit = base.setup(unit, level, idType);
		
		return unit;
	}	
}

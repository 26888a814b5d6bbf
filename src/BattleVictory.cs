/*
 * Decides the battle outcome on each check call: the base rule only detects defeat from the player
 * team, and BattleVictoryFight adds victory once every listed team and enemy unit is dead. The
 * result is cached in currentStatus.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class BattleVictory{
	
	public BattleVictory.Status currentStatus;
	
	public BattleVictory(){
	}
	
	/// <summary>
	/// Base rule for every battle: defeat when the player team has no living unit or no living
	/// Hero. It never reports victory by itself.
	/// </summary>
	public virtual BattleVictory.Status check(){
		
		List<HexaBattleUnit> team = UnitsManager.getCharactersNotDead(Singleton<UnitsManager>.Instance.playerTeam);
	
		
		// A null list counts as no survivors.
		if(team == null){
			currentStatus = BattleVictory.Status.Defeat;
			return BattleVictory.Status.Defeat;
		}
		
		bool t_hasPaladin = false;
		foreach(HexaBattleUnit t_unit in team){
			if(t_unit.type == BattleConfig.UnitType.Hero){
				t_hasPaladin = true;
			}
		}
		
		if(t_hasPaladin == false){
			currentStatus = BattleVictory.Status.Defeat;
			return BattleVictory.Status.Defeat;
		}
	
		
		// currentStatus is left unchanged here, so it keeps what an earlier call stored.
		return BattleVictory.Status.None;
	}
	
	public enum Status{None, Victory, Defeat};
}


public class BattleVictoryFight : BattleVictory{
	
	public List<Team> teams = new List<Team>();
	public List<Unit> ennemies = new List<Unit>();
	
	public BattleVictoryFight() : base(){}
	
	public void addTeam(Team team){
		if(!teams.Contains(team)) teams.Add(team);
	}
	
	public override BattleVictory.Status check(){
	
		// A base defeat takes precedence; currentStatus already holds it.
		if(base.check() != BattleVictory.Status.None) return currentStatus;
		
		if(teams.Count > 0) {
			foreach(Team _team in teams){
				List<HexaBattleUnit> _units = UnitsManager.getCharactersNotDead(_team);
				if(_units != null) {
					currentStatus = BattleVictory.Status.None;
					return BattleVictory.Status.None;
				}
			}
		}
		
		// With both lists empty the method goes straight to Victory.
		if(ennemies.Count > 0) {
			foreach(Unit _data in ennemies){
				HexaBattleUnit _unit = UnitsManager.getCharacter(_data);
				if(_unit.isDead == false) {
					currentStatus = BattleVictory.Status.None;
					return BattleVictory.Status.None;
				}
			}
		}
		
		currentStatus = BattleVictory.Status.Victory;
		return BattleVictory.Status.Victory;
	}
}

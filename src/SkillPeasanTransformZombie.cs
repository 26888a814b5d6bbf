/*
 * Passive special skill that, when its own unit dies, creates a PeasantZombie unit for the same
 * team on the dead unit's tile, facing the same way, and registers it hidden in listUnits. A
 * one-second tween that moves the dead unit's transform to its current local position serves only
 * as a delay; its callback spawnStep2 then shows the zombie if the tile is in the player's view,
 * with no effect.
 */
using Holoville.HOTween;
using UnityEngine;
using Holoville.HOTween.Core;

[System.Serializable]
public class SkillPeasanTransformZombie : Skill {


	#region VARIABLE VOLATILE

	/// <summary>
	/// Spawned zombie, kept for the delayed spawnStep2 callback; not serialized.
	/// </summary>
	[System.NonSerialized][DoNotSerialize]
	public Unit newUnit;
	#endregion

	#region INIT
	public SkillPeasanTransformZombie () {
		this.isSkill = true;
		this.isPassive = true;
		this.isSpecial = true;
	}
	#endregion

	#region SKILL BASE

	public override void unitDead(HexaBattleUnit unit) {
		if (unit != this.character) {
			return;
		}
		// The last argument carries over character.units.setup.type from the dead unit.
		this.newUnit = CreateUnit.create(this.character.team, BattleConfig.UnitType.PeasantZombie, 0, character.units.setup.type);
		this.newUnit.loadPrefab();
		this.newUnit.initPrefab();
		this.newUnit.getCharacter().teleport(this.character.tileCoord);
		this.newUnit.getCharacter().initSpawn();
		this.newUnit.getCharacter().changeDirection(this.character.direction);
		this.newUnit.getCharacter().hide();
		UnitsManager.Instance.listUnits.Add(this.newUnit);

		TweenParms parms = new TweenParms();
		parms.Prop("localPosition", this.character.transform.localPosition);
		parms.Ease(EaseType.EaseOutSine);
		parms.OnComplete(new TweenDelegate.TweenCallback(this.spawnStep2));

		HOTween.To(this.character.transform, 1f, parms);
		base.unitDead(unit);
	}
	/// <summary>
	/// Checks the dead unit's tile, which is the tile the zombie was teleported to.
	/// </summary>
	public void spawnStep2 () {
		if (Singleton<UnitsManager>.Instance.isInFOVPlayer(this.character.tileCoord)) {
			this.newUnit.getCharacter().show();
		}
		else
		{
			this.newUnit.getCharacter().hide();
		}
	}
	#endregion




}

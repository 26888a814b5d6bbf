/*
 * Passive special skill that reacts to its own unit's death by creating an EvilDukeBossStep2 unit
 * for the same team on the dead unit's tile, facing the same direction, and registering it hidden
 * in listUnits. A one-second tween that moves the dead unit's transform to its current local
 * position acts only as a delay; its completion callback spawnStep2 then reveals the new unit with
 * a resurrection effect when the tile is in the player's view, or keeps it hidden otherwise.
 */
using Holoville.HOTween;
using UnityEngine;
using Holoville.HOTween.Core;

[System.Serializable]
public class SkillEvilDukeStep2 : Skill {


	#region VARIABLE VOLATILE

	/// <summary>
	/// Holds the spawned unit between unitDead and the delayed spawnStep2 callback; not serialized.
	/// </summary>
	[System.NonSerialized][DoNotSerialize]
	public Unit newUnit;
	#endregion

	#region INIT
	public SkillEvilDukeStep2 () {
		this.isSkill = true;
		this.isPassive = true;
		this.isSpecial = true;
	}
	#endregion

	#region SKILL BASE

	public override void unitDead(HexaBattleUnit unit) {
		// Every unit death reaches this hook, so deaths of other units are ignored.
		if (unit != this.character) {
			return;
		}
		this.newUnit = CreateUnit.create(this.character.team, BattleConfig.UnitType.EvilDukeBossStep2, 0, 0);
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
	public void spawnStep2 () {
		if (Singleton<UnitsManager>.Instance.isInFOVPlayer(this.character.tileCoord)) {
			new HexaFX(HexaFX.Type.Rez, ((Component) this.newUnit.getCharacter()).transform.position, ((Component) this.newUnit.getCharacter()).gameObject);
			this.newUnit.getCharacter().show();
		}
		else
		{
			this.newUnit.getCharacter().hide();
		}
	}
	#endregion




}

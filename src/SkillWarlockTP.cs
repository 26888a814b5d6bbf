/*
 * Skill, usable twice per turn, that teleports an allied melee unit next to an enemy. use picks an
 * enemy with a walkable neighbouring tile, then the melee ally farthest from it, and plays the
 * caster's range animation whose hit event runs beginTP. beginTP moves the camera and hides the
 * ally, endFXTP teleports it and runs a CheckTile, and endTP returns the camera to the caster and
 * clears the selection.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween.Core;
using Holoville.HOTween;

[System.Serializable]
public class SkillWarlockTP : Skill {


	#region VARIABLE VOLATILE

	/// <summary>
	/// Chosen in use and read later by beginTP and endFXTP from animation and camera callbacks.
	/// </summary>
	[System.NonSerialized][DoNotSerialize]
	public HexaBattleUnit unitToTP;

	/// <summary>
	/// Free tile beside the chosen enemy; reset to Vector3.zero on each use.
	/// </summary>
	[System.NonSerialized][DoNotSerialize]
	public Vector3 destTile;
	#endregion

	#region INIT

	public SkillWarlockTP () {
		this.isSkill = true;
		this.nbTurnCouldown = 0;
		this.nbPACost = 0;
        this.nbMaxUseTurn = 2;
		this.unfocusUnit = true;
		this.mustInteractWithBattle = false;
	}

	#endregion

	#region SKILL BASE 

	public override bool use () {
		if (!base.use()) {
			return false;
		}
		HexaBattleUnit ennemyKill = null;
		this.destTile = Vector3.zero;

		List<HexaBattleUnit> characters = Singleton<UnitsManager>.Instance.getCharactersNotDead(this.character.team, Team.Type.Enemy);
		characters.Shuffle();
		// The loop does not stop at a match, so the last shuffled enemy with a free neighbour wins
		// and destTile belongs to it.
		foreach (HexaBattleUnit characterEnnemy in characters) {
			TileArea area = new TileArea();
			area.startTile = characterEnnemy.tileCoord;
			area.areaRange = 1;
			area.walkable = TileArea.Walkable.True;
			area.returnStart = false;
			area.refresh();
			if (area.allowedTiles.Count > 0) {
				ennemyKill = characterEnnemy;
				this.destTile = area.allowedTiles[RandomConfig.Range(0, area.allowedTiles.Count)].position;
			}
		}
		// With no such enemy, the selection is cleared and true is returned, as for a successful
		// use.
		if (ennemyKill == null) {
			Singleton<SkillManager>.Instance.unselectSkill (0.3f);
			return true;
		}

		List <HexaBattleUnit> characterAllys = UnitsManager.getCharactersNotDead(this.character.team);
		characterAllys.Shuffle();
		float distanceMax = 0;
		this.unitToTP = null;
		foreach (HexaBattleUnit characterAlly in characterAllys) {
			// Only melee allies qualify; distanceMax starts at 0, so an ally at distance 0 is
			// never picked, and ties keep the earlier ally in shuffled order.
			if (characterAlly.skillAttack.isMelee()) {
				float distance = Vector3.Distance(ennemyKill.transform.position, characterAlly.transform.position);
				if (distance > distanceMax) {
					this.unitToTP = characterAlly;
					distanceMax = distance;
				}
			}
		}
		if (this.unitToTP != null) {
			new HexaFX (HexaFX.Type.Power, this.character.transform.position, null);
			Dictionary<string, Action> params1 = new Dictionary<string, Action>();
			params1.Add("hit", this.beginTP);
			// The teleport starts from the hit event, so use returns before the ally moves.
			this.character.playAnimation("range", HexaConfig.direction.BottomRight, params1, delegate {
				this.character.changeDirection(this.character.direction);
			});
			return true;
		}
		Singleton<SkillManager>.Instance.unselectSkill (0.3f);
		return true;
	}
	public void beginTP () {
		// Outside the player's view the camera and smoke steps are skipped and the teleport
		// happens at once.
		if (Singleton<UnitsManager>.Instance.isInFOVPlayer(this.unitToTP.tileCoord)) {
			WorldCamera.GetInstance().stopFollow();
			new HexaFX(HexaFX.Type.Power, this.unitToTP.transform.position, null);
			WorldCamera.GetInstance().moveTo(this.unitToTP.transform.position, delegate() {
				new HexaFX(HexaFX.Type.SmokePuff, this.unitToTP.transform.position, null);
				// Moves the caster's transform to its own local position, so it only acts as a 1.5
				// second delay before endFXTP.
				TweenParms parms = new TweenParms();
				parms.Prop("localPosition", this.character.transform.localPosition);
				parms.Ease(EaseType.EaseOutSine);
				parms.OnComplete(new TweenDelegate.TweenCallback(this.endFXTP));
				HOTween.To(this.character.transform, 1.5f, parms);
				this.unitToTP.hide();
			}
			);
		}
		else
		{
			this.endFXTP ();
		}

	}
	public void endFXTP () {
		this.unitToTP.teleport(this.destTile);
		this.unitToTP.show();
		WorldCamera.GetInstance().stopFollow();
		WorldCamera.GetInstance().moveTo(this.unitToTP.transform.position);
		new HexaFX(HexaFX.Type.SmokePuff, this.unitToTP.transform.position, null);
		Singleton<UnitsManager>.Instance.updateFOV(true);

		// The second delay tween and endTP wait for CheckTile's callback on the new tile.
		new CheckTile(this.unitToTP.tileCoord) {
			character = this.unitToTP,
			callback = delegate() {
				TweenParms parms = new TweenParms();
				parms.Prop("localPosition", this.character.transform.localPosition);
				parms.Ease(EaseType.EaseOutSine);
				parms.OnComplete(new TweenDelegate.TweenCallback(this.endTP));
				HOTween.To(this.character.transform, 1.5f, parms);
			}
		}.check();
	}
	public void endTP () {
		WorldCamera.GetInstance().follow(this.character);
		Singleton<SkillManager>.Instance.unselectSkill(0.3f);
	}
	#endregion




}

/*
 * Computes which battle tiles a unit can see, with a range blended between a day and a night value
 * by the world clock. initSkill creates the HexaFOV from the unit's tile. updateFov refreshes
 * obstacle mode, start tile and range, then recomputes, but only for a team with control. isInFOV
 * and getFOV read the result of the last computation, so they stay stale until updateFov runs
 * again.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class SkillFOV : Skill{

	[System.NonSerialized, DoNotSerialize]
	public HexaFOV fov;
	
	public int rangeDay;
	public int rangeNight;

	public SkillFOV() : base(){
	}
	
	public override void initSkill ()
	{
		base.initSkill();
		fov = new HexaFOV ();
		fov.character = character;
		fov.currentArea = HexaFOV.AREA.BATTLE;
		fov.obstacle = HexaFOV.OBSTACLE.NotWalkableNotCharacter;
		fov.start = character.tileCoord;
		fov.range = getRange ();
	}

	public void updateFov(){
		if (!character.team.hasControl) {
			return;
		}
		fov.obstacle = getAlgo ();
		fov.start = character.tileCoord;
		fov.range = getRange ();
		fov.getFOV ();
	}

	public int getRange(){
		if (Singleton<BuffManager>.Instance.isSleeping (character)) {
			return 0;
		}
		// Mathf.Lerp clamps FOVpercent to 0..1. Example: rangeDay 6, rangeNight 2 at 0.25 gives 5,
		// and at 0.5 gives 4. A sleeping unit sees range 0.
		return Mathf.RoundToInt (Mathf.Lerp (rangeDay, rangeNight, WorldTime.GetInstance().FOVpercent));
	}

	public HexaFOV.OBSTACLE getAlgo(){
		// A buff that ignores obstacles lets the view pass through everything.
		if (Singleton<BuffManager>.Instance.ignoreObstacle (character)) {
			return HexaFOV.OBSTACLE.None;
		}
		return HexaFOV.OBSTACLE.NotWalkableNotCharacter;
	}

	public bool isInFOV(Vector3 tile){
		return fov.isInFOV (tile);
	}

	public virtual List<HexaFOVNode> getFOV(){
		return fov.visibles;
	}
}

/*
 * Standard bearer attack turned into an unmissable axe throw that reaches up to 3 tiles along
 * non-diagonal paths and plays a sound when launched. Selecting it focuses and starts it at once,
 * and unselecting ends it.
 */
using UnityEngine;

[System.Serializable]
public class SkillStandardBearerThrowAxe : SkillAttackStandardBearer {

	#region VARIABLE

	public int percentDamagesAttack = 100;

	#endregion

	#region INIT

	public SkillStandardBearerThrowAxe () {
		this.isSkill = true;
		this.nbTurnCouldown = 1;
        this.nbMaxUseTurn = 1;
		this.unfocusUnit = true;
		this.mustInteractWithBattle = true;
	}

	#endregion

	#region SKILL BASE

	public override void initSkill () {
		// Attack data and percentDamages are set before base.initSkill; isMissable is set both
		// before and after, so it ends false whatever the base setup assigns.
		this.getAttackData();
		this.isMissable = false;
		this.percentDamages = this.percentDamagesAttack;
		base.initSkill();
		this.isMissable = false;
		this.attackStatus = BattleConfig.AttackStatus.Range;
		this.minRange = 0;
		this.range = 3;
		this.area.algo = TileArea.Algo.NoDiagonals;
		// Uses getRange() after range has been set to 3.
		this.area.areaRange = this.getRange();
		this.projectile = new IsoProjectile();
		this.projectile.hitType = IsoHit.Type.Simple;
		this.projectile.type = IsoProjectile.ProjectileType.Axe;
	}

	public override void selected () {
		base.selected();
		base.focus();
		base.start();
	}
	public override void unselected () {
		base.unselected();
		base.end();
	}

	public override void startAttack () {
		// The sound plays after the base attack has started.
		base.startAttack ();
        UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_melic_axe_toss", this.character.gameObject);
    }
	#endregion

	#region GET DATA

	public override string getDescription () {
		// The 3 passed to the description matches the range set in initSkill.
		return SkillLibrary.parseText(SkillLibrary.getDescription(this.skillID), new object[] {3});
	}

	#endregion

}

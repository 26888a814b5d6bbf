using UnityEngine;

/// <summary>
/// Skill alchemist knock back.
/// </summary>
[System.Serializable]
public class SkillAlchemistKnockBack : SkillAttackAlchemist {
	public int percentDamagesAttack;

	/// <summary>
	/// Initializes a new instance of the <see cref="SkillAlchemistKnockBack"/> class.
	/// </summary>
	public SkillAlchemistKnockBack (){
		isSkill = true;
		nbTurnCouldown = 3;
		nbMaxUseTurn = 1;
		unfocusUnit = true;
		mustInteractWithBattle = true;
		//no knockback
		canKnockBack = false;
	}
	
	/// <summary>
	/// Inits the values.
	/// </summary>
	public override void initSkill(){
		getAttackData();
		isMissable = false;
		// percentDamagesAttack has no default value, so it stays 0 unless it is set from outside.
		percentDamages = percentDamagesAttack;
		base.initSkill();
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
		base.unselected();
		end();
	}

	#region Attack
	
	/// <summary>
	/// Starts the attack.
	/// </summary>
	public override void startAttack(){
		// The sound plays before the base attack starts.
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_velana_shock_wave", character.gameObject);
		base.startAttack();
	}
	
	/// <summary>
	/// Ends the attack.
	/// </summary>
	public override bool endAttack(HexaBattleUnit targetsUnit, Fight fight){
		// Each target reaching this point is handled once: the first fight's target is stunned,
		// and every other target is pushed back.
		if(!base.endAttack(targetsUnit, fight)) return false;
		//affect all the target in range
		if(targetsUnit != null && fights.Count > 0 && targetsUnit == fights[0].target){
			//affect the principal target
			if(!Singleton<BuffManager>.Instance.immuneStun(targetsUnit)){
				BuffStun b1 = BuffStun.create(targetsUnit);
				Singleton<BuffManager>.Instance.addBuff(targetsUnit, b1);
			} else {
				var hexa = new HexaFX(HexaFX.Type.Texte, targetsUnit.transform.position);
				hexa.changeText(TextManager.GetText("ui_immune"));
			}
		} else {
			//other target
			//Knock Back
			//check immunity
			if(Singleton<BuffManager>.Instance.immuneKnockBack(targetsUnit)){
				var hexa = new HexaFX(HexaFX.Type.Texte, targetsUnit.transform.position);
				hexa.changeText(TextManager.GetText("ui_immune"));
				return true;
			}
			//create KnockBack instance
			KnockBack kb = new KnockBack(targetsUnit, TileUtils.getDirection(areaExplode.startTile, targetsUnit.tileCoord), 1);
			Singleton<FightManager>.Instance.knockBack(kb);
		}
		return true;
	}

	#endregion

	#region ModelView
	
	/// <summary>
	/// Gets the description.
	/// </summary>
	public override string getDescription(){
		if(getAmmo() == 0){
			return SkillLibrary.parseText(SkillLibrary.getDisableMsg(SkillLibrary.DISABLE_MSG.OUT_OF_AMMO));
		} else {
			return SkillLibrary.parseText(SkillLibrary.getDescription(skillID));
		}
	}
	
	#endregion
}

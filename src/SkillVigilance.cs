/*
 * Spends all of the character's remaining PA to place one BuffVigilance with a single attack. use
 * checks base.use, zeroes battlePACurrent, switches the battle to UnitSkillUsing and calls
 * useVigilance. useVigilance runs endUseVigilance right away, which adds and uses the buff and
 * unselects the skill after 0.2. checkUse refuses while the character is already vigilant, and
 * selection triggers autoUse for teams without control.
 */
using UnityEngine;

[System.Serializable]
public class SkillVigilance : Skill
{
    #region VARIABLES

    [System.NonSerialized]
    [DoNotSerialize]
    public BuffVigilance buff;
    
    #endregion
    
    #region CONSTRUCTORS

    public SkillVigilance()
    {

    }

    public override void initSkill() {
		isSkill = true;
        mustInteractWithBattle = false;
        // Fixed at level 1, one use per turn and a one-turn cooldown, all set before
        // base.initSkill reads them.
        skillLevel = 1;
        unfocusUnit = true;
        nbMaxUseTurn = 1;
        nbTurnCouldown = 1;
		base.initSkill();
	}
    
    public override void selected()
    {
        // base.selected is not called here; focus and start run instead, and a team without
        // control uses the skill at once.
        focus();

        start();

        if (!character.team.hasControl)
        {
            autoUse();    
        }
        
    }
    
    public override void unselected()
    {
        base.unselected();

        end();
    }

    public override bool needPA()
    {
        return true;
    }

    public override bool useAction()
    {
        return false;

    }
    
    public override bool checkUse()
    {
		if (!base.checkUse()) {
			return false;
		}

        // Blocks a second vigilance while one is active, even if base.checkUse allows it.
        if (BuffManager.Instance.isVigilance(character))
        {
            return false;
        }
        
        return true;
    }
    
    public override bool autoUse()
    {
        if (base.autoUse()) return true;

        return false;
    }

    #endregion
    
    #region USE SKILL
    
    public override bool use()
    {
		if (!base.use()) {
			return false;
		}
        
        // Zeroed after base.use has passed, so a refused use costs nothing.
        character.battlePACurrent = 0;
        BattleState.Instance.changeState(BattleState.State.UnitSkillUsing);
        
        useVigilance();

        return true;
    }

    #region VIGILANCE
    
	public void useVigilance() {
		useVigilance(endUseVigilance);
	}

	/// <summary>
	/// The callback runs immediately and synchronously; nothing is awaited first.
	/// </summary>
	public void useVigilance(System.Action callback) {
		
        callback();
	}
	
	/// <summary>
	/// Virtual, so subclasses can change the buff. The sound and floating text appear only when the
	/// character's tile is visible to the player.
	/// </summary>
	public virtual void addBuff(){
        buff = BuffVigilance.create(character);
        // The buff allows one vigilance attack.
        buff.vigilanceNbAttack = 1;
        BuffManager.Instance.addBuff(character, buff);

        if (UnitsManager.Instance.isInFOVPlayer(character.tileCoord))
        {
		    UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_all_overwatch", character.gameObject);
        
		    HexaFX vigilance = new HexaFX(HexaFX.Type.Texte, character.transform.position, null);
		    vigilance.changeText(TextManager.GetText("ui_vigilance"));
        
		    HexaFX power = new HexaFX(HexaFX.Type.Power, character.transform.position);
        }
	}

	public void endUseVigilance()
    {
        addBuff();
        // The buff must be created by addBuff before use is called on it.
        buff.use();
        
        // The skill is unselected after a 0.2 delay once the buff is active.
        SkillManager.Instance.unselectSkill(0.2f);
	}
    
    
    #endregion
    #endregion

    #region ICON

    public override string getIcon()
    {
		string icon = "";
		// Any unit type not listed falls through to the empty string, so getIconSelected then
		// returns just "_select".
		switch (character.type) {
			case BattleConfig.UnitType.Mage:
				icon = "skill_wizard_vigilance";
				break;
			case BattleConfig.UnitType.Alchimiste:
				icon = "skill_alchemist_vigilance";
				break;
			case BattleConfig.UnitType.Scout:
				icon = "skill_scout_vigilance";
				break;
			case BattleConfig.UnitType.CrossBowMan:
				icon = "skill_crossbowman_vigilance";
				break;
			default:
				break;
		}
        return icon;
    }
    
    public override string getIconSelected()
    {
        return getIcon() + "_select";
    }
    
    public override string getIconLock()
    {
        return "skill_vigilance_base_lock";
    }

    public override string getName()
    {
        return TextManager.GetText("ui_vigilance");
    }

    public override string getDescription()
    {
		// Two localized strings joined by a single space.
		return TextManager.GetText("skill_vigilance_mod_1")+" "+TextManager.GetText("skill_guard_end_turn");
    }

    #endregion
}

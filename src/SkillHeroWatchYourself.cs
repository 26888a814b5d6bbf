/*
 * Team-wide support skill that needs no map click. Selecting it highlights every living teammate
 * except the caster, and use hides that highlight, switches the battle to the skill-using state,
 * plays a sound and applies endAnimation at once. endAnimation walks the caster's living allies.
 * An assassin triggers its own stealth skill for free when that skill's checkUse passes. Any other
 * ally that is not already guarded or vigilant may start guard or vigilance, depending on its
 * setup flags. The skill then unselects itself through SkillManager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class SkillHeroWatchYourself : Skill
{
	public SkillHeroWatchYourself()
	{
		isSkill = true;
		nbTurnCouldown = 2;
		nbMaxUseTurn = 1;
		
		unfocusUnit = true;
        mustInteractWithBattle = false;
	}

	public override void selected()
	{
		// Unlike the attack skills, base.selected runs last, after focus, showUI and start.
		base.focus();
		showUI();
		base.start();

		base.selected();
	}

	public override void unselected()
	{
		base.unselected();
		hideUI();
		
		base.end();
	}

	public override bool use()
    {
		if(!base.use())
			return false;

		// Called before the state change, so the teammate highlights are cleared while the skill
		// is still selected.
		hideUI();

		Singleton<BattleState>.Instance.changeState(BattleState.State.UnitSkillUsing);

		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_hero_watchout", character.gameObject);

        endAnimation();

		return true;
    }

    public void endAnimation()
    {
    	// Unlike showUI, the caster is not skipped here, so it can also receive guard or
    	// vigilance.
    	List<HexaBattleUnit> characters = UnitsManager.getCharactersNotDead(character.team);

    	foreach(HexaBattleUnit destCharacter in characters)
    		if(destCharacter != null && character.team.isAlly(destCharacter.team))
    		{
		    	if(destCharacter.type == BattleConfig.UnitType.Assassin)
		    	{
		    		SkillAssassinStealth stealth = null;
		    		       
		        	// Takes the first SkillAssassinStealth found in the assassin's skill list.
		        	foreach(Skill skill in destCharacter.skills)
			        	if(skill is SkillAssassinStealth)
			        	{
			        		stealth = (SkillAssassinStealth)skill;
			        		break;
			        	}

			        if(stealth.checkUse())
			        	stealth.useFree();
		    	}
		    	else
		    	{
		    		// A unit that is already guarding or vigilant is skipped completely, so
		    		// neither buff is started again on it.
		    		if(Singleton<BuffManager>.Instance.isGuard(destCharacter))	continue;
		    		if(Singleton<BuffManager>.Instance.isVigilance(destCharacter))	continue;

		        	// Guard and vigilance are checked separately, so a unit with both setup flags
		        	// starts both; each buff and its restore effect are added only inside the
		        	// callback handed to useGuard or useVigilance.
		        	if(destCharacter.units.setup.guardMod && destCharacter.skillGuard != null)
						destCharacter.skillGuard.useGuard(delegate {
								destCharacter.skillGuard.addBuff();
								HexaFX animation = new HexaFX(HexaFX.Type.Restore, destCharacter.transform.position, null);
							});

	            	if(destCharacter.units.setup.vigilanceMod && destCharacter.skillVigilance != null)
	            	{
	            		destCharacter.skillVigilance.useVigilance (delegate {
							destCharacter.skillVigilance.addBuff ();
							HexaFX animation = new HexaFX (HexaFX.Type.Restore, destCharacter.transform.position, null);
						});
	            	}
    			}
    		}
	
		// Passes 1f, where the other skills pass 0.3f.
		Singleton<SkillManager>.Instance.unselectSkill(1f);
    }

    public override bool showUI()
	{
		if(!base.showUI())
			return false;
		
		List<HexaBattleUnit> characters = UnitsManager.getCharactersNotDead(character.team);

		foreach(HexaBattleUnit destCharacter in characters)
		{
			if(destCharacter == character)	continue;
			
			// Every living teammate except the caster gets the Utility socle style; hideUI resets
			// the same set to None.
			destCharacter.uiSocle.display(HexaUIUnitSocle.Style.Utility);
		}

		return true;
	}

	public override bool hideUI()
	{
		if(!base.hideUI())
			return false;

		List<HexaBattleUnit> charactersSelectable = UnitsManager.getCharactersNotDead(character.team);

		foreach(HexaBattleUnit destCharacter in charactersSelectable)
		{
			if(destCharacter == character) continue;
			
			destCharacter.uiSocle.display(HexaUIUnitSocle.Style.None);
		}

		return true;
	}

	public override string getDescription ()
    {
        return  SkillLibrary.parseText(SkillLibrary.getDescription (skillID));
    }
}

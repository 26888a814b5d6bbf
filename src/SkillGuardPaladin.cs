/*
 * The paladin guard adds a BuffGuard, whose counterattack count comes from nbRiposte, and a
 * separate BuffGuardArmorPaladin. It then refreshes the unit's UI. The description joins three
 * text entries.
 */
using UnityEngine;
using System;

[System.Serializable]
public class SkillGuardPaladin : SkillGuard {

	public SkillGuardPaladin() 
    {
    }
	
	public override void addBuff()
	{
		buff = BuffGuard.create(character);
		Singleton<BuffManager>.Instance.addBuff(character, buff);
		((BuffGuard) buff).guardNbAttack = this.nbRiposte;
		
		BuffGuardArmorPaladin buffA = BuffGuardArmorPaladin.create(character);
		Singleton<BuffManager>.Instance.addBuff(character, buffA);
		
		// The effects are skipped for units outside the player's field of view, but both buffs are
		// applied regardless.
		if (UnitsManager.Instance.isInFOVPlayer(character.tileCoord))
		{
			HexaFX fx = new HexaFX(HexaFX.Type.Texte, character.transform.position, null);
			fx.changeText(TextManager.GetText("ui_guard"));
			new HexaFX(HexaFX.Type.Power, character.transform.position);
		}
		
		character.uiUnit.refresh();
	}

	
	public override string getIcon()
	{
		return "skill_paladin_guard";
	}
	
	public override string getIconSelected()
	{
		return getIcon() + "_select";
	}
	
	public override string getIconLock()
	{
		return getIcon() + "_lock";
	}

    public override string getDescription()
    {
        return TextManager.GetText("skill_guard_mod_counterattack") + " " + TextManager.GetText("skill_guard_mod_counterattack_paladin") + " " + TextManager.GetText("skill_guard_end_turn");
    }
}

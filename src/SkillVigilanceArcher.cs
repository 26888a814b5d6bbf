/*
 * The archer's vigilance creates a BuffVigilance allowing two attacks and registers it with the
 * buff manager. Text and power effects are shown only when the character is in the player's view.
 * The selected and locked icons add suffixes to the base icon name.
 */
using UnityEngine;

[System.Serializable]
public  class SkillVigilanceArcher : SkillVigilance {

	public SkillVigilanceArcher() 
    {
        
    }
	
	public override void addBuff()
	{
		
		buff = BuffVigilance.create(character);
		((BuffVigilance) buff).vigilanceNbAttack = 2;
		Singleton<BuffManager>.Instance.addBuff(character, buff);

		if (UnitsManager.Instance.isInFOVPlayer(character.tileCoord))
		{
			HexaFX fx = new HexaFX(HexaFX.Type.Texte, character.transform.position, null);
			fx.changeText(TextManager.GetText("ui_vigilance"));
			new HexaFX(HexaFX.Type.Power, character.transform.position);						
		}
	}

	
	public override string getIcon()
	{
		return "skill_bowman_vigilance";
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
        return TextManager.GetText("skill_vigilance_mod_archer") + " " + TextManager.GetText("skill_guard_end_turn");
    }
}

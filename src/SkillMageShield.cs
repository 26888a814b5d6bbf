/*
 * Mage support skill that grants a chosen living ally virtual armour. initSkill builds a purple
 * tile marker under the UI layer. While the skill is selected, allies are highlighted, hovering an
 * allowed tile moves the blinking marker there, and a click on the marker's tile stores the unit
 * there as target and calls use. use plays the effect and sound, then endAnimation adds a buff
 * with duration -1 and armorVirtual equal to armorValue, refreshes the target's UI and unselects
 * the skill.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class SkillMageShield : Skill
{
	[NonSerialized] [DoNotSerialize]
	public HexaBG rollOver;
	/// <summary>
	/// Set by onClick just before use, which reads it directly.
	/// </summary>
	[NonSerialized] [DoNotSerialize]
	public HexaBattleUnit target;

	/// <summary>
	/// Passed both to the buff's armorVirtual and to getDescription, so the text and the effect
	/// share one number.
	/// </summary>
	public int armorValue = 1;

	public SkillMageShield()
	{
		isSkill = true;
		nbTurnCouldown = 2;
		nbMaxUseTurn = 1;
		
		unfocusUnit = true;
		mustInteractWithBattle = true;
	}

	public override void initSkill()
	{
		// Assigned before base.initSkill runs.
		rollOverTouchColor = new Color(0.9f, 0.2f, 0.66f, 1);

		base.initSkill();

		
		GameObject obj = (GameObject)GameObject.Instantiate(Singleton<Library>.Instance.prefabTileBG);
		rollOver = obj.GetComponent<HexaBG>();
		obj.transform.parent = Singleton<UILayer>.Instance.transform;

		rollOver.initSprite();
		rollOver.setType(HexaBG.Type.SelectPurple);
		rollOver.overrideZPos = BattleConfig.zSocle;
	}

	public override void selected()
	{
		UINotification.add(TextManager.GetText("skill_hero_disguise_select_unit"));
		
		base.focus();
		base.start();
		base.selected();
		showUI();
	}

	public override void unselected()
	{
		UnitySingletonPersistent<UINotification>.Instance.clean();

		base.unselected();
		rollOver.hide();
		hideUI();
		base.end();
	}

	public override void getNotification()
	{
		UINotification.add(TextManager.GetText("skill_info_choose_ally"));
	}

	public override bool isAllowedUpdate(Vector3 dest)
	{
		// Any living ally qualifies, including the caster; empty tiles and enemies are refused.
		HexaBattleUnit unit = UnitsManager.getCharacterAtTileNotDead (dest);
		if(unit != null)
			if(character.team.isAlly(unit.team))
		        return true;

	    return false;
    }

    public override void showRollOver(Vector3 tile)
	{
		rollOver.show();
		rollOver.startBlink();
		
		rollOver.teleport(tile);

		base.showRollOver(tile);
	}
	
	public override void hideRollOver()
	{
		rollOver.stopBlink();
		rollOver.hide();
		
		base.hideRollOver();
	}
	
	public override bool onClick(Vector3 dest)
	{	
		if(!base.onClick(dest))
			return false;
		
		// The skill is used only when the click lands on the tile the marker currently sits on;
		// otherwise the method still returns true but does nothing.
		if(rollOver.tileCoord == dest)
		{
           	target = UnitsManager.getCharacterAtTileNotDead(dest);

           	Singleton<BattleState>.Instance.changeState(BattleState.State.UnitSkillUsing);
        	use();
		}
		
		return true;
	}

	public override bool use()
    {
		if(!base.use())
			return false;

		HexaFX animation = new HexaFX(HexaFX.Type.Restore, target.transform.position, null);

        UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_erus_wind_armor", character.gameObject);

        endAnimation();

		rollOver.hide();

		return true;
    }

    public void endAnimation()
    {

		Buff buff = Buff.create(target);
		// Duration is -1, the same value SkillMageWall gives its preview wall.
		buff.duration = -1;
		buff.armorVirtual = armorValue;
		Singleton<BuffManager>.Instance.addBuff(target, buff);

		target.uiUnit.refresh();

		Singleton<SkillManager>.Instance.unselectSkill(0.3f);
    }

    public override bool showUI()
	{
		if(!base.showUI())
			return false;

		List<HexaBattleUnit> ally = UnitsManager.getCharactersNotDead(character.team);

		// Unlike SkillHeroWatchYourself, the caster is highlighted too, since it is also a valid
		// target.
		foreach(HexaBattleUnit unit in ally)
			unit.uiSocle.display(HexaUIUnitSocle.Style.Utility);
	
		return true;
	}

	public override bool hideUI()
	{
		if(!base.hideUI())
			return false;

		List<HexaBattleUnit> ally = UnitsManager.getCharactersNotDead(character.team);

		foreach(HexaBattleUnit unit in ally)
			unit.uiSocle.display(HexaUIUnitSocle.Style.None);

		return true;
	}

	public override string getDescription ()
    {
        return  SkillLibrary.parseText(SkillLibrary.getDescription (skillID), armorValue);
    }
}

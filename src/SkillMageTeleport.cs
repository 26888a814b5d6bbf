/*
 * Two-step mage skill that moves a living ally to a chosen walkable tile in the team's field of
 * view. targetTeleport carries the state. While it is null, hovering shows a blinking select
 * marker on allowed allies and a click stores the ally. Once it is set, hovering moves a ghost
 * copy of that ally onto walkable tiles, and the next click calls use. use teleports the ally to
 * the ghost's tile, and unselected sets targetTeleport back to null so the next selection starts
 * at the first step.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class SkillMageTeleport : Skill
{
	[NonSerialized] [DoNotSerialize]
	public HexaBG rollOverSelect;
	[NonSerialized] [DoNotSerialize]
	public HexaMageGhost rollOverGhost;
	[NonSerialized] [DoNotSerialize]
	public HexaBattleUnit targetTeleport;
	
	public SkillMageTeleport()
	{
		isSkill = true;
		nbTurnCouldown = 2;
		nbMaxUseTurn = 1;
		
		unfocusUnit = true;
        mustInteractWithBattle = true;

		// Switches off the inherited canCancelSkill flag.
		canCancelSkill = false;
	}

	public override void initSkill()
	{
		rollOverTouchColor = new Color(0.9f, 0.2f, 0.66f, 1);

		base.initSkill();

		GameObject obj = (GameObject)GameObject.Instantiate(Singleton<Library>.Instance.prefabTileBG);
		rollOverSelect = obj.GetComponent<HexaBG>();
		obj.transform.parent = Singleton<UILayer>.Instance.transform;
		rollOverSelect.initSprite();
		rollOverSelect.setType(HexaBG.Type.SelectPurple);
		rollOverSelect.overrideZPos = BattleConfig.zSocle;

		obj = (GameObject)GameObject.Instantiate(Singleton<Library>.Instance.prefabSkillMageTeleportGhost);
		rollOverGhost = obj.GetComponent<HexaMageGhost>();
		obj.transform.parent = Singleton<BattleLayer>.Instance.transform;
		rollOverGhost.initSprite();
		rollOverGhost.show(0.5f);
		
		// Starts the skill in the ally-picking step.
		targetTeleport = null;
	}

	public override void selected()
	{
		base.focus();
		base.start();
		base.selected();
		
		showUI();

		UINotification.add(TextManager.GetText("skill_info_choose_ally"));
	}

	public override void unselected()
	{
		base.unselected();
		rollOverSelect.hide();
		rollOverGhost.hide();
		targetTeleport = null;

		hideUI();
		
		base.end();
	}

	public override bool isAllowedUpdate(Vector3 dest)
	{
        // Both steps only accept tiles in the caster team's field of view.
        if(!Singleton<UnitsManager>.Instance.isInFOV(character.team, dest))
			return false;

		if(targetTeleport == null)
		{
			HexaBattleUnit unit = UnitsManager.getCharacterAtTileNotDead (dest);
			if(unit == null)
				return false;

			// Allies immune to teleport are refused in the first step, so they can never become
			// targetTeleport.
			if(Singleton<BuffManager>.Instance.immuneTeleport(unit))
				return false;

			if(character.team.isAlly(unit.team))
		        return true;
		}
		else
		{
			if(TileUtils.isWalkable(dest))
				return true;
		}

	    return false;
    }

    public override void showRollOver(Vector3 tile)
	{
		if(targetTeleport == null)
		{
			rollOverSelect.show();
			rollOverSelect.startBlink();
			
			rollOverSelect.teleport(tile);
		}
		else
		{
			rollOverGhost.show(0.5f);
			rollOverGhost.teleport(tile);	
		}
	}

	public override void hideRollOver()
	{
		// During the second step the ghost is not hidden, so it stays on the last hovered tile
		// that was accepted.
		if(targetTeleport == null)
		{
			rollOverSelect.stopBlink();
			rollOverSelect.hide();
		}

		base.hideRollOver();
	}
	
	public override bool onClick(Vector3 dest)
	{	
		if(!base.onClick(dest))
			return false;
		
		if(targetTeleport == null)
		{
        	UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_erus_teleport_select", character.gameObject);

           	targetTeleport = UnitsManager.getCharacterAtTileNotDead(dest);

			rollOverSelect.hide();
			rollOverGhost.show(0.5f);

            // The ghost takes on the chosen ally's look and starts on that ally's tile.
            rollOverGhost.changeGhost(targetTeleport);
			rollOverGhost.teleport(targetTeleport.tileCoord);

			UnitySingletonPersistent<UINotification>.Instance.clean();
        	UINotification.add(TextManager.GetText("skill_info_choose_destination"));

			return true;
		}
		else
		{
			// The click position is not compared with the ghost here; the destination used is
			// wherever the ghost stands. For example, hovering tile A moves the ghost to A, and
			// the click then teleports the ally to A.
			Singleton<BattleState>.Instance.changeState(BattleState.State.UnitSkillUsing);

        	UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_erus_teleport_complete", character.gameObject);
        	use();
		}
		
		return true;
	}

	public override bool use()
    {
		if(!base.use())
			return false;

		// Both smoke effects read their positions before the move, so one plays at the ally's old
		// spot and one at the destination.
		HexaFX animationBase = new HexaFX(HexaFX.Type.SmokePuff, targetTeleport.transform.position, null);
		HexaFX animationTarget = new HexaFX(HexaFX.Type.SmokePuff, rollOverGhost.transform.position, null);

		targetTeleport.teleport(rollOverGhost.tileCoord);

		// Field of view is refreshed only when the moved unit's team is allied with the player
		// team.
		if(targetTeleport.team.isAlly(Singleton<UnitsManager>.Instance.playerTeam))
			targetTeleport.team.updateFOV();

		rollOverGhost.hide();

		Singleton<SkillManager>.Instance.unselectSkill(0.3f);

		return true;
    }

    public override bool showUI()
	{
		if(!base.showUI())
			return false;

		List<HexaBattleUnit> ally = UnitsManager.getCharactersNotDead(character.team);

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
        return  SkillLibrary.parseText(SkillLibrary.getDescription (skillID));
    }
}

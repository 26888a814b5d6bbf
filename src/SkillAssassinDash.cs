/*
 * Teleports the unit to a chosen tile. initSkill builds tpArea, a no-diagonal area of radius
 * radiusFlash that excludes the start tile, plus a blinking purple roll-over marker under the UI
 * layer. focus rebuilds the area from the unit's current tile. showUI marks the area's tiles that
 * are in bounds, inside the team's field of view and walkable, using the shared
 * Library.prefabsAttack pool. isAllowedUpdate checks the same FOV, walkability and area membership
 * for a hovered tile. use moves the unit to where the roll-over marker sits, so showRollOver must
 * have placed it on the clicked tile first. For teams allied with the player, the field of view is
 * then refreshed.
 */
using UnityEngine;

[System.Serializable]
public class SkillAssassinDash : Skill
{
	[System.NonSerialized]
	[DoNotSerialize] public int radiusFlash = 6;
	[System.NonSerialized]
	[DoNotSerialize] public TileArea tpArea;
	[System.NonSerialized]
	[DoNotSerialize] protected HexaBG rollOver;

	public SkillAssassinDash()
	{
		isSkill = true;
		nbTurnCouldown = 1;
		nbMaxUseTurn = 1;
		nbPACost = 1;
		unfocusUnit = true;
		mustInteractWithBattle = true;
	}

	public override void initSkill()
	{
		rollOverTouchColor = new Color(0.9f, 0.2f, 0.66f);

		tpArea = new TileArea();
		// Overwritten by focus on every selection; this value only seeds the area.
		tpArea.startTile = character.tileCoord;
		tpArea.algo = TileArea.Algo.NoDiagonals;
		tpArea.walkable = TileArea.Walkable.Both;
		tpArea.returnStart = false;
		tpArea.areaRange = radiusFlash;
		base.initSkill();

		GameObject go = Object.Instantiate(Singleton<Library>.Instance.prefabTileBG) as GameObject;
		rollOver = go.GetComponent<HexaBG>();
		go.transform.parent = Singleton<UILayer>.Instance.transform;
		rollOver.initSprite();
		rollOver.setType(HexaBG.Type.SelectPurple);
		// Forces the marker's depth to the socle layer so it draws at tile level.
		rollOver.overrideZPos = BattleConfig.zSocle;
	}
	public override void selected()
	{
		focus();
		start();
		showUI();
		base.selected();
	}
	public override void unselected()
	{
		base.unselected();
		hideUI();
		hideRollOver();
		end();
	}
	public override void getNotification()
	{
		UINotification.add(TextManager.GetText("skill_info_choose_tile"), -1);
	}
	public override bool focus()
	{
		// The area was built at init, so it is rebuilt around the tile the unit stands on now.
		tpArea.reset();
		tpArea.startTile = character.tileCoord;
		tpArea.refresh();

		return (true);
	}
	public override bool isAllowedUpdate(Vector3 dest)
	{
		if (!Singleton<UnitsManager>.Instance.isInFOV(character.team, dest))
			return (false);

		if (!TileUtils.isWalkable(dest))
			return (false);

		// Linear scan of the area; a tile outside it is rejected even if it is visible and
		// walkable.
		foreach (var n in tpArea.allowedTiles)
		{
			if (dest == n.position)
				return (true);
		}
		return (false);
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
		if (!base.onClick(dest))
			return (false);

		Singleton<BattleState>.Instance.changeState(BattleState.State.UnitSkillUsing);
		use();

		return (true);
	}
	public override bool use()
	{
		if (!base.use())
			return (false);

		new HexaFX(HexaFX.Type.SmokePuff, rollOver.transform.position);
		new HexaFX(HexaFX.Type.SmokePuff, character.transform.position);

		// The destination comes from the roll-over marker's tile, not from the clicked position.
		character.teleport(rollOver.tileCoord);

		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_skills_share_flash", character.gameObject);


		// Field of view is recomputed only for teams allied with the player's team.
		if (character.team.isAlly(Singleton<UnitsManager>.Instance.playerTeam))
			character.team.updateFOV(true, true);

		Singleton<SkillManager>.Instance.unselectSkill(0.3f);
		return (true);
	}
	public override bool showUI()
	{
		if (!base.showUI())
			return false;

		int index = 0;

		foreach (var n in tpArea.allowedTiles)
		{
			if (TileUtils.isOutOfLimit(n.position))
				continue;
			if (!Singleton<UnitsManager>.Instance.isInFOV(character.team, n.position))
				continue;

			if (!TileUtils.isWalkable(n.position))
				continue;

			// Markers are placed only in the skill-selected state, and index grows only for placed
			// markers, so the pool must hold at least as many entries as there are shown tiles.
			if (Singleton<BattleState>.Instance.currentState == BattleState.State.UnitSkillSelected)
			{
				Singleton<Library>.Instance.prefabsAttack[index].setType(HexaBG.Type.Buff);
				Singleton<Library>.Instance.prefabsAttack[index].teleport(n.position);
				Singleton<Library>.Instance.prefabsAttack[index].show();

				++index;
			}
		}

		return (true);
	}
	public override bool hideUI()
	{
		if (!base.hideUI())
			return false;

		// Hides every pool entry, including any another skill may have shown.
		for (int i = 0; i < Singleton<Library>.Instance.prefabsAttack.Length; i++)
		{
			Singleton<Library>.Instance.prefabsAttack[i].hide();
		}

		return (true);
	}
	public override string getDescription()
	{
		return (SkillLibrary.parseText(SkillLibrary.getDescription(skillID), radiusFlash));
	}
}

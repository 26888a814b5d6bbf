/*
 * Mage skill that places a wall on a walkable tile in the team's field of view. initSkill keeps
 * one preview wall made through createWall, marked walkable with duration -1 and hidden, and
 * hovering moves it to the tile. A click on the preview's tile calls use, which hides the preview,
 * builds a fresh wall with createWall on that tile, refreshes the team's field of view and
 * unselects the skill.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SkillMageWall : Skill
{
	[NonSerialized] [DoNotSerialize]
	public HexaBuildingWall rollOverWall;
	/// <summary>
	/// The wall's duration is twice this value, so the default of 1 gives a duration of 2;
	/// getDescription shows nbTurns itself.
	/// </summary>
	public int nbTurns = 1;

	public SkillMageWall()
	{
		isSkill = true;
		nbTurnCouldown = 2;
		nbMaxUseTurn = 1;

		unfocusUnit = true;
		mustInteractWithBattle = true;
	}

	public override void initSkill()
	{
		base.initSkill();
		rollOverWall = createWall();
		// These settings apply only to the preview; walls created in use keep the duration that
		// createWall sets.
		rollOverWall.walkable = true;
		rollOverWall.duration = -1;
		rollOverWall.hide();
	}

	public HexaBuildingWall createWall()
	{
		GameObject obj = (GameObject)GameObject.Instantiate(Singleton<Library>.Instance.prefabSkillMageWall);

		HexaBuildingWall wall = obj.GetComponent<HexaBuildingWall>();
		obj.transform.parent = Singleton<BattleLayer>.Instance.transform;
		wall.initSprite();
		wall.show(1);
		wall.owner = character;
		// For example, nbTurns = 3 gives a duration of 6.
		wall.duration = nbTurns * 2;

		return wall;
	}

	public override void selected()
	{
		base.focus();
		base.start();

		base.selected();
	}

	public override void unselected()
	{
		base.unselected();
		rollOverWall.hide();
		
		base.end();
	}

	public override void getNotification()
	{
		UINotification.add(TextManager.GetText("skill_info_choose_tile"));
	}

	public override bool isAllowedUpdate(Vector3 dest)
	{
        if(!Singleton<UnitsManager>.Instance.isInFOV(character.team, dest))
			return false;

        if(!TileUtils.isWalkable(dest))
			return false;

	    return true;
    }

    public override void showRollOver(Vector3 tile)
	{
		rollOverWall.show(0.5f);	
		rollOverWall.teleport(tile);
	}
	
	public override bool onClick(Vector3 dest)
	{	
		if(!base.onClick(dest))
			return false;
		
		// Nothing is placed unless the click lands on the tile where the preview currently sits;
		// the method still returns true.
		if(rollOverWall.tileCoord == dest)
		{
        	Singleton<BattleState>.Instance.changeState(BattleState.State.UnitSkillUsing);

           	use();
		}
		
		return true;
	}

	public override bool use()
    {
		if(!base.use())
			return false;

		rollOverWall.hide();

		HexaBuildingWall wall = createWall();
		wall.teleport(rollOverWall.tileCoord);
		character.team.updateFOV();

		Singleton<SkillManager>.Instance.unselectSkill(0.3f);

		return true;
    }

	public override string getDescription ()
    {
        return  SkillLibrary.parseText(SkillLibrary.getDescription (skillID), nbTurns);
    }
}

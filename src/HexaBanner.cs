/*
 * Applies a banner's aura. addBanner builds a tile area reaching radius tiles around the banner.
 * Each unit is then checked: allies inside receive the buff that getBuff creates, and allies
 * outside lose it. unitsBuff records who holds this banner's buff, so move and death events add or
 * remove it only once. Subclasses change only the buff, through getBuff. addBanner must run before
 * the other methods, since they read buffArea.
 */
using UnityEngine;
using System.Collections.Generic;

public class HexaBanner : HexaBattleSprite
{
	public HexaBattleUnit character;
	public int radius = 1;
	/// <summary>
	/// Tiles covered by the aura; null until addBanner runs.
	/// </summary>
	[DoNotSerialize] public TileArea buffArea;

	/// <summary>
	/// Allies currently holding this banner's buff, used to avoid giving a second buff to a unit
	/// already inside.
	/// </summary>
	public List<HexaBattleUnit> unitsBuff = new List<HexaBattleUnit>();

    public override void initSprite()
    {
        base.initSprite();
        walkable = true;
    }

	public void addBanner()
	{
		buffArea = new TileArea ();
		buffArea.startTile = tileCoord;
		buffArea.algo = TileArea.Algo.NoDiagonals;
		buffArea.walkable = TileArea.Walkable.Both;
		buffArea.areaRange = radius;
		// Includes the banner's own tile in the aura.
		buffArea.returnStart = true;
		activeBearer ();
	}

	public void deleteBanner()
	{
        deleteBuffs();
        // delete is invoked by name half a second after the buffs are removed.
        Invoke("delete", 0.5f);
	}

	public void activeBearer()
	{
		refreshBuffArea ();
		foreach (Unit unitToCheck in  UnitsManager.Instance.listUnits) {
			checkUnit (unitToCheck.getCharacter());
		}
	}

	public void refreshBuffArea()
	{
		// Reset followed by refresh recomputes the area from startTile and areaRange.
		buffArea.reset ();
		buffArea.refresh ();
	}

	public void endMoveStep(HexaBattleUnit unit)
	{
		if(unit.team.isAlly(character.team))
		{
			checkUnit(unit);
		}
	}

	public void endMove(HexaBattleUnit unit)
	{
		if(unit.team.isAlly(character.team))
		{
			checkUnit(unit);
		}
	}

	public void unitDead(HexaBattleUnit unit)
	{
		if(unitsBuff.Contains(unit))
		{
			BuffManager.Instance.deleteBuffBanner(unit, this);
			unitsBuff.Remove(unit);
		}
	}

	void checkUnit(HexaBattleUnit unit)
	{
		// Only allies of the bearer can receive the buff.
		if (!character.team.isAlly (unit.team))
						return;

		bool exist = false;

		if (unitsBuff.Contains (unit))
						exist = true;
		// Entering the area adds the buff once, and leaving removes both the buff and the list
		// entry. A unit moving in and out therefore gains and loses the buff each time.
		if(isInBonusArea(unit))
		{
			if (!exist)
			{				
				BuffManager.Instance.addBuff(unit, getBuff(unit));
				unitsBuff.Add(unit);
			}
		}
		else
		{
			if(exist){
				BuffManager.Instance.deleteBuffBanner(unit, this);
				unitsBuff.Remove(unit);
			}
		}		
	}

	bool isInBonusArea(HexaBattleUnit unit)
	{
		// Linear scan comparing tile coordinates.
		foreach(TileAreaNode node in buffArea.allowedTiles)
		{
			if(node.position == unit.tileCoord)
			{
				return true;
			}
		}
		return false;
	}

	public virtual BuffBanner getBuff(HexaBattleUnit unit)
	{
		BuffBanner buff = BuffBanner.create(unit, this);
		return buff;
	}


	public void deleteBuffs()
	{
		// Asks BuffManager to drop this banner's buff from every unit, not only those in
		// unitsBuff, then empties the list.
		foreach (Unit unitToCheck in  UnitsManager.Instance.listUnits) {
			BuffManager.Instance.deleteBuffBanner(unitToCheck.getCharacter(), this);
		}	
		unitsBuff.Clear();
	}

	/// <summary>
	/// Has no effect on a plain banner; HexaBannerProt overrides it.
	/// </summary>
	public virtual void blockDamage(int nb)
	{

	}

	public override void show ()
	{
		base.show ();
		gameObject.SetActive(true);
	}

	public override void hide ()
	{
		base.hide ();
		gameObject.SetActive(false);
	}

	public override void delete ()
	{
		Destroy (gameObject);
	}
}

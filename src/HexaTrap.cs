/*
 * Trap on a tile that reacts when trigger is called with a unit. It may immobilise that unit, deal
 * flat damage to it or to enemies around it, and apply a dazzle or weakness buff shown as floating
 * text. Once the trap acts, the caller's callback runs one time, from the last fight, from the
 * text effect or directly. endTrigger then uses up durability and destroys the trap at zero.
 */
using UnityEngine;
using System.Collections.Generic;

public class HexaTrap : HexaBattleSprite
{
	public HexaBattleUnit character;
	public enum TYPE
	{
		DAZZLE,
		WEAKNESS,
		BOMB,
	}

	public TYPE currentType;
	/// <summary>
	/// Duration given to the weakness buff.
	/// </summary>
	public int nbTurn = 0;
	public bool immobilise = false;
	public int nbDamage = 0;
	/// <summary>
	/// 0 hits only the unit that set off the trap; larger values hit units in the area around that
	/// unit.
	/// </summary>
	public int radiusDamage = 0;
	/// <summary>
	/// Uses left; -1 means unlimited.
	/// </summary>
	public int durability = -1;
	/// <summary>
	/// When true, allies of the trap's owner neither set it off nor take its area damage.
	/// </summary>
	public bool onlyEnemies = true;
	public override void initSprite ()
	{
		base.initSprite ();
		walkable = true;
	}

	public void trigger(HexaBattleUnit target, System.Action callback)
	{
        // An ally's trigger runs the callback at once and uses no durability.
        if (onlyEnemies && character.team.isAlly(target.team))
        {
            if (callback != null)
                callback();
            return;
        }
		if (immobilise)
		{
			Buff buff = Buff.create (target);
			// Immobile for one turn.
			buff.duration = 1;
			buff.immobile = true;
			BuffManager.Instance.addBuff (target, buff);
		}
		bool launchCallback = true;
		if (nbDamage != 0)
		{
			launchCallback = false;
			List<HexaBattleUnit> targetsDamage = new List<HexaBattleUnit>();
			if (radiusDamage == 0)
			{
				targetsDamage.Add(target);
			}
			else
			{
				TileArea areaDamage = new TileArea();
				areaDamage.startTile = target.tileCoord;
				areaDamage.algo = TileArea.Algo.NoDiagonals;
				areaDamage.walkable = TileArea.Walkable.Both;
				areaDamage.areaRange = radiusDamage;
				areaDamage.returnStart = true;				
				areaDamage.refresh();
			
				foreach(TileAreaNode node in areaDamage.allowedTiles)
				{
					HexaBattleUnit unit = UnitsManager.getCharacterAtTileNotDead(node.position);
					if(unit != null)
					{
                        if (onlyEnemies && unit.team.isAlly (character.team))
						{
							continue;
						}
						if(unit.isTargetable())
							targetsDamage.Add(unit);
					}
					
				}
			}
			// True only when no fight will run, so the callback has to come from elsewhere.
			launchCallback = targetsDamage.Count == 0;
			int i = 0;
			foreach(HexaBattleUnit t in targetsDamage)
			{
				Fight f = new Fight (character, t);
				// Flat damage that cannot crit, be dodged or miss, so each target takes exactly
				// nbDamage.
				f.overrideDamage = true;
				f.nbDamageFlat = nbDamage;
				f.canCritical = false;
				f.isDodgeable = false;
				f.isMissable = false;
				f.calculDamages();
				// Only the last fight carries the end callback. If the area finds no targets, no
				// fight runs and the callback fires as if there were no damage.
				if(i == targetsDamage.Count - 1)
				{
					FightManager.Instance.fight(f, () => 
					                            {
						endTrigger(callback);
					});
				}
				else
				{
					FightManager.Instance.fight(f, null);
				}
				i++;
			}

		}

		if (currentType == TYPE.DAZZLE) {
			BuffDazzle buff = BuffDazzle.create(target);
			BuffManager.Instance.addBuff (target, buff);
			HexaFX fx = new HexaFX(HexaFX.Type.Texte, target.transform.position, () =>
			                       {
				// Ends the trigger here only when no fight carries the callback; otherwise the
				// last fight does.
				if(launchCallback) 
					endTrigger(callback);
			});
			fx.changeText(TextManager.GetText("ui_dazzle"));
		} else if (currentType == TYPE.WEAKNESS) {
			BuffWeakness buff = BuffWeakness.create(target);
			buff.duration = nbTurn;
			BuffManager.Instance.addBuff (target, buff);
			HexaFX fx = new HexaFX(HexaFX.Type.Texte, target.transform.position, () =>
			                       {
				if(launchCallback) 
					endTrigger(callback);
			});
			fx.changeText(TextManager.GetText("ui_weakness"));
			
		} else if (launchCallback) {
			// Types without a text effect, such as BOMB, end at once when no fight is running.
			endTrigger(callback);
		}
	}

	public void endTrigger(System.Action callback)
	{
		if (callback != null)
			callback();
		// Example: a trap with durability 2 is destroyed after its second completed trigger.
		if (durability != -1) {
			durability--;
			if (durability == 0)
				Destroy (gameObject);
		}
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

}

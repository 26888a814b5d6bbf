/*
 * Hard castle encounter for floors 5 and 6. create() adds that floor's castle unit group before
 * base setup runs. Winning the fight increments nbCastleOK in WorldFloorStore, then shows castle
 * loot with a custom text.
 */
using UnityEngine;
using System;

[System.Serializable]
public class EventCastleSnow1 : EventCastleSnow {

	public EventCastleSnow1() : base() {
		
	}

	public override void create ()
	{
		difficulty = HexaEvent.DIFFICULTY.HARD;

		if (WorldFloorStore.GetInstance().floorCurrent == 5){
		   addUnitGroup(new UnitGroupCastleFloor5(), null, false);
		}
		if (WorldFloorStore.GetInstance().floorCurrent == 6){
		   addUnitGroup(new UnitGroupCastleFloor6(), null, false);
		}
		
		base.create ();
	}

	public override void endFightWin ()
	{
		WorldFloorStore.GetInstance ().nbCastleOK ++;

		actLoot.txtLootCustom = TextManager.GetText("event_castle_evil_opt1_res1");
		actLoot.setLoot(new EventLootCastle());
		actLoot.execute();
	}

	public override string txtEnter ()
	{
		return TextManager.GetText("event_castle_evil_opt1");
	}
	
}

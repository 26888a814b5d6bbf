/*
 * Battle loot whose constructor sets difficulty to HARD. Everything else comes from
 * EventLootBattle.
 */
using UnityEngine;

[System.Serializable]
public class EventLootBattleHard : EventLootBattle
{
	public EventLootBattleHard ()
	{
		difficulty = HexaEvent.DIFFICULTY.HARD;
	}
}

/*
 * Battle loot whose constructor sets difficulty to EASY. Everything else comes from
 * EventLootBattle.
 */
using UnityEngine;

[System.Serializable]
public class EventLootBattleEasy : EventLootBattle
{
	public EventLootBattleEasy ()
	{
		difficulty = HexaEvent.DIFFICULTY.EASY;
	}
}

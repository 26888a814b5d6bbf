/*
 * Animal battle loot that keeps every setting of EventLootBattle.
 */
using UnityEngine;

[System.Serializable]
public class EventLootBattleAnimal : EventLootBattle
{
	public EventLootBattleAnimal ()
	{
	}
}

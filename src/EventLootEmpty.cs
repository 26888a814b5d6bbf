/*
 * Adds no generateItem, so generate leaves itemIDs empty and the rows stay empty.
 */
using UnityEngine;
using System;

[Serializable]
public class EventLootEmpty : EventLoot
{
    public EventLootEmpty() : base()
    {
    }
}

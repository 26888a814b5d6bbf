/*
 * Builds the same option set as EventRuinGeneric13, fast and slow searches, a lantern-gated
 * building search and a rest, with only its entry text different.
 */
using UnityEngine;
using System;

[Serializable]
public class EventRuinGeneric14 : EventRuinSearch
{
    public override void create()
    {
		addOption(new EventActionSearchFast());
		addOption(new EventActionSearchSlow());
		addOption(new EventActionSearch().
			setLoot(new EventLootBuildingItem()).
			setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_LANTERN)));
		addOption(new EventActionRest());
        base.create();
    }

    public override string txtEnter()
    {
        return TextManager.GetText("event_genruin_opt14");
    }

}

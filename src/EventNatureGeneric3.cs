/// <summary>
/// Defines a nature search event offering fast search, slow search, a shovel-gated building-loot
/// search, fishing and rest, added before base.create(); only its entry text differs from
/// EventNatureGeneric4.
/// </summary>
[System.Serializable]
public class EventNatureGeneric3 : EventNatureSearch {

    public override void create()
    {
    	addOption(new EventActionSearchFast());
        addOption(new EventActionSearchSlow());
        addOption(new EventActionSearch().setLoot(new EventLootBuildingItem()).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_SHOVEL,1)));
        addOption(new EventActionFish());
        addOption(new EventActionRest());
        
        base.create();
    }

    public override string txtEnter() { return TextManager.GetText("event_gennat_opt3"); }
}

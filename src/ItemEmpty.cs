/*
 * Defines the empty placeholder item, using the same localized text for its name and its
 * description; cost and getQty are left to ItemSetup.
 */
using UnityEngine;

public class ItemEmpty : ItemSetup
{
    public ItemEmpty()
        : base()
    {
    }

    public override void setup()
    {
        this.id = ItemLibrary.ITEM.EMPTY;
        this.name = TextManager.GetText("item_empty");
        this.description = TextManager.GetText("item_empty");
        this.icon = "item_rigged_coin";
        this.category = ItemLibrary.ITEM_TYPE.NONE;
    }
}

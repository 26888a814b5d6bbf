/*
 * Defines a crafting material whose description fills the blacksmith armor template with 2; it
 * costs 2 and getQty always returns 1.
 */
using UnityEngine;

public class ItemLeather : ItemSetup
{
    public ItemLeather()
        : base()
    {
    }

    public override void setup()
    {
        this.id = ItemLibrary.ITEM.CRAFT_LEATHER;
        this.name = TextManager.GetText("item_craft_leather_name");
        this.description = StringUtils.Format(TextManager.GetText("item_used_by_blacksmith_armor"), 2);
        this.icon = "item_leather";
        this.category = ItemLibrary.ITEM_TYPE.CRAFT;
        this.cost = 2;
    }

    public override int getQty()
    {
        return 1;
    }
}

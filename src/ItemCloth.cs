/*
 * Defines a crafting material whose description fills the blacksmith armor text template with 1;
 * it costs 1 and getQty always returns 1.
 */
using UnityEngine;

public class ItemCloth : ItemSetup
{
    public ItemCloth()
        : base()
    {
    }

    public override void setup()
    {
        this.id = ItemLibrary.ITEM.CRAFT_CLOTH;
        this.name = TextManager.GetText("item_craft_cloth_name");
        this.description = StringUtils.Format(TextManager.GetText("item_used_by_blacksmith_armor"), 1);
        this.icon = "item_craft_cloth";
        this.category = ItemLibrary.ITEM_TYPE.CRAFT;
        this.cost = 1;
    }

    public override int getQty()
    {
        return 1;
    }
}

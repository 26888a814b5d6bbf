/*
 * Defines a crafting material whose description fills the blacksmith weapon template with 1; it
 * costs 1 and getQty always returns 1.
 */
using UnityEngine;

public class ItemIron : ItemSetup
{
    public ItemIron()
        : base()
    {
    }

    public override void setup()
    {
        this.id = ItemLibrary.ITEM.CRAFT_IRON;
        this.name = TextManager.GetText("item_craft_iron_name");
        this.description = StringUtils.Format(TextManager.GetText("item_used_by_blacksmith_weapon"), 1);
        this.icon = "item_iron";
        this.category = ItemLibrary.ITEM_TYPE.CRAFT;
        this.cost = 1;
    }

    public override int getQty()
    {
        return 1;
    }
}

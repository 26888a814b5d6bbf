/*
 * Defines a crafting material whose description fills the blacksmith weapon template with 2; it
 * costs 2, uses the item_steel icon, and getQty always returns 1.
 */
using UnityEngine;

public class ItemSilver : ItemSetup
{
    public ItemSilver()
        : base()
    {
    }

    public override void setup()
    {
        this.id = ItemLibrary.ITEM.CRAFT_SILVER;
        this.name = TextManager.GetText("item_craft_silver_name");
        this.description = StringUtils.Format(TextManager.GetText("item_used_by_blacksmith_weapon"), 2);
        this.icon = "item_steel";
        this.category = ItemLibrary.ITEM_TYPE.CRAFT;
        this.cost = 2;
    }

    public override int getQty()
    {
        return 1;
    }
}

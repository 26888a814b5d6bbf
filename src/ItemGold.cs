/*
 * Defines a crafting material whose description fills the blacksmith weapon-and-armor template
 * with 3; it costs 4 and getQty always returns 1.
 */
using UnityEngine;

public class ItemGold : ItemSetup
{
    public ItemGold()
        : base()
    {
    }

    public override void setup()
    {
        this.id = ItemLibrary.ITEM.CRAFT_GOLD;
        this.name = TextManager.GetText("item_craft_gold_name");
        this.description = StringUtils.Format(TextManager.GetText("item_used_by_blacksmith_weapon_armor"), 3);
        this.icon = "item_craft_gold";
        this.category = ItemLibrary.ITEM_TYPE.CRAFT;
        this.cost = 4;
    }

    public override int getQty()
    {
        return 1;
    }
}

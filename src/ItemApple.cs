/*
 * Defines a food item that can be used on a mercenary, with a HEAL effect registered with the pair
 * 2, 2, a cost of 1, and getQty always returning 1.
 */
using UnityEngine;

public class ItemApple : ItemSetup
{
    public ItemApple()
        : base()
    {
    }

    public override void setup()
    {
        this.id = ItemLibrary.ITEM.FOOD_APPLE;
        this.name = TextManager.GetText("item_food_apple_name");
        // No localized description is looked up, so the description stays an empty string.
        this.description = string.Empty;
        this.icon = "item_food_apple";
        this.category = ItemLibrary.ITEM_TYPE.FOOD;
        this.usableOnMercenary = true;
        this.add(ItemLibrary.ITEM_EFFECT.HEAL, 2, 2);
        this.cost = 1;
    }

    public override int getQty()
    {
        return 1;
    }
}

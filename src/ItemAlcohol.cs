/*
 * Defines a food item that can be used on a mercenary, with a HEAL effect registered with the pair
 * 5, 5 and a cost of 2.
 */
using UnityEngine;

public class ItemAlcohol : ItemSetup
{
    public ItemAlcohol()
        : base()
    {
    }

    public override void setup()
    {
        this.id = ItemLibrary.ITEM.FOOD_ALCOOL;
        this.name = TextManager.GetText("item_food_vine_name");
        this.description = TextManager.GetText("item_food_vine_description");
        this.icon = "item_alcohol";
        this.category = ItemLibrary.ITEM_TYPE.FOOD;
        this.usableOnMercenary = true;
        this.add(ItemLibrary.ITEM_EFFECT.HEAL, 5, 5);
        this.cost = 2;
    }

    public override int getQty()
    {
        // The quantity is drawn through RandomConfig with both bounds set to 1, where the other
        // items return 1 directly.
        return RandomConfig.Range(1, 1);
    }
}

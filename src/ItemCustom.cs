/// <summary>
/// A stuff item with a literal, non-localized name, a sword icon, craft set to CRAFT_GOLD, category
/// NONE and a cost of 20.
/// </summary>
public class ItemCustom : ItemSetupStuff
{
    public ItemCustom()
        : base()
    {
    }

    public override void setup()
    {
        this.id = ItemLibrary.ITEM.CUSTOM;
        this.name = "Custom";
        this.icon = "sword_standard";
        this.craft = ItemLibrary.ITEM.CRAFT_GOLD;
        this.category = ItemLibrary.ITEM_TYPE.NONE;
        this.cost = 20;
    }
}

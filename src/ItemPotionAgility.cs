/// <summary>
/// Sets up the agility potion as a POTION at cost 1 with no description, adding NEXT_ATK_CRITICAL
/// (1, 1, 0, 0); it does not override getQty.
/// </summary>
public class ItemPotionAgility : ItemSetup
{	
	public override void setup()
	{
		this.id = ItemLibrary.ITEM.POTION_AGILITY;
		this.name = TextManager.GetText("item_potion_agility_name");
		this.icon = "item_potion_orange";
		this.category = ItemLibrary.ITEM_TYPE.POTION;
		add(ItemLibrary.ITEM_EFFECT.NEXT_ATK_CRITICAL, 1, 1, 0, 0);
		cost = 1;
	}
}

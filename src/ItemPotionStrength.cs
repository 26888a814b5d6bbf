/// <summary>
/// Sets up the strength potion as a POTION at cost 1 with no description, adding INC_STRENGTH_TURN
/// (2, 2, 0, 0); it does not override getQty.
/// </summary>
public class ItemPotionStrength : ItemSetup
{	
	public override void setup()
	{
		this.id = ItemLibrary.ITEM.POTION_STRENGTH;
		this.name = TextManager.GetText("item_potion_strength_name");
		this.icon = "item_potion_green";
		this.category = ItemLibrary.ITEM_TYPE.POTION;
		add(ItemLibrary.ITEM_EFFECT.INC_STRENGTH_TURN, 2, 2, 0, 0);
		cost = 1;
	}
}

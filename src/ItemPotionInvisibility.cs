/// <summary>
/// Sets up the invisibility potion as a POTION at cost 1 with no description, adding INVISIBLE (1,
/// 1, 0, 0); it does not override getQty.
/// </summary>
public class ItemPotionInvisibility : ItemSetup
{	
	public override void setup()
	{
		this.id = ItemLibrary.ITEM.POTION_INVISIBILITY;
		this.name = TextManager.GetText("item_potion_invisibility_name");
		this.icon = "item_potion_pink";
		this.category = ItemLibrary.ITEM_TYPE.POTION;
		add(ItemLibrary.ITEM_EFFECT.INVISIBLE, 1, 1, 0, 0);
		cost = 1;
	}
}

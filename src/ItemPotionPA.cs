/// <summary>
/// Sets up the PA potion as a POTION at cost 1 with no description, adding ADD_PA (1, 1, 0, 0); it
/// does not override getQty.
/// </summary>
public class ItemPotionPA : ItemSetup
{	
	public override void setup()
	{
		this.id = ItemLibrary.ITEM.POTION_PA;
		this.name = TextManager.GetText("item_potion_pa_name");
		this.icon = "item_potion_yellow";
		this.category = ItemLibrary.ITEM_TYPE.POTION;
		add(ItemLibrary.ITEM_EFFECT.ADD_PA, 1, 1, 0, 0);
		cost = 1;
	}
}

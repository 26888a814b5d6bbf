/// <summary>
/// Sets up the robustness potion as a POTION at cost 1 with no description, adding ADD_ARMOR_MAGIC
/// (1, 1, 0, 0); it does not override getQty.
/// </summary>
public class ItemPotionRobustness : ItemSetup
{	
	public override void setup()
	{
		this.id = ItemLibrary.ITEM.POTION_ROBUSTNESS;
		this.name = TextManager.GetText("item_potion_robustness_name");
		this.icon = "item_potion_brown";
		this.category = ItemLibrary.ITEM_TYPE.POTION;
		add(ItemLibrary.ITEM_EFFECT.ADD_ARMOR_MAGIC, 1, 1, 0, 0);
		cost = 1;
	}
}

/// <summary>
/// Sets up the heal potion as a POTION usable on a mercenary, adding HEAL (3, 3, 0, 0) at cost 1;
/// it does not override getQty.
/// </summary>
public class ItemPotionHeal : ItemSetup
{	
	public override void setup()
	{
		this.id = ItemLibrary.ITEM.POTION_HEAL;
		this.name = TextManager.GetText("item_potion_heal_name");
		this.icon = "item_potion_red";
		this.category = ItemLibrary.ITEM_TYPE.POTION;
		this.usableOnMercenary = true;
		add(ItemLibrary.ITEM_EFFECT.HEAL, 3, 3, 0, 0);
		cost = 1;
	}
}

/// <summary>
/// Sets up a level 2 armor RUNE at cost 3 that adds no effects itself. Instead, setup assigns
/// effectPool from effectArmorLvl2 on the ItemLibrary instance given by UnitySingletonPersistent.
/// </summary>
public class ItemRuneArmorLvl2 : ItemSetup
{	
	public override void setup()
	{
		this.id = ItemLibrary.ITEM.RUNE_ARMOR_LVL2;
		this.name = TextManager.GetText("item_rune_armor_name");
		this.icon = "item_rune_armor_2";
		this.category = ItemLibrary.ITEM_TYPE.RUNE;
		cost = 3;
		this.effectPool = UnitySingletonPersistent<ItemLibrary>.Instance.effectArmorLvl2;
	}
	public override int getQty()
	{	
		return RandomConfig.Range(1,1);
	}
}

/// <summary>
/// Sets up a level 1 armor RUNE at cost 2 that adds no effects itself. Instead, setup assigns
/// effectPool from effectArmorLvl1 on the ItemLibrary instance given by UnitySingletonPersistent.
/// </summary>
public class ItemRuneArmorLvl1 : ItemSetup
{	
	public override void setup()
	{
		this.id = ItemLibrary.ITEM.RUNE_ARMOR_LVL1;
		this.name = TextManager.GetText("item_rune_armor_name");
		this.icon = "item_rune_armor_1";
		this.category = ItemLibrary.ITEM_TYPE.RUNE;
		cost = 2;
		this.effectPool = UnitySingletonPersistent<ItemLibrary>.Instance.effectArmorLvl1;
	}

	public override int getQty()
	{	
		return RandomConfig.Range(1,1);
	}
}

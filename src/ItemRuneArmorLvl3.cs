/// <summary>
/// Sets up a level 3 armor RUNE at cost 4 that adds no effects itself. Instead, setup assigns
/// effectPool from effectArmorLvl3 on the ItemLibrary instance given by UnitySingletonPersistent.
/// </summary>
public class ItemRuneArmorLvl3 : ItemSetup
{	
	public override void setup()
	{
		this.id = ItemLibrary.ITEM.RUNE_ARMOR_LVL3;
		this.name = TextManager.GetText("item_rune_armor_name");
		this.icon = "item_rune_armor_3";
		this.category = ItemLibrary.ITEM_TYPE.RUNE;
		cost = 4;
		this.effectPool = UnitySingletonPersistent<ItemLibrary>.Instance.effectArmorLvl3;
	}

	public override int getQty()
	{	
		return RandomConfig.Range(1,1);
	}
}

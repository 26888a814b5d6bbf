/// <summary>
/// Sets up a level 4 weapon RUNE at cost 5 that adds no effects itself. Instead, setup assigns
/// effectPool from effectWeaponLvl4 on the ItemLibrary instance given by UnitySingletonPersistent.
/// </summary>
public class ItemRuneWeaponLvl4 : ItemSetup
{	
	public override void setup()
	{
		this.id = ItemLibrary.ITEM.RUNE_WEAPON_LVL4;
		this.name = TextManager.GetText("item_rune_weapon_name");
		this.icon = "item_rune_weapon_4";
		this.category = ItemLibrary.ITEM_TYPE.RUNE;
		cost = 5;
		this.effectPool = UnitySingletonPersistent<ItemLibrary>.Instance.effectWeaponLvl4;
	}

	public override int getQty()
	{	
		return RandomConfig.Range(1,1);
	}
}

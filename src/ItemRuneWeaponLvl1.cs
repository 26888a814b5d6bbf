/// <summary>
/// Sets up a level 1 weapon RUNE at cost 2 that adds no effects itself. Instead, setup assigns
/// effectPool from effectWeaponLvl1 on the ItemLibrary instance given by UnitySingletonPersistent.
/// </summary>
public class ItemRuneWeaponLvl1 : ItemSetup
{	
	public override void setup()
	{
		this.id = ItemLibrary.ITEM.RUNE_WEAPON_LVL1;
		this.name = TextManager.GetText("item_rune_weapon_name");
		this.icon = "item_rune_weapon_1";
		this.category = ItemLibrary.ITEM_TYPE.RUNE;
		cost = 2;
		this.effectPool = UnitySingletonPersistent<ItemLibrary>.Instance.effectWeaponLvl1;
	}

	public override int getQty()
	{	
		return RandomConfig.Range(1,1);
	}
}

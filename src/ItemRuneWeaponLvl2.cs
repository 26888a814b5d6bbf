/// <summary>
/// Sets up a level 2 weapon RUNE at cost 3 that adds no effects itself. Instead, setup assigns
/// effectPool from effectWeaponLvl2 on the ItemLibrary instance given by UnitySingletonPersistent.
/// </summary>
public class ItemRuneWeaponLvl2 : ItemSetup
{	
	public override void setup()
	{
		this.id = ItemLibrary.ITEM.RUNE_WEAPON_LVL2;
		this.name = TextManager.GetText("item_rune_weapon_name");
		this.icon = "item_rune_weapon_2";
		this.category = ItemLibrary.ITEM_TYPE.RUNE;
		cost = 3;
		this.effectPool = UnitySingletonPersistent<ItemLibrary>.Instance.effectWeaponLvl2;
	}

	public override int getQty()
	{	
		return RandomConfig.Range(1,1);
	}
}

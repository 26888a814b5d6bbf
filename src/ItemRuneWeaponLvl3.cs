/// <summary>
/// Sets up a level 3 weapon RUNE at cost 4 that adds no effects itself. Instead, setup assigns
/// effectPool from effectWeaponLvl3 on the ItemLibrary instance given by UnitySingletonPersistent.
/// </summary>
public class ItemRuneWeaponLvl3 : ItemSetup
{	
	public override void setup()
	{
		this.id = ItemLibrary.ITEM.RUNE_WEAPON_LVL3;
		this.name = TextManager.GetText("item_rune_weapon_name");
		this.icon = "item_rune_weapon_3";
		this.category = ItemLibrary.ITEM_TYPE.RUNE;
		cost = 4;
		this.effectPool = UnitySingletonPersistent<ItemLibrary>.Instance.effectWeaponLvl3;
	}

	public override int getQty()
	{	
		return RandomConfig.Range(1,1);
	}
}

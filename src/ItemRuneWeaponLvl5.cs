/// <summary>
/// Sets up a level 5 weapon RUNE at cost 6 that adds no effects itself. Instead, setup assigns
/// effectPool from effectWeaponLvl5 on the ItemLibrary instance given by UnitySingletonPersistent.
/// </summary>
public class ItemRuneWeaponLvl5 : ItemSetup
{	
	public override void setup()
	{
		this.id = ItemLibrary.ITEM.RUNE_WEAPON_LVL5;
		this.name = TextManager.GetText("item_rune_weapon_name");
		this.icon = "item_rune_weapon_5";
		this.category = ItemLibrary.ITEM_TYPE.RUNE;
		cost = 6;
		this.effectPool = UnitySingletonPersistent<ItemLibrary>.Instance.effectWeaponLvl5;
	}

	public override int getQty()
	{	
		return RandomConfig.Range(1,1);
	}
}

/// <summary>
/// Sets up a RUNE at cost 3 that reuses the weapon rune name key and the level 4 weapon icon, but
/// has its own set description. Its effectPool comes from the ItemLibrary singleton's effectExodia.
/// </summary>
public class ItemRuneExodia : ItemSetup
{	
	public override void setup()
	{
		this.id = ItemLibrary.ITEM.RUNE_EXODIA;
		this.name = TextManager.GetText("item_rune_weapon_name");
		this.description = TextManager.GetText("item_rune_set_exodia");
		this.icon = "item_rune_weapon_4";
		this.category = ItemLibrary.ITEM_TYPE.RUNE;
		cost = 3;
		this.effectPool = UnitySingletonPersistent<ItemLibrary>.Instance.effectExodia;
	}

	public override int getQty()
	{	
		return RandomConfig.Range(1,1);
	}
}

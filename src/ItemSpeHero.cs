/// <summary>
/// Sets up the hero mercenary item at cost 3 from keys "item_spe_hero_*". getQty overrides the base
/// quantity with RandomConfig.Range(1,1), whose bounds are equal.
/// </summary>
public class ItemSpeHero : ItemSetup {

	public ItemSpeHero() : base()
	{

	}
	public override void setup()
	{
		string locHero = "hero";
		id = ItemLibrary.ITEM.SPE_HERO;
		name = TextManager.GetText("item_spe_"+locHero+"_name");
		description = TextManager.GetText("item_spe_"+locHero+"_description");
		icon = "item_spe_hero";
		category = ItemLibrary.ITEM_TYPE.SPE_MERCENARIES;
		cost = 3;
	}

	public override int getQty(){
		return RandomConfig.Range(1,1);
	}

}

/// <summary>
/// Sets up the paladin mercenary item at cost 3 from keys "item_spe_paladin_*" with icon
/// "item_spe_theogal". getQty returns RandomConfig.Range with both bounds 1.
/// </summary>
public class ItemSpePaladin : ItemSetup {

	public ItemSpePaladin() : base()
	{

	}
	public override void setup()
	{
		string locPaladin = "paladin";
		id = ItemLibrary.ITEM.SPE_PALADIN;
		name = TextManager.GetText("item_spe_"+locPaladin+"_name");
		description = TextManager.GetText("item_spe_"+locPaladin+"_description");
		icon = "item_spe_theogal";
		category = ItemLibrary.ITEM_TYPE.SPE_MERCENARIES;
		cost = 3;
	}

	public override int getQty(){
		return RandomConfig.Range(1,1);
	}

}

/// <summary>
/// Sets up the spearman mercenary item at cost 3 from keys "item_spe_spearman_*" with icon
/// "item_spe_darion". getQty returns RandomConfig.Range with both bounds 1.
/// </summary>
public class ItemSpeSpearman : ItemSetup {

	public ItemSpeSpearman() : base()
	{

	}
	public override void setup()
	{
		string locSpearman = "spearman";
		id = ItemLibrary.ITEM.SPE_SPEARMAN;
		name = TextManager.GetText("item_spe_"+locSpearman+"_name");
		description = TextManager.GetText("item_spe_"+locSpearman+"_description");
		icon = "item_spe_darion";
		category = ItemLibrary.ITEM_TYPE.SPE_MERCENARIES;
		cost = 3;
	}

	public override int getQty(){
		return RandomConfig.Range(1,1);
	}

}

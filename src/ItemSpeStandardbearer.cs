/// <summary>
/// Sets up the standard-bearer mercenary item at cost 3. Its text keys are built from
/// "standardbearer" and its icon is "item_spe_melic", while getQty returns RandomConfig.Range(1,1).
/// </summary>
public class ItemSpeStandardbearer : ItemSetup {

	public ItemSpeStandardbearer() : base()
	{

	}
	public override void setup()
	{
		string locStandardbearer = "standardbearer";
		id = ItemLibrary.ITEM.SPE_STANDARDBEARER;
		name = TextManager.GetText("item_spe_"+locStandardbearer+"_name");
		description = TextManager.GetText("item_spe_"+locStandardbearer+"_description");
		icon = "item_spe_melic";
		category = ItemLibrary.ITEM_TYPE.SPE_MERCENARIES;
		cost = 3;
	}

	public override int getQty(){
		return RandomConfig.Range(1,1);
	}

}

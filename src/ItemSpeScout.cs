/// <summary>
/// Sets up the scout mercenary item at cost 3 from keys "item_spe_scout_*" with icon
/// "item_spe_zoe". getQty returns RandomConfig.Range(1,1).
/// </summary>
public class ItemSpeScout : ItemSetup {

	public ItemSpeScout() : base()
	{

	}
	public override void setup()
	{
		string locScout = "scout";
		id = ItemLibrary.ITEM.SPE_SCOUT;
		name = TextManager.GetText("item_spe_"+locScout+"_name");
		description = TextManager.GetText("item_spe_"+locScout+"_description");
		icon = "item_spe_zoe";
		category = ItemLibrary.ITEM_TYPE.SPE_MERCENARIES;
		cost = 3;
	}

	public override int getQty(){
		return RandomConfig.Range(1,1);
	}

}

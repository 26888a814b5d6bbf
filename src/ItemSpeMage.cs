/// <summary>
/// Sets up the mage mercenary item at cost 3 from keys "item_spe_mage_*" with icon "item_spe_erus".
/// getQty returns RandomConfig.Range(1,1).
/// </summary>
public class ItemSpeMage : ItemSetup {

	public ItemSpeMage() : base()
	{

	}
	public override void setup()
	{
		string locMage = "mage";
		id = ItemLibrary.ITEM.SPE_MAGE;
		name = TextManager.GetText("item_spe_"+locMage+"_name");
		description = TextManager.GetText("item_spe_"+locMage+"_description");
		icon = "item_spe_erus";
		category = ItemLibrary.ITEM_TYPE.SPE_MERCENARIES;
		cost = 3;
	}

	public override int getQty(){
		return RandomConfig.Range(1,1);
	}

}

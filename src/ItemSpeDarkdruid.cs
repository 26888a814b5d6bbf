/// <summary>
/// Sets up an SPE_MERCENARIES item at cost 3. The nameId "darkdruid" builds both text keys, for
/// example "item_spe_darkdruid_description", while the icon name is set on its own.
/// </summary>
public class ItemSpeDarkdruid : ItemSetup
{	
	public override void setup()
	{
		string nameId = "darkdruid";
		this.id = ItemLibrary.ITEM.SPE_DARKDRUID;
		this.name = TextManager.GetText("item_spe_" + nameId + "_name");
		this.description = TextManager.GetText("item_spe_" + nameId + "_description");
		this.icon = "item_spe_malda";
		this.category = ItemLibrary.ITEM_TYPE.SPE_MERCENARIES;
		cost = 3;
	}

	public override int getQty()
	{	
		return RandomConfig.Range(1,1);
	}
}

/// <summary>
/// Sets up an SPE_MERCENARIES item at cost 3. The nameId "alchemist" builds both text keys, for
/// example "item_spe_alchemist_name", while the icon name is set on its own.
/// </summary>
public class ItemSpeAlchemist : ItemSetup
{
	public override void setup()
	{
		string nameId = "alchemist";
		this.id = ItemLibrary.ITEM.SPE_ALCHEMIST;
		this.name = TextManager.GetText("item_spe_" + nameId + "_name");
		this.description = TextManager.GetText("item_spe_" + nameId + "_description");
		this.icon = "item_spe_velana";
		this.category = ItemLibrary.ITEM_TYPE.SPE_MERCENARIES;
		cost = 3;
	}

	public override int getQty()
	{	
		return RandomConfig.Range(1,1);
	}
}

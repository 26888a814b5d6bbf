/// <summary>
/// Sets up the fire camp as a SPECIAL item marked usable that adds no effects in setup, at cost 2;
/// getQty uses RandomConfig.Range(1, 1).
/// </summary>
public class ItemFirecamp : ItemSetup
{	
	public override void setup()
	{
		this.id = ItemLibrary.ITEM.FIRECAMP;
		this.name = TextManager.GetText("item_firecamp_name");
		this.description = TextManager.GetText("item_firecamp_description");
		this.icon = "item_firecamp";
		this.category = ItemLibrary.ITEM_TYPE.SPECIAL;
		this.usable = true;
		cost = 2;
	}

	public override int getQty()
	{	
		return RandomConfig.Range(1,1);
	}
}

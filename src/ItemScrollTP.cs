/// <summary>
/// Sets up the teleport scroll in the UNIQUE category rather than SCROLL, marked usable, at cost 6;
/// getQty calls RandomConfig.Range(1, 1).
/// </summary>
public class ItemScrollTP : ItemSetup
{	
	public override void setup()
	{
		this.id = ItemLibrary.ITEM.SCROLL_TP;
		this.name = TextManager.GetText("item_scroll_tp_name");
		this.description = TextManager.GetText("item_scroll_tp_description");
		this.icon = "scroll_tp";
		this.category = ItemLibrary.ITEM_TYPE.UNIQUE;
		this.usable = true;
		cost = 6;
	}

	public override int getQty()
	{	
		return RandomConfig.Range(1,1);
	}
}

/// <summary>
/// Sets up the resurrection scroll as a SCROLL usable on a mercenary, adding REZ (3, 3, 0, 0) at
/// cost 2; getQty calls RandomConfig.Range(1, 1).
/// </summary>
public class ItemScrollRez : ItemSetup
{
	public override void setup()
	{		
		this.id = ItemLibrary.ITEM.SCROLL_REZ;
		this.name = TextManager.GetText("item_scroll_rez_name");
		this.description = TextManager.GetText("item_scroll_rez_description");
		this.icon = "scroll_rez";
		this.category = ItemLibrary.ITEM_TYPE.SCROLL;
		this.usableOnMercenary = true;
		add(ItemLibrary.ITEM_EFFECT.REZ, 3, 3, 0, 0);
		cost = 2;
	}

	public override int getQty()
	{	
		return RandomConfig.Range(1,1);
	}
}

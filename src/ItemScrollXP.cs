/// <summary>
/// Sets up the XP scroll as a SCROLL usable on a mercenary at cost 3. The local val of 200 is
/// passed as both of the first two XP effect arguments, giving (200, 200, 0, 0).
/// </summary>
public class ItemScrollXP : ItemSetup
{
	public override void setup()
	{
		int val = 200;
		this.id = ItemLibrary.ITEM.SCROLL_XP;
		this.name = TextManager.GetText("item_scroll_xp_name");
		this.description = TextManager.GetText("item_scroll_xp_description");
		this.icon = "scroll_xp";
		this.category = ItemLibrary.ITEM_TYPE.SCROLL;
		this.usableOnMercenary = true;
		add(ItemLibrary.ITEM_EFFECT.XP, val, val, 0, 0);
		cost = 3;
	}

	public override int getQty()
	{	
		return RandomConfig.Range(1,1);
	}
}

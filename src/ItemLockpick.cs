/// <summary>
/// Sets up the lockpick as a SPECIAL item at cost 2 that sets neither usable flag and adds no
/// effects; getQty uses RandomConfig.Range(1, 1).
/// </summary>
public class ItemLockpick : ItemSetup
{
	public override void setup()
	{
		this.id = ItemLibrary.ITEM.LOCKPICK;
		this.name = TextManager.GetText("item_lockpick_name");
		this.description = TextManager.GetText("item_lockpick_description");
		this.icon = "item_lockpick";
		this.category = ItemLibrary.ITEM_TYPE.SPECIAL;
		cost = 2;
	}

	public override int getQty()
	{	
		return RandomConfig.Range(1,1);
	}
}

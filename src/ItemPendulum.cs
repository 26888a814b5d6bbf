/// <summary>
/// Sets up the unique pendulum item at cost 3. setup() assigns its id, localized name and
/// description, and icon.
/// </summary>
public class ItemPendulum : ItemSetup {

	public ItemPendulum() : base()
	{

	}
	public override void setup()
	{
		id = ItemLibrary.ITEM.UNIQUE_PENDULUM;
		name = TextManager.GetText("item_special_pendulum_name");
		description = TextManager.GetText("item_special_pendulum_description");
		icon = "item_special_pendulum";
		category = ItemLibrary.ITEM_TYPE.UNIQUE;
		cost = 3;
	}

}

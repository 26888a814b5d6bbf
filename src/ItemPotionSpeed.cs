/// <summary>
/// Sets up the speed potion as a POTION at cost 1 with two effects, added in this order:
/// TELEPORT_END_TURN (1, 1, 0, 0) and then INC_MOVE_TURN (2, 2, 0, 0). It does not override getQty.
/// </summary>
public class ItemPotionSpeed : ItemSetup
{	
	public override void setup()
	{
		this.id = ItemLibrary.ITEM.POTION_SPEED;
		this.name = TextManager.GetText("item_potion_speed_name");
		this.icon = "item_potion_blue";
		this.category = ItemLibrary.ITEM_TYPE.POTION;
		add(ItemLibrary.ITEM_EFFECT.TELEPORT_END_TURN, 1, 1, 0, 0);
		add(ItemLibrary.ITEM_EFFECT.INC_MOVE_TURN, 2, 2, 0, 0);
		cost = 1;
	}
	
}

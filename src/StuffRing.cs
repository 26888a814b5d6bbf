/// <summary>
/// Serializable ring. The constructor sets level to 1 after base() runs, and the icon stays
/// "stuff_ring" whatever the level.
/// </summary>
[System.Serializable]
public class StuffRing : Stuff {

	public StuffRing(): base(){
		type = TYPE.RING;
		level = 1;
	}
	public override string getIcon(){
		return "stuff_ring";
	}
	public override string getTitle(){
		return TextManager.GetText("item_ring_name");
	}

}

/// <summary>
/// Serializable heavy armor. getIcon maps levels 0 to 3 to "heavy_armor-N", and any other level to
/// "armor_leather".
/// </summary>
[System.Serializable]
public class StuffArmorHeavy : Stuff {

	public StuffArmorHeavy(): base(){
		type = TYPE.ARMOR_HEAVY;
	}
	public override string getIcon(){
		if (level == 0){
			return "heavy_armor-0";
		} else if ( level == 1 ){
			return "heavy_armor-1";
		} else if ( level == 2 ){
			return "heavy_armor-2";
		} else if ( level == 3 ){
			return "heavy_armor-3";
		} else {
			return "armor_leather";
		}
	}
	public override string getTitle(){
		return TextManager.GetText("item_armor_heavy2_name");
	}



}

/// <summary>
/// Serializable light armor. getIcon returns "leather_armor-N" for levels 0 to 3, for example
/// "leather_armor-2" at level 2, and "armor_leather" for any other level.
/// </summary>
[System.Serializable]
public class StuffArmorLight : Stuff {

	public StuffArmorLight(): base(){
		type = TYPE.ARMOR_LIGHT;
	}
	public override string getIcon(){
		if (level == 0){
			return "leather_armor-0";
		} else if ( level == 1 ){
			return "leather_armor-1";
		} else if ( level == 2 ){
			return "leather_armor-2";
		} else if ( level == 3 ){
			return "leather_armor-3";
		} else {
			return "armor_leather";
		}
	}
	public override string getTitle(){
		return TextManager.GetText("item_armor_light2_name");
	}

}

/// <summary>
/// Serializable crossbow. Levels 0 to 3 select "crossbowman_weapon-N", and any level outside that
/// range gives "crossbow_standard", for example level -1 or level 4.
/// </summary>
[System.Serializable]
public class StuffCrossbow : Stuff {

	public StuffCrossbow(): base(){
		type = TYPE.CROSSBOW;
	}
	public override string getIcon(){
		if (level == 0){
			return "crossbowman_weapon-0";
		} else if ( level == 1 ){
			return "crossbowman_weapon-1";
		} else if ( level == 2 ){
			return "crossbowman_weapon-2";
		} else if ( level == 3 ){
			return "crossbowman_weapon-3";
		} else {
			return "crossbow_standard";
		}
	}
	public override string getTitle(){
		return TextManager.GetText("item_weapon_crossbow1_name");
	}

}

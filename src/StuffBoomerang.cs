/// <summary>
/// Serializable boomerang. Levels 0 to 3 map to "scout_weapon-N", and any other level falls back to
/// the icon "glove_standard".
/// </summary>
[System.Serializable]
public class StuffBoomerang : Stuff {

	public StuffBoomerang(): base(){
		type = TYPE.BOOMERANG;
	}
	public override string getIcon(){
		if (level == 0){
			return "scout_weapon-0";
		} else if ( level == 1 ){
			return "scout_weapon-1";
		} else if ( level == 2 ){
			return "scout_weapon-2";
		} else if ( level == 3 ){
			return "scout_weapon-3";
		} else {
			return "glove_standard";
		}
	}
	public override string getTitle(){
		return TextManager.GetText("item_weapon_boomerang1_name");
	}

}

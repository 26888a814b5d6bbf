/// <summary>
/// Serializable axe. The icon is "standardbearer_weapon-N" for levels 0 to 3 and "axe_standard"
/// otherwise, and getTitle reads a localized axe name.
/// </summary>
[System.Serializable]
public class StuffAxe : Stuff {

	public StuffAxe(): base(){
		type = TYPE.AXE;
	}
	public override string getIcon(){
		if (level == 0){
			return "standardbearer_weapon-0";
		} else if ( level == 1 ){
			return "standardbearer_weapon-1";
		} else if ( level == 2 ){
			return "standardbearer_weapon-2";
		} else if ( level == 3 ){
			return "standardbearer_weapon-3";
		} else {
			return "axe_standard";
		}
	}
	public override string getTitle(){
		return TextManager.GetText("item_weapon_axe4_name");
	}

}

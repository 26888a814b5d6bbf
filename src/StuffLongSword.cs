/// <summary>
/// Serializable long sword. Levels 0 to 3 map to "paladin_weapon-N", and any other level returns
/// "sword_standard", along with a localized title.
/// </summary>
[System.Serializable]
public class StuffLongSword : Stuff {

	public StuffLongSword(): base(){
		type = TYPE.LONGSWORD;
	}
	public override string getIcon(){
		if (level == 0){
			return "paladin_weapon-0";
		} else if ( level == 1 ){
			return "paladin_weapon-1";
		} else if ( level == 2 ){
			return "paladin_weapon-2";
		} else if ( level == 3 ){
			return "paladin_weapon-3";
		} else {
			return "sword_standard";
		}
	}
	public override string getTitle(){
		return TextManager.GetText("item_weapon_longsword4_name");
	}

}

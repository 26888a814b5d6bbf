/// <summary>
/// Serializable dagger. The icon is "assassin_weapon-N" for levels 0 to 3 and "dagger_standard"
/// otherwise, and the title is localized.
/// </summary>
[System.Serializable]
public class StuffDagger : Stuff {

	public StuffDagger(): base(){
		type = TYPE.DAGGER;
	}
	public override string getIcon(){
		if (level == 0){
			return "assassin_weapon-0";
		} else if ( level == 1 ){
			return "assassin_weapon-1";
		} else if ( level == 2 ){
			return "assassin_weapon-2";
		} else if ( level == 3 ){
			return "assassin_weapon-3";
		} else {
			return "dagger_standard";
		}
	}
	public override string getTitle(){
		return TextManager.GetText("item_weapon_dagger2_name");
	}

}

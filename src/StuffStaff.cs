/// <summary>
/// Serializable staff. Levels 0 to 3 give "druid_weapon-N", any other level gives
/// "dagger_standard", and the title comes from TextManager.
/// </summary>
[System.Serializable]
public class StuffStaff : Stuff {

	public StuffStaff(): base(){
		type = TYPE.STAFF;
	}
	public override string getIcon(){
		if (level == 0){
			return "druid_weapon-0";
		} else if ( level == 1 ){
			return "druid_weapon-1";
		} else if ( level == 2 ){
			return "druid_weapon-2";
		} else if ( level == 3 ){
			return "druid_weapon-3";
		} else {
			return "dagger_standard";
		}
	}
	public override string getTitle(){
		return TextManager.GetText("item_weapon_staff_name");
	}

}

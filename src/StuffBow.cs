/// <summary>
/// Serializable bow. getIcon returns "bowman_weapon-N" for levels 0 to 3 and "bow_ascenscion"
/// otherwise, and the title comes from TextManager.
/// </summary>
[System.Serializable]
public class StuffBow : Stuff {

	public StuffBow(): base(){
		type = TYPE.BOW;
	}
	public override string getIcon(){
		if (level == 0){
			return "bowman_weapon-0";
		} else if ( level == 1 ){
			return "bowman_weapon-1";
		} else if ( level == 2 ){
			return "bowman_weapon-2";
		} else if ( level == 3 ){
			return "bowman_weapon-3";
		} else {
			return "bow_ascenscion";
		}
	}
	public override string getTitle(){
		return TextManager.GetText("item_weapon_bow2_name");
	}

}

/// <summary>
/// Serializable spear. getIcon gives "spearman_weapon-N" for levels 0 to 3 and "spear_standard" for
/// any other level, and the title is localized.
/// </summary>
[System.Serializable]
public class StuffSpear : Stuff {

	public StuffSpear(): base(){
		type = TYPE.SPEAR;
	}
	public override string getIcon(){
		if (level == 0){
			return "spearman_weapon-0";
		} else if ( level == 1 ){
			return "spearman_weapon-1";
		} else if ( level == 2 ){
			return "spearman_weapon-2";
		} else if ( level == 3 ){
			return "spearman_weapon-3";
		} else {
			return "spear_standard";
		}
	}
	public override string getTitle(){
		return TextManager.GetText("item_weapon_spear2_name");
	}

}

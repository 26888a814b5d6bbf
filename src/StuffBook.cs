/// <summary>
/// Serializable book weapon. getIcon gives "wizard_weapon-N" for levels 0 to 3 and "book_standard"
/// for any other level, such as 4.
/// </summary>
[System.Serializable]
public class StuffBook : Stuff {

	public StuffBook(): base(){
		type = TYPE.BOOK;
	}
	public override string getIcon(){
		if (level == 0){
			return "wizard_weapon-0";
		} else if ( level == 1 ){
			return "wizard_weapon-1";
		} else if ( level == 2 ){
			return "wizard_weapon-2";
		} else if ( level == 3 ){
			return "wizard_weapon-3";
		} else {
			return "book_standard";
		}
	}
	public override string getTitle(){
		return TextManager.GetText("item_weapon_book4_name");
	}

}

/// <summary>
/// Serializable glove. getIcon returns "alchemist_weapon-N" for levels 0 to 3 and "glove_standard"
/// otherwise, and getTitle reads the "skill_alchemist_confuse_name" text.
/// </summary>
[System.Serializable]
public class StuffGlove : Stuff {

	public StuffGlove(): base(){
		type = TYPE.GLOVE;
	}
	public override string getIcon(){
		if (level == 0){
			return "alchemist_weapon-0";
		} else if ( level == 1 ){
			return "alchemist_weapon-1";
		} else if ( level == 2 ){
			return "alchemist_weapon-2";
		} else if ( level == 3 ){
			return "alchemist_weapon-3";
		} else {
			return "glove_standard";
		}
	}
	public override string getTitle(){
		return TextManager.GetText("skill_alchemist_confuse_name");
	}

}

/// <summary>
/// Serializable sword whose icon depends on Player.GetInstance().isHeroDLCActivated, read on every
/// getIcon call. For levels 0 to 3 the flag picks "hero-medium_weapon-N" or "hero_weapon-N". For
/// any other level, both branches fall through to "sword_standard".
/// </summary>
[System.Serializable]
public class StuffSword : Stuff {

	public StuffSword() : base() {
		type = TYPE.SWORD;
	}
	public override string getIcon(){

		if( Player.GetInstance().isHeroDLCActivated ){
			if (level == 0){
				return "hero-medium_weapon-0";
			} else if ( level == 1 ){
				return "hero-medium_weapon-1";
			} else if ( level == 2 ){
				return "hero-medium_weapon-2";
			} else if ( level == 3 ){
				return "hero-medium_weapon-3";
			}
		}else {
			if (level == 0){
				return "hero_weapon-0";
			} else if ( level == 1 ){
				return "hero_weapon-1";
			} else if ( level == 2 ){
				return "hero_weapon-2";
			} else if ( level == 3 ){
				return "hero_weapon-3";
			}
		}
		return "sword_standard";
	}

	public override string getTitle(){
		return TextManager.GetText("item_weapon_sword1_name");
	}


}

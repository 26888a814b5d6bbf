/*
 * Active skill that puts a unit on guard. It costs all remaining action points and adds a
 * BuffGuard holding nbRiposte counterattacks. selected focuses and shows the UI, and for a team
 * without control it calls autoUse at once. use zeroes the unit's action points, enters
 * UnitSkillUsing and calls useGuard. useGuard runs endUseGuard, which adds the buff, uses it, and
 * unselects the skill with a 0.2 delay. checkUse refuses while the unit already has a guard.
 */
using UnityEngine;

[System.Serializable]
public class SkillGuard: Skill{

	[System.NonSerialized, DoNotSerialize]
	public BuffGuard buff;

	/// <summary>
	/// Copied into the buff's guardNbAttack by addBuff.
	/// </summary>
	public int nbRiposte = 1;

	public SkillGuard () : base (){
	}

	public override void initSkill ()
	{
		isSkill = true;
		mustInteractWithBattle = false;
		
		skillLevel = 1;
		unfocusUnit = true;
		nbMaxUseTurn = 1;
		nbTurnCouldown = 1;
		
		base.initSkill ();
	}
	
	public override void selected(){
		
		base.focus();
		base.start ();
		showUI ();
		
		if (!character.team.hasControl) {
			autoUse ();
		}
	}
	
	public override void unselected(){
		base.unselected();
		hideUI();
		base.end();
	}

	public override bool needPA ()
	{
		return true;
	}
	
	public override bool useAction ()
	{
		return false;
	}

	public override bool checkUse(){

		if (!base.checkUse ()) {
			return false;
		}

		if (!checkGuard ()) {
			return false;
		}

		return true;
	}

	public virtual bool checkGuard(){
		if (Singleton<BuffManager>.Instance.isGuard (character)) {
			return false;
		}
		return true;
	}
	
	public override bool autoUse ()
	{
		if (base.autoUse ()) {
			return true;
		}
		return false;
	}
	
	public override bool use ()
	{
		if (!base.use ())
			return false;

		// Sets action points to zero instead of subtracting a cost, whatever amount remained.
		character.battlePACurrent = 0;
		
		Singleton<BattleState>.Instance.changeState(BattleState.State.UnitSkillUsing);
		
		useGuard ();
		return true;
	}

	public virtual void useGuard(){
		useGuard (endUseGuard);
	}

	/// <summary>
	/// Overridable hook. This version runs the callback at once, so by default endUseGuard finishes
	/// inside use.
	/// </summary>
	public virtual void useGuard(System.Action callback){
		callback();
	}

	public virtual void addBuff(){
		buff = BuffGuard.create(character);
		Singleton<BuffManager>.Instance.addBuff (character, buff );
		buff.guardNbAttack = nbRiposte;
		// The buff is added in every case; the text, sound and power effect appear only when the
		// player's view covers the unit's tile.
		if (Singleton<UnitsManager>.Instance.isInFOVPlayer (character.tileCoord)) {
			HexaFX state = new HexaFX (HexaFX.Type.Texte, character.transform.position);
			state.changeText (TextManager.GetText ("ui_guard"));
			UnitySingletonPersistent<AudioManager>.Instance.playStandalone ("sfx_all_overwatch", character.gameObject);
			new HexaFX(HexaFX.Type.Power, character.transform.position);
		}
	}

	public void endUseGuard(){
		addBuff ();
		if(buff != null){
			buff.use(null);
		}
		Singleton<SkillManager>.Instance.unselectSkill(0.2f);
	}

	//GUI
	public override string getIcon(){
		// Any other unit type gets an empty name, so getIconSelected then returns just "_select".
		switch(character.type){
		case BattleConfig.UnitType.Hero:
			return "skill_hero_guard";
		case BattleConfig.UnitType.SpearMan:
			return "skill_spearman_guard";
		case BattleConfig.UnitType.DarkDruid:
			return "skill_dark_druid_guard";
		default:
			return string.Empty;
		}
	}

	public override string getIconSelected(){
		return getIcon() + "_select";
	}

	public override string getIconLock(){
		return "skill_base_guard_lock";
	}

	public override string getName(){
		return TextManager.GetText("ui_guard");
	}

	public override string getDescription(){
		return TextManager.GetText("skill_guard_mod_counterattack") + " " + TextManager.GetText("skill_guard_end_turn");
	}
}

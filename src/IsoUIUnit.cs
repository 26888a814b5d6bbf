/*
 * Shows a unit's floating HP and armor badges, damage popups, a pulsing exclamation mark and
 * hit-chance info, and follows the unit each frame. initUI must run first, because refresh slides
 * the HP badge relative to the position initUI caches. takeDamages turns a Damage into popup text
 * and a colour type, then refreshes the badges when the popup's hold ends, before calling the
 * caller's callback.
 */
using UnityEngine;
using Holoville.HOTween;

public class IsoUIUnit : HexaBattleNode
{
	public HexaBattleUnit character;
	
	public GameObject containerHP;
	public GameObject containerArmor;
	
	private Vector3 posContainerHP;
	
	public tk2dSprite bgHP;
	public tk2dTextMesh labelHP;
	
	public tk2dSprite bgArmor;
	public tk2dTextMesh labelArmor;
	
	private int currentHP;
	
	public IsoUIUnitDamage damageUI;
	public IsoUIUnitArrowFocus focus;
	
	public HexaUIUnitPercentTouch percentTouch;
	
	public GameObject skillContainer;
		
	public bool statsIsDisplayed = false;
	
	public tk2dSprite exclamation;
	
	private Sequence seqActivateBump;
	
	public void initUI () {
		posContainerHP = containerHP.transform.localPosition;
		
		refresh();
		
		hideStats(false);
		
		hidePercentTouch();
		hideExclamation();
	}
	
	public void Update () {
		// Tracks the character in x and y with z forced to 0, shifted by its UIPoint.
		transform.position = new Vector3(character.transform.position.x,character.transform.position.y,0) + character.UIPoint;
	}
	
	public void takeDamages (Damage damage, System.Action callback)
	{
		// A preset label is shown as life damage and returns before any refresh of the badges.
		if (damage.labelDamage != string.Empty) {
			damageUI.displayInfoDamage("", damage.labelDamage, IsoUIUnitDamage.TYPE.LIFE, callback);
			return;
		}
		
		// Dodge and Miss play a sound and show text only. The MISC type shows neither damage
		// label, and the badges are not refreshed.
		if (damage.type == BattleConfig.DamageType.Dodge)
		{
			UnitySingletonPersistent<AudioManager>.Instance.playStandalone("fight_dodge", character.gameObject);
			damageUI.displayInfoDamage(TextManager.GetText("ui_dodge"), "", IsoUIUnitDamage.TYPE.MISC, callback);
			return;
		}
		else if (damage.type == BattleConfig.DamageType.Miss)
		{
			UnitySingletonPersistent<AudioManager>.Instance.playStandalone("fight_miss", character.gameObject);
			damageUI.displayInfoDamage(TextManager.GetText("ui_miss"), "", IsoUIUnitDamage.TYPE.MISC, callback);
			return;
		}
		
		string strDamages = "";
		string strInfo = "";
		IsoUIUnitDamage.TYPE type = IsoUIUnitDamage.TYPE.LIFE;
		
		if (damage.target == BattleConfig.DamageTarget.Armor)
		{
			type = IsoUIUnitDamage.TYPE.ARMOR;	
		}
		
		// Bleeding, Poison and Critical always show as life damage even when aimed at armor; Rune
		// keeps the type chosen from the target.
		if (damage.type == BattleConfig.DamageType.Bleeding)
		{
			strInfo = TextManager.GetText("ui_bleeding");
			type = IsoUIUnitDamage.TYPE.LIFE;
		}
		
		if (damage.type == BattleConfig.DamageType.Poison)
		{
			strInfo = TextManager.GetText("ui_poison");
			type = IsoUIUnitDamage.TYPE.LIFE;
		}
		
		if (damage.type == BattleConfig.DamageType.Critical)
		{
			strInfo = TextManager.GetText("ui_critical_battle");
			type = IsoUIUnitDamage.TYPE.LIFE;
			UnitySingletonPersistent<AudioManager>.Instance.playStandalone("fight_critical", character.gameObject);
		}
		
		if (damage.type == BattleConfig.DamageType.Rune)
		{
			strInfo = TextManager.GetText("ui_rune_battle");
		}
		
		// The amount is shown with a minus sign, so nb 12 shows -12.
		strDamages += "-"+damage.nb;
		
		damageUI.displayInfoDamage(strInfo, strDamages, type, delegate() {
			refresh();
			if (callback != null)
				callback();
		});
	}
	
	public void refresh ()
	{
		labelHP.text = character.lifeCurrent.ToString();
		labelHP.Commit();
		
		// The displayed armor adds the virtual armor from buffs to the unit's own armor.
		int armor = character.armorCurrent+Singleton<BuffManager>.Instance.getBuffArmorVirtual(character);
		
		labelArmor.text = armor.ToString();
		labelArmor.Commit();

		
		// The badge only animates when armor crosses zero. At 0 the armor badge hides and HP
		// slides to x 0; otherwise HP returns to its cached x. An unchanged state returns early so
		// tweens are not restarted.
		if (armor == 0) {
			if (containerArmor.gameObject.activeSelf == false) {
				return;
			}
			
			containerArmor.gameObject.SetActive(false);
			TweenParms parms = new TweenParms().Prop("localPosition", new Vector3(0, posContainerHP.y, posContainerHP.z)).Ease(EaseType.EaseOutSine);
			HOTween.To(containerHP.transform, 0.2f, parms);
		}
		else {
			if (containerArmor.gameObject.activeSelf == true) {
				return;
			}
			
			containerArmor.gameObject.SetActive(true);
			TweenParms parms = new TweenParms().Prop("localPosition", new Vector3(posContainerHP.x, posContainerHP.y, posContainerHP.z)).Ease(EaseType.EaseOutSine);
			HOTween.To(containerHP.transform, 0.2f, parms);
		}
		
	}
	
	
	
	public void hideStats() {
		hideStats(true);
	}
	
	public void hideStats(bool animation) {
	}
	
	public void showStats () {
		// Fades all four badge parts to opaque white over 0.2 seconds.
		TweenParms parms = new TweenParms().Prop("color", new Color(1.0f,1.0f,1.0f, 1.0f)).Ease(EaseType.EaseOutSine);
		HOTween.To(bgHP, 0.2f, parms);
		
		parms = new TweenParms().Prop("color", new Color(1.0f,1.0f,1.0f, 1.0f)).Ease(EaseType.EaseOutSine);
		HOTween.To(labelHP, 0.2f, parms);
		
		parms = new TweenParms().Prop("color", new Color(1.0f,1.0f,1.0f, 1.0f)).Ease(EaseType.EaseOutSine);
		HOTween.To(bgArmor, 0.2f, parms);
		
		parms = new TweenParms().Prop("color", new Color(1.0f,1.0f,1.0f, 1.0f)).Ease(EaseType.EaseOutSine);
		HOTween.To(labelArmor, 0.2f, parms);
		
		statsIsDisplayed = true;
	}
	
	public void hidePercentTouch()
	{
		percentTouch.hide();
	}
	
	public void showPercentTouch(Fight fight, StringDamage strDamage)
	{		
		percentTouch.display(fight, strDamage);
	}
	
	public void showDialog (string text)
	{
	}
	
	
	public void showExclamation()
	{
		showExclamation(-1);
	}
	
	/// <summary>
	/// A time of -1 keeps the mark shown until hideExclamation; any other time schedules that
	/// method by name with Invoke.
	/// </summary>
	public void showExclamation(float time)
	{
		exclamation.gameObject.SetActive(true);
		
		// Killing the old sequence and resetting the scale first keeps a repeat call from stacking
		// bumps. The new sequence loops forever between scale 1 and 0.9, 0.2 seconds each way.
		if (seqActivateBump != null)
			seqActivateBump.Kill();
			
		exclamation.scale = Vector3.one;
		seqActivateBump = new Sequence(new SequenceParms().Loops(-1, LoopType.Yoyo));
		TweenParms parms1 = new TweenParms().Prop("scale", Vector3.one * 0.9f).Ease(EaseType.EaseOutSine);
		
		seqActivateBump.Append(HOTween.To(exclamation, 0.2f, parms1));
		
		seqActivateBump.Play();
		
		if (time != -1)
			Invoke("hideExclamation", time);
	}
	
	public void hideExclamation()
	{	
		tk2dSprite sprite = exclamation;
		
		if (seqActivateBump != null)
			seqActivateBump.Kill();
		
		sprite.scale = Vector3.one;
		exclamation.gameObject.SetActive(false);
	}
	
	public void show()
	{
		// Only direct children are toggled; this object itself stays active, so Update keeps
		// tracking the unit.
		foreach(Transform child in transform) {
			child.gameObject.SetActive(true);
		}
	}
	
	public void hide()
	{
		
		foreach(Transform child in transform) {
			child.gameObject.SetActive(false);
		}
	}
}

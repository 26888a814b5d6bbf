/*
 * Runs the rest window, its sleep button and its unit portraits. When RestOpen opens the window,
 * refresh takes the army's units available for rest and places up to five of them at fixed spots.
 * It also picks a speaker other than index 0 and positions the speech bubble beside that unit.
 * When the show animation ends, rest starts the button's fill tween, schedules the bubble, calls
 * disableNight and asks the world map to wait. If a pillow is in the bag, every shown unit is
 * healed and exhaust is set to 100. The button stays disabled until the fill completes, and a
 * click then closes the window.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Holoville.HOTween;

public class UIRest : UIWindow {

	// DECLARATION
	public GameObject prefabUnit = null;
	public GameObject containerUnits = null;
	public GameObject firecamp = null;
	
	[System.NonSerialized]
	public List<UIRestUnit> units = new List<UIRestUnit>();
	[System.NonSerialized]
	public Unit speaker;
	public UISprite bulleContainer = null;
	public UISprite bulleArrow = null;
	public UILabel bulleMessage = null;
	public UIRestBtnOption btnClose = null;
	public UISprite restLight = null;

	private Sequence seqBlink = null;

	// DATA
	private List<Unit> unitsShuffled;	
	/// <summary>
	/// One local position per portrait slot, matched by index with unitsShuffled: index 0 at
	/// (-90,0), then (70,180), (-60,180), (130,100) and (-100,100).
	/// </summary>
	private List<Vector3> team = new List<Vector3>{new Vector3(-90.0f,0.0f,0.0f),
		new Vector3(70.0f,180.0f,0.0f),new Vector3(-60.0f,180.0f,0.0f),
		new Vector3(130.0f,100.0f,0.0f),new Vector3(-100.0f,100.0f,0.0f)};
	
	public string getRandomMessage(){
		List<string> linesUnit = new List<string>{"comic_1","comic_2"};
		switch(WorldFloorStore.GetInstance().getFloorCurrentType()){
		case GameConfig.FloorType.Campaign:
			linesUnit.Add("floor1");
			break;
		case GameConfig.FloorType.Town:
			linesUnit.Add("floor2");
			break;
		case GameConfig.FloorType.Mountain:
			linesUnit.Add("floor3");
			break;
		case GameConfig.FloorType.Ruin:
			linesUnit.Add("floor4");
			break;
		}
		// Pool of possible say
		if(this.unitsShuffled.Count <= 1){
			return string.Empty;
		}
		// nbMessage is 3 when there are more than two units and 2 otherwise. The draw starts at 1,
		// so the unit at index 0 is never picked as speaker.
		int nbMessage = (this.unitsShuffled.Count > 2) ? 3 : 2;
		Unit unit = unitsShuffled[ RandomConfig.Range(1, nbMessage) ]; // First is player
		this.speaker = unit;

		// A unit on its first night replaces the whole pool with "first", so that line is the only
		// possible pick.
		if(unit.firstNight){
			linesUnit.Clear();
			linesUnit.Add("first");
		}

		// Pick a message
		string textType = linesUnit[ RandomConfig.Range(0, linesUnit.Count) ];
		string spriteName = UnitUtils.getSpritePortraitName(unit.type);
		// The text key joins the portrait sprite name and the line type; for example, line type
		// comic_1 gives firecamp_<sprite>_comic_1.
		string text = "firecamp_"+spriteName+"_"+textType;

		return TextManager.GetText(text);
	}

	// MONOBEHAVIOUR
	private void Awake(){

		// Create container for summoned char
		this.units = new List<UIRestUnit>();
		// Creates one slot per team position, so only the first five units in unitsShuffled are
		// ever shown.
		for(int i=0; i<5; i++){
			GameObject item = NGUITools.AddChild (containerUnits, prefabUnit);
			item.transform.parent = containerUnits.transform;
			item.transform.localScale = Vector3.one;
			Vector3 itemPosition = new Vector3 (0.0f, -i*10.0f, 0.0f);
			item.transform.localPosition = itemPosition;
			UIRestUnit uiitem = item.GetComponent<UIRestUnit>();
			this.units.Add(uiitem);
		}

		// The emitter and its fireplace asset are registered once here; show plays the loop and
		// hide stops it.
		AudioEmitter.Add(this.gameObject);
		AudioEmitter.Get(this.gameObject).addAsset("amb_menu_camp_fireplace");
	}

	public void setState(WorldMapState.State state){
		switch (state) {
		case WorldMapState.State.InitGame:
			this.gameObject.SetActive(false);
			break;
		case WorldMapState.State.EndMap:
			this.gameObject.SetActive(false);
			break;
		case WorldMapState.State.RestOpen:
			this.open();
			break;
		}
	}

	public override void show (){		
		base.show ();
		this.firecamp.SetActive(true);
		// The fireplace ambience plays from the world camera's object rather than from this
		// window.
		AudioEmitter.Get(this.gameObject).play("amb_menu_camp_fireplace", WorldCamera.GetInstance().gameObject);
	}

	public override void show (WORLDUI_ANCHOR anchor, float delay){
		base.show(anchor, delay);

		// Command
		Singleton<ControllersManager>.Instance.setInterfaces(ControllersManager.UserInterface.InGameFireCamp);
	}

	protected override void showEnd (){
		base.showEnd ();

		// Start resting
		this.rest();
	}

	public override void hide (){
		base.hide ();

		this.bulleContainer.gameObject.SetActive (false);

		AudioEmitter.Get(this.gameObject).stop("amb_menu_camp_fireplace");
		this.firecamp.SetActive(false);
	}

	public void animate (){
		if (seqBlink != null) {
			// Killing the previous sequence stops repeated refreshes from stacking blink loops.
			seqBlink.Kill ();
		}
		this.restLight.alpha = 1.0f;

		SequenceParms seqBlinkParms = new SequenceParms ();
		// The light's alpha starts at 1, falls to 0.5 over 0.4 s, and yoyos back and forth
		// forever.
		seqBlinkParms.Loops (-1, LoopType.Yoyo);
		seqBlink = new Sequence (seqBlinkParms);

		TweenParms blinkUpParms = new TweenParms ();
		blinkUpParms.Prop ("alpha", 0.5f);
		blinkUpParms.Ease (EaseType.Linear);
		seqBlink.Append (HOTween.To (this.restLight, 0.4f, blinkUpParms));

		seqBlink.Play ();
	}

	// METHODS
	public override void refresh(){					
		// Start firecamp's animation
		animate ();

		// This must be set before getRandomMessage, which reads the list and sets speaker from it.
		this.unitsShuffled = Army.GetInstance().getUnitsAvailableForRest ();

		// Insert message
		this.bulleMessage.text = this.getRandomMessage();
		// The bubble stays hidden until showDialog reveals it after the rest delay.
		this.bulleContainer.gameObject.SetActive (false);

		// Refresh unit
		int counter = 0;
		foreach (UIRestUnit restUnit in this.units) {
			// Slots past the unit count get null and hide themselves; their position falls back to
			// zero.
			Unit unit = (this.unitsShuffled.Count > counter) ? this.unitsShuffled [counter] : null;
			Vector3 unitPosition = (unit != null) ? this.team [counter] : Vector3.zero;
			restUnit.refresh (unit, unitPosition);

			// The bubble is placed only when a message exists: 50 units above the speaker, with
			// the arrow 40 to the left and mirrored for a left-side unit, or 30 to the right
			// otherwise. For a speaker at (70,180), the bubble goes to y 230 and the arrow to x
			// 100 at positive scale.
			if(this.bulleMessage.text != string.Empty){
				if(unit == this.speaker){
					this.bulleContainer.transform.localPosition = new Vector3(0.0f, unitPosition.y+50, 0.0f);
					if(unitPosition.x < 0.0f){
						this.bulleArrow.transform.localPosition = new Vector3(unitPosition.x-40, this.bulleArrow.transform.localPosition.y, 0.0f);
						this.bulleArrow.transform.localScale = new Vector3(-0.5f, 0.75f, 1.0f);
					}else{
						this.bulleArrow.transform.localPosition = new Vector3(unitPosition.x+30, this.bulleArrow.transform.localPosition.y, 0.0f);
						this.bulleArrow.transform.localScale = new Vector3(0.5f, 0.75f, 1.0f);
					}
				}
			}

			counter++;
		}

		// BtnClose
		this.btnClose.label.text = TextManager.GetText ("ui_rest_sleep");
		// The button stays disabled until startRest's fill tween completes.
		this.btnClose.isEnabled = false;
	}

	public void rest(){

		btnClose.startRest ();
		// The bubble appears after the army size plus one seconds; with 4 units that is 5 s.
		this.Invoke ("showDialog", (Army.GetInstance().units.Count+1));

		// Special is removed
		Army.GetInstance ().disableNight ();

		// Heal pillow is handled in UIRestUnit
		wait ();
	}

	public void wait(){
		int time = WorldConfig.restTime;
		WorldMapState.GetInstance().changeState(WorldMapState.State.RestSleep);		
		// heal runs 0.5 s after the state changes to RestSleep.
		this.Invoke ("heal", 0.5f);
		WorldMapState.GetInstance ().wait (time, getTimeRest (), () => {
			// Modify the pct of exhaust
			float diffPct = WorldConfig.percentExhaust;
			Item pillow = Bag.GetInventory().get(ItemLibrary.ITEM.UNIQUE_PILLOW);
			if(pillow != null && pillow.id != ItemLibrary.ITEM.EMPTY){
				diffPct = 100.0f;
			}
			
			WorldTime.GetInstance().updateExhaust(diffPct);
			
		});
	}

	public void heal(){
		// HEAL EVERY UNIT BECAUSE PILLOW
		Item pillow = Bag.GetInventory().get(ItemLibrary.ITEM.UNIQUE_PILLOW);
		if(pillow != null && pillow.id != ItemLibrary.ITEM.EMPTY){
			// Only slots with a unit heal; empty slots return early inside UIRestUnit.heal.
			foreach(UIRestUnit restUnit in this.units){
				restUnit.heal();
			}
		}
	}

	private void showDialog(){
		if (unitsShuffled.Count > 1) {
			// The bubble opens only with three or more units. With exactly two, refresh still
			// positions the bubble, but it stays hidden.
			if(unitsShuffled.Count == 2){
				return;
			}
			bulleContainer.gameObject.SetActive(true);
			bulleMessage.GetComponent<TypewriterEffect>().ResetToBeginning();
			
			// The bubble pops from zero to full scale over 0.4 s with an overshoot.
			bulleContainer.transform.localScale = Vector3.zero;
			TweenParms parms = new TweenParms ();			
			parms.Prop ("localScale", Vector3.one);
			parms.Ease (EaseType.EaseOutBack);
			HOTween.To(bulleContainer.transform, 0.4f, parms);
		}
	}

	private void hideDialog(){
		HOTween.Kill (this.bulleContainer.transform);

		TweenParms parms = new TweenParms ();			
		parms.Prop ("localScale", Vector3.zero);
		parms.Ease (EaseType.EaseOutCirc);
		parms.Delay (2.5f);
		parms.OnComplete (() => {
			this.bulleContainer.gameObject.SetActive (false);
		});
		HOTween.To(bulleContainer.transform, 0.1f, parms);
	}

	public static float getTimeRest(){
		return WorldConfig.elapseTimeRest;
	}
}

public class UIRestBtnOption : UIEventBtn {
	
	// DATA
	public Action callback = null;

	// BEHAVIOUR
	public void startRest(){

		// isFilling makes OnClicked ignore clicks until the tween completes, even after isEnabled
		// comes back.
		this.isFilling = true;
		this.isEnabled = false;
		this.fillAction.fillAmount = 0.0f;

		TweenParms parms = new TweenParms ();			
		parms.Prop ("fillAmount", 1);
		parms.Ease (EaseType.Linear);
		parms.OnComplete (() => {
			// Stop
			this.isFilling = false;
			this.isEnabled = true;
			this.fillAction.fillAmount = 0.0f;
			this.label.text = TextManager.GetText ("ui_close");
		});
		// Fills over the same getTimeRest value that wait passes to the world map. On completion
		// the button resets and its label reads close.
		HOTween.To(this.fillAction, UIRest.getTimeRest(), parms);
	}
	
	public override void OnClicked(){
		if(!isEnabled){
			return;
		}
		if(this.isFilling){
			return;
		}

		// Close
		Singleton<UIWindowManager>.Instance.close(UIWindowManager.WORLDUI_WINDOWS.REST);
	}
}

public class UIRestUnit : MonoBehaviour {

	// DECLARATION
	public UISprite portrait = null;
	public UILabel hpHeal = null;

	// DATA
	[System.NonSerialized]
	public Unit unit;

	// BEHAVIOUR
	public void refresh(Unit newUnit){
		// The overload without a position keeps the slot where it already is.
		this.refresh (newUnit, this.transform.localPosition);
	}

	public void refresh(Unit newUnit, Vector3 position){
		// The heal label is hidden on every refresh; only heal shows it again.
		hpHeal.gameObject.SetActive (false);

		unit = newUnit;
		if (unit == null) {
			this.gameObject.SetActive(false);
			return;
		}
		
		this.gameObject.SetActive (true);
		this.transform.localPosition = position;
		portrait.spriteName = UnitUtils.getSpriteRestName(unit.type);
		portrait.MakePixelPerfect();	

		// Reverse sprite			
		if(position.x > 0.0f){ // right side
			portrait.transform.localScale = new Vector3(-1.0f, 1.0f, 1.0f);
		}else{ 
			portrait.transform.localScale = Vector3.one;
		}
	}

	public void heal(){
		if(unit == null){
			return;
		}

		// Healing
		this.hpHeal.gameObject.SetActive (true);
		// Each healed unit gains pillowHPHeal, and the label pops in from zero scale over 0.4 s.
		int hpToHeal = WorldConfig.pillowHPHeal;
		hpHeal.text = StringUtils.Format (TextManager.GetText ("ui_nb_hp"), hpToHeal);

		unit.heal (hpToHeal);
		
		// Visu
		hpHeal.transform.localScale = Vector3.zero;
		TweenParms parms = new TweenParms ();			
		parms.Prop ("localScale", Vector3.one);
		parms.Ease (EaseType.EaseOutBack);
		HOTween.To(hpHeal.transform, 0.4f, parms);
	}
}

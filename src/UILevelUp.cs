using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Level up window, shown beside the other windows when the team window's level up button raises
/// LevelUpOpen: one button per offer of the unit's next unspent level. closeAll hides it every
/// time.
/// </summary>
public class UILevelUp : UIWindow {

	// Offer i shows statsChoose[i] of the level; offers beyond their count are hidden.
	public List<UILevelUpBtnStat> offers = new List<UILevelUpBtnStat>();

	[System.NonSerialized]
	public Unit unit;

	// MONOBEHAVIOUR
	private void Awake(){
		window = UIWindowManager.WORLDUI_WINDOWS.LEVEL_UP;
	}

	public void setState(WorldMapState.State state){
		switch (state) {
		case WorldMapState.State.InitGame:
		case WorldMapState.State.EndMap:
			this.gameObject.SetActive(false);
			break;
		case WorldMapState.State.LevelUpOpen:
			this.open();
			break;
		}
	}

	public override void show(WORLDUI_ANCHOR anchor, float delay){
		base.show (anchor, delay);

		// Control
		Singleton<ControllersManager>.Instance.setInterfaces(ControllersManager.UserInterface.InGameLevelUp);
	}

	public override void refresh(){
		unit = UnitySingletonPersistent<UIGame>.Instance.teamWindow.linkedUnit;
		// Point i takes XPs[i], as autoLevelUp does, so the next unspent level is this one.
		UnitLevel unitLevel = unit.setup.XPs[(unit.level - 1) - unit.levelPoints];
		for(int i = 0; i < offers.Count; i++){
			offers[i].gameObject.SetActive(i < unitLevel.statsChoose.Count);
			if(i < unitLevel.statsChoose.Count){
				offers[i].refresh(unitLevel.statsChoose[i]);
			}
		}
	}

	/// <summary>
	/// Applies the offer and spends its point, then shows the next level's offers, or closes once
	/// no point is left.
	/// </summary>
	public void choose(List<UnitLevelStatChoose> stats){
		unit.upStat(stats);
		unit.usePt();
		UnitySingletonPersistent<UIGame>.Instance.teamWindow.refresh();
		if(unit.levelPoints > 0){
			refresh();
		}else{
			Singleton<UIWindowManager>.Instance.closeStatic(UIWindowManager.WORLDUI_WINDOWS.LEVEL_UP);
		}
	}

	/// <summary>
	/// closeAll calls this even when the window is not shown; a hidden window is left alone, so no
	/// tween runs and the bottom bar lock is not released.
	/// </summary>
	public override void hide(){
		if(!this.gameObject.activeSelf){
			return;
		}
		base.hide();
	}
}

/// <summary>
/// One offer of the level up window, showing its stat and value; a click takes it.
/// </summary>
public class UILevelUpBtnStat : Button {
	public UILabel label;

	[System.NonSerialized]
	public List<UnitLevelStatChoose> stats;

	public void refresh(List<UnitLevelStatChoose> stats_){
		stats = stats_;
		// A mercenary's offers hold one stat each.
		label.text = UnitLevelStat.getLabel(stats[0].stat) + " +" + stats[0].statValue;
	}

	public override void OnClicked(){
		base.OnClicked();
		if(!isEnabled){
			return;
		}
		UnitySingletonPersistent<UIGame>.Instance.levelUpWindow.choose(stats);
	}
}

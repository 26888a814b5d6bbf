using UnityEngine;

/// <summary>
/// Level up window, shown beside the other windows. Nothing raises LevelUpOpen at present, so it
/// mostly stays hidden; closeAll hides it every time.
/// </summary>
public class UILevelUp : UIWindow {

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

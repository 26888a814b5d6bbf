/*
 * Window for the NCPAllQuest map state. InitGame and EndMap hide it. Half a second after
 * NCPAllQuest it switches the controller interface and shows itself at the origin with unit scale,
 * and showEnd runs after another 0.5 s. Closing it returns the map to PlayerFocus.
 */
using UnityEngine;

public class UINCPQuest : UIWindow {

	public void setState(WorldMapState.State state){
		switch (state) {
		case WorldMapState.State.InitGame:
			this.gameObject.SetActive(false);
			break;
		case WorldMapState.State.EndMap:
			this.gameObject.SetActive(false);
			break;
		case WorldMapState.State.NCPAllQuest:
			// Started by name after 0.5 s, so renaming startWindow breaks this call.
			this.Invoke("startWindow", 0.5f);
			break;
		}
	}

	public void startWindow(){
		// Command
		Singleton<ControllersManager>.Instance.setInterfaces(ControllersManager.UserInterface.InGameNCPAllQuest);

		// Window
		this.show ();
	}

	public override void show (){
		this.gameObject.SetActive (true);
		this.transform.localPosition = Vector3.zero;
		this.transform.localScale = Vector3.one;

		// The show finishes by a timed call rather than a tween, so the window appears instantly
		// and completes 0.5 s later.
		this.Invoke("showEnd", 0.5f);
	}

	protected override void showEnd (){
		base.showEnd ();
	}

	public void closeWindow(){
		Singleton<UIWindowManager>.Instance.close (UIWindowManager.WORLDUI_WINDOWS.NCPALLQUEST, null);
		// The map state changes only after the window manager has been asked to close the window.
		WorldMapState.GetInstance().changeState(WorldMapState.State.PlayerFocus);
	}
}

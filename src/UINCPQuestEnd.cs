/*
 * Window for the NCPAllQuestEnd map state. InitGame and EndMap hide it. Half a second after
 * NCPAllQuestEnd it switches the controller interface and shows itself at the origin with unit
 * scale, and showEnd runs after another 0.5 s. Closing it hands the map back to PlayerFocus.
 */
using UnityEngine;

public class UINCPQuestEnd : UIWindow {

	public void setState(WorldMapState.State state){
		switch (state) {
		case WorldMapState.State.InitGame:
			this.gameObject.SetActive(false);
			break;
		case WorldMapState.State.EndMap:
			this.gameObject.SetActive(false);
			break;
		case WorldMapState.State.NCPAllQuestEnd:
			// Started by name after 0.5 s, so startWindow must keep its name for this call to
			// work.
			this.Invoke("startWindow", 0.5f);
			break;
		}
	}
	
	public void startWindow(){
		// Command
		Singleton<ControllersManager>.Instance.setInterfaces(ControllersManager.UserInterface.InGameNCPAllQuestEnd);

		// Window
		this.show ();
	}
	
	public override void show (){
		this.gameObject.SetActive (true);
		this.transform.localPosition = Vector3.zero;
		this.transform.localScale = Vector3.one;
		
		// The window appears at once; showEnd is invoked by name 0.5 s later.
		this.Invoke("showEnd", 0.5f);
	}
	
	protected override void showEnd (){
		base.showEnd ();
	}

	public void closeWindow(){
		Singleton<UIWindowManager>.Instance.close (UIWindowManager.WORLDUI_WINDOWS.NCPALLQUESTEND, null);
		// The window manager closes the window before the map state moves to PlayerFocus.
		WorldMapState.GetInstance().changeState(WorldMapState.State.PlayerFocus);
	}
}

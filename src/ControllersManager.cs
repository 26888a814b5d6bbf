/*
 * Tracks whether a gamepad is attached and in use, and which UI screens are active. It keeps the
 * gamepad navigation widgets (cursors, button hints, arrow indicators, start points) in step with
 * both. InControl's attach, detach and setup events run checkControllers, which switches those
 * widgets between gamepad and mouse modes. Update flips between the modes on gamepad input or a
 * left mouse release, then forwards the frame to ControllersWorldManager and
 * ControllersBattleManager. Screens call setInterfaces to replace the active interface list, and
 * the previous list is kept for setOldInterfaces. inUI, getUI and canSelect answer questions
 * against the current list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using InControl;

public class ControllersManager : Singleton<ControllersManager>
{
	public enum UserInterface
	{
		None,
		MenuStart,
		MenuNewGame,
		MenuMercenaries,
		MenuMercenariesBiography,
		MenuAchievement,
		MenuOptions,
		MenuCredits,
		InGameIntroduction,
		InGameHire,
		InGameEvent,
		InGameMerchant,
		InGameBlacksmith,
		InGameInventory,
		InGameMap,
		InGameFireCamp,
		InGame,
		InGamePause,
		InGameTuto,
		InGameLevelUp,
		InGameInventoryUseItem,
		InGameVictoryEnd,
		InGameDefeatEnd,
		InGameBattle,
		InGameBattleSkillBar,
		InGameBattlePotion,
		InGameBattleSkillUse,
		InGameEndBattle,
		MenuHallOfFame,
		MenuOptionsDeleteProfile,
		InGameNCPAllQuest,
		InGameNCPAllQuestEnd,
		MenuQuit,
		MenuGetDLCNecropolis,
		MenuGetFullGame
	}

	/// <summary>
	/// _hasController records that at least one device is attached, while controllerActive records
	/// that the player is using it rather than the mouse; both are static, so every instance shares
	/// them.
	/// </summary>
	public static bool _hasController;
	public static bool controllerActive = true;
	/// <summary>
	/// Reads true only when a device is attached and in use; the setter writes only _hasController,
	/// so assigning true while controllerActive is false still reads back false.
	/// </summary>
	public static bool hasController {
		get {
			if(_hasController && controllerActive)
				return true;
			else
				return false;
		}
		set {
			_hasController = value;
		}
	}

	/// <summary>
	/// Set by every setInterfaces call and cleared by the next FixedUpdate, but only while
	/// hasController is true.
	/// </summary>
	public bool hasChangeUI = false;

	/// <summary>
	/// setInterfaces assigns the caller's list itself rather than copying it, so later changes to
	/// that list change what inUI sees.
	/// </summary>
	public List<UserInterface> currentInterfaces = new List<UserInterface>();
	public List<UserInterface> oldInterfaces = new List<UserInterface>();

	/// <summary>
	/// Attach and detach share one handler; OnSetup runs the first device check once InControl is
	/// ready.
	/// </summary>
	public void Awake(){
		InputManager.OnDeviceAttached += nbDeviceChange;
		InputManager.OnDeviceDetached += nbDeviceChange;
		InputManager.OnSetup += checkControllers;
	}

	public void Start(){
		ControllersBattleManager.Start();
	}
	
	public void Update(){
		// Tests the raw _hasController rather than hasController so that an attached but inactive
		// pad is still polled and can take control back.
		if(!_hasController)
			return;
	
		if(!controllerActive){
			InputDevice inputDevice = InputManager.ActiveDevice;

			if(inputDevice.AnyButton.WasPressed ||
			   inputDevice.LeftStick.HasChanged ||
			   inputDevice.RightStick.HasChanged ||
			   inputDevice.LeftTrigger.WasPressed ||
			   inputDevice.RightTrigger.WasPressed ||
			   inputDevice.DPad.HasChanged){
				controllerActive = true;
				checkControllers();
				return;
			}
		}else{
			// A left mouse release hands control to the mouse; the early return skips the world
			// and battle updates for this frame.
			if(Input.GetMouseButtonUp(0)){
				controllerActive = false;
				checkControllers();
				return;
			}
		}

		ControllersWorldManager.Update();
		ControllersBattleManager.Update();
	}

	public void FixedUpdate(){
		if(!hasController)
			return ;
		
		if(hasChangeUI)
			hasChangeUI = false;
	}

	/// <summary>
	/// With devices attached but controllerActive false, hasController still reads false here, so
	/// the mouse branch runs.
	/// </summary>
	private void checkControllers(){
		if(InputManager.Devices.Count == 0){		
			hasController = false;
		}else{
			hasController = true;
		}

		if(hasController){		
			NGUIKeyStartNavigation[] nguiStartNav = UnityEngine.Object.FindObjectsOfType<NGUIKeyStartNavigation>();
			for(int i = 0; i < nguiStartNav.Length; i++){
				// Only the first start-navigation component whose interface is active gets init,
				// because of the break.
				if(inUI(nguiStartNav[i].activeUI, nguiStartNav[i].otherActiveUI)){
					nguiStartNav[i].init();
					break;
				}
			}

			NGUIKeyCursor[] nguiCursor = UnityEngine.Object.FindObjectsOfType<NGUIKeyCursor>();
			for(int i = 0; i < nguiCursor.Length; i++){
				nguiCursor[i].changeUI(currentInterfaces);
			}

			if(UICamera.selectedObject != null){
				NGUIKeyArrowIndicator[] arrows = UICamera.selectedObject.GetComponentsInChildren<NGUIKeyArrowIndicator>();
				for(int i = 0; i < arrows.Length; i++){
					arrows[i].OnSelect(true);
				}
			}
		}else{
			// Dropping the NGUI selection removes gamepad focus; the arrows then receive
			// OnSelect(false), since hasController is false in this branch.
			UICamera.selectedObject = null;

			NGUIKeyArrowIndicator[] nguiArrow = UnityEngine.Object.FindObjectsOfType<NGUIKeyArrowIndicator>();
			for(int i = 0; i < nguiArrow.Length; i++){
				nguiArrow[i].OnSelect(hasController);
			}
			
			NGUIKeyCursor[] nguiCursor = UnityEngine.Object.FindObjectsOfType<NGUIKeyCursor>();
			for(int i = 0; i < nguiCursor.Length; i++){
				nguiCursor[i].display(false);
			}
		}

		NGUIKeyBtnIndicator[] nguiBtnIndicator = UnityEngine.Object.FindObjectsOfType<NGUIKeyBtnIndicator>();
		for(int i = 0; i < nguiBtnIndicator.Length; i++){
			nguiBtnIndicator[i].display(hasController);
		}

	}

	public void setInterfaces(UserInterface interface1){
		setInterfaces(interface1, true);
	}

	public void setInterfaces(UserInterface interface1, bool reinit){
		List<UserInterface> interfaces = new List<UserInterface>();
		interfaces.Add(interface1);

		setInterfaces(interfaces, reinit);
	}

	public void setInterfaces(List<UserInterface> interfaces){
		setInterfaces(interfaces, true);
	}

	/// <summary>
	/// A null list becomes empty, so currentInterfaces is never null after this call. The previous
	/// list is copied before being replaced, which makes setOldInterfaces toggle: with current [A]
	/// and old [B], one call gives current [B] and old [A], and a second call restores [A].
	/// </summary>
	public void setInterfaces(List<UserInterface> interfaces, bool reinit){
		if(interfaces == null){
			interfaces = new List<UserInterface>();
		}

		oldInterfaces = new List<UserInterface>();
		oldInterfaces.AddRange(currentInterfaces);
		currentInterfaces = interfaces;
		hasChangeUI = true;

		string debugText = "UI : ";
		foreach(UserInterface ui in currentInterfaces){			
			debugText += ui.ToString() + " ";
		}
		GameConfig.DebugLog(debugText);

		// Without an active controller, the list is still updated and logged, but no widget is
		// touched.
		if(!hasController)
			return ;

		// reinit deselects every arrow and restarts navigation on the first matching start point;
		// otherwise the current selection is only sent OnSelect(true) again.
		if(reinit){
			NGUIKeyArrowIndicator[] nguiArrow = UnityEngine.Object.FindObjectsOfType<NGUIKeyArrowIndicator>();
			for(int i = 0; i < nguiArrow.Length; i++){
				nguiArrow[i].OnSelect(false);				
			}

			NGUIKeyStartNavigation[] keyStartNav = UnityEngine.Object.FindObjectsOfType<NGUIKeyStartNavigation>();
			for(int i = 0; i < keyStartNav.Length; i++){
				if(inUI(keyStartNav[i].activeUI, keyStartNav[i].otherActiveUI)){
					keyStartNav[i].init();
					break;
				}
			}
		}else{
			if(UICamera.selectedObject != null){
				UICamera.selectedObject.SendMessage("OnSelect", true , SendMessageOptions.DontRequireReceiver);
			}
		}

		NGUIKeyBtnIndicator[] nguiBtnIndicator = UnityEngine.Object.FindObjectsOfType<NGUIKeyBtnIndicator>();
		for(int i = 0; i < nguiBtnIndicator.Length; i++){
			nguiBtnIndicator[i].changeUI(currentInterfaces);
		}

		NGUIKeyCursor[] nguiCursor = UnityEngine.Object.FindObjectsOfType<NGUIKeyCursor>();
		for(int i = 0; i < nguiCursor.Length; i++){
			nguiCursor[i].changeUI(currentInterfaces);
		}		
	}

	public void setOldInterfaces(){
		setOldInterfaces(true);
	}

	public void setOldInterfaces(bool reinit){
		setInterfaces(oldInterfaces, reinit);
	}

	public bool inUI(UserInterface ui){
		return inUI(ui, null);
	}

	/// <summary>
	/// True when ui or any entry of otherUI is in the current list; a null otherUI checks ui alone.
	/// </summary>
	public bool inUI(UserInterface ui, List<UserInterface> otherUI){
		if(currentInterfaces.Contains(ui)){
			return true;
		}else if(otherUI != null){
			foreach(UserInterface i in otherUI){
				if(currentInterfaces.Contains(i)){
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Returns the first match, with ui taking priority over otherUI, and UserInterface.None when
	/// nothing is active.
	/// </summary>
	public UserInterface getUI(UserInterface ui, List<UserInterface> otherUI){
		if(currentInterfaces.Contains(ui)){
			return ui;
		}else{
			foreach(UserInterface i in otherUI){
				if(currentInterfaces.Contains(i)){
					return i;
				}
			}
		}

		return UserInterface.None;
	}

	/// <summary>
	/// A detach that leaves devices attached re-activates the controller; removing the last one
	/// leaves controllerActive alone, and checkControllers then switches to mouse mode.
	/// </summary>
	private void nbDeviceChange(InputDevice device){
		if(InputManager.Devices.Count > 0){
			controllerActive = true;
		}
		checkControllers();
	}

	/// <summary>
	/// True when go is registered in NGUIKeyNavigation.list under any current interface; interfaces
	/// with no registered entries are skipped.
	/// </summary>
	public static bool canSelect(GameObject go){
		foreach(UserInterface ui in Instance.currentInterfaces){
			if(!NGUIKeyNavigation.list.ContainsKey(ui)){
				continue;
			}

			BetterList<NGUIKeyNavigation> list = NGUIKeyNavigation.list[ui];
			foreach(NGUIKeyNavigation n in list){
				if(n.gameObject == go){
					return true;
				}
			}
		}

		return false;
	}

}

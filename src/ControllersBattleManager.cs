/*
 * Routes gamepad input during battle: on each Update, once a game is running, a controller is
 * connected, one of the battle interfaces is open and an active device exists, the right stick
 * pans the camera and the left stick moves the battle cursor.
 */
using UnityEngine;
using InControl;

public class ControllersBattleManager{

	public ControllersBattleManager () {
	}
	
	public static void Start () {
		
	}
	
	public static void changeState(BattleState.State state)
	{
		if(!ControllersManager.hasController) return;
	}
	
	public static void Update(){
		
		if(!GameConfig.inGame) return;
		if(!ControllersManager.hasController) return;

		if(Singleton<ControllersManager>.Instance.inUI(ControllersManager.UserInterface.InGameBattle) == false
			&& Singleton<ControllersManager>.Instance.inUI(ControllersManager.UserInterface.InGameBattlePotion) == false
			&& Singleton<ControllersManager>.Instance.inUI(ControllersManager.UserInterface.InGameBattleSkillBar) == false
			&& Singleton<ControllersManager>.Instance.inUI(ControllersManager.UserInterface.InGameBattleSkillUse) == false
			) return;

		var inputDevice = InputManager.ActiveDevice;
		if(inputDevice == null) return;

		controlCamera();
		controlCursor();
	}

	public static void controlCamera(){
		
		if(!WorldCamera.GetInstance().canControlCamera) return;
	
		var inputDevice = InputManager.ActiveDevice;
		
		// The camera target is the current position plus the raw stick vector, on x and y only.
		if(inputDevice.RightStick.Vector != new Vector2(0,0)) {
			Vector3 nPos = new Vector3(WorldCamera.GetInstance().transform.position.x+inputDevice.RightStick.Vector.x, WorldCamera.GetInstance().transform.position.y+inputDevice.RightStick.Vector.y, 0);
			WorldCamera.GetInstance().moveTo(nPos, null, false);
		}
	}

	public static void controlCursor(){
	
		// The cursor moves only in the main battle view and while aiming a skill, not in the
		// potion or skill bar menus.
		if(Singleton<ControllersManager>.Instance.inUI(ControllersManager.UserInterface.InGameBattle) == false
		&& Singleton<ControllersManager>.Instance.inUI(ControllersManager.UserInterface.InGameBattleSkillUse) == false) return;
	
		var inputDevice = InputManager.ActiveDevice;
		
		if(inputDevice.LeftStick.Vector != new Vector2(0,0)) {
			UnitySingletonPersistent<BattleUI>.Instance.controllerCursor.move(inputDevice.LeftStick.Vector);
		}
	}

	
}

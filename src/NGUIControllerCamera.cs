/*
 * Installs a hook on NGUI's custom input so a gamepad drives the selected widget. Action1 sends
 * OnClick, and the dominant stick direction becomes an arrow-key OnKey message with auto-repeat.
 * The repeat timer is static, so every instance shares it.
 */
using UnityEngine;
using InControl;

public class NGUIControllerCamera : MonoBehaviour {

	/// <summary>
	/// The negative start value marks "first push" for the repeat timer; delayDirection is the
	/// repeat interval in seconds.
	/// </summary>
	private static float firstDelayDirection = -0.8f;
	private static float delayDirection = 0.3f;
	private static float currentDelayDirection = firstDelayDirection;

	void Start () {
		SetCustomInput ();			
	}

	public static void SetCustomInput(){
		UICamera.onCustomInput = CustomInput;
	}
		
	public static void CustomInput(){
		if(UICamera.selectedObject == null){
			return;
		}

		UICamera.current.cancelKey1 = KeyCode.None;

		InputDevice inputDevice = InputManager.ActiveDevice;
				
		if(inputDevice.Action1.WasPressed){
			NGUIKeyNavigation nguiKey = UICamera.selectedObject.GetComponent<NGUIKeyNavigation>();

			// A click is sent only if the widget allows clicks and one of its interfaces is
			// active.
			if(nguiKey != null && nguiKey.clickActive && Singleton<ControllersManager>.Instance.inUI(nguiKey.activeUI, nguiKey.otherActiveUI)){
				UICamera.selectedObject.SendMessage("OnClick", true, SendMessageOptions.DontRequireReceiver);
			}
		}

		// Inside the 0.2 dead zone the timer resets, so the next push fires at once.
		if(inputDevice.Direction.Vector == Vector2.zero 
		   || (Mathf.Abs(inputDevice.Direction.Vector.x) < 0.2f && Mathf.Abs(inputDevice.Direction.Vector.y) < 0.2f)){
			currentDelayDirection = firstDelayDirection;
			return ;
		}

		OneAxisInputControl axis = inputDevice.Direction.Up;		
		KeyCode keyCode = KeyCode.UpArrow;

		// The larger axis wins, and a tie goes to the horizontal direction.
		if(Mathf.Abs(inputDevice.Direction.Vector.x) >= Mathf.Abs(inputDevice.Direction.Vector.y)){
			if(inputDevice.Direction.Vector.x < 0){
				axis = inputDevice.Direction.Left;
				keyCode = KeyCode.LeftArrow;
			}else{
				axis = inputDevice.Direction.Right;
				keyCode = KeyCode.RightArrow;
			}
		}else{
			if(inputDevice.Direction.Vector.y < 0){
				axis = inputDevice.Direction.Down;
				keyCode = KeyCode.DownArrow;
			}else{
				axis = inputDevice.Direction.Up;
				keyCode = KeyCode.UpArrow;
			}
		}

		if(axis.IsPressed){
			// The first push fires at once; after that the timer restarts at 0 and fires again
			// once 0.3 seconds have built up. At 60 frames per second, that is about every 18
			// frames.
			if(currentDelayDirection == firstDelayDirection || currentDelayDirection >= delayDirection){			
				UICamera.currentScheme = UICamera.ControlScheme.Controller;
				UICamera.selectedObject.SendMessage("OnKey", keyCode, SendMessageOptions.DontRequireReceiver);
				currentDelayDirection = 0;
			}
				
			currentDelayDirection += Time.deltaTime;
		}
	}

}

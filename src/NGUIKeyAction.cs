/*
 * Turns a gamepad press read through InControl into an NGUI message sent to a GameObject, checked
 * every frame in Update. Update stops early when there is no controller, a UI change is pending,
 * there is no active device, or the NGUI selection is outside selectedObjects or the direct
 * children of selectedObjectInChildrenOf. When controlWasPressed reports the main action or any
 * extra action and the current interface matches, hover is first cleared on each instance in
 * listOverDisable. The message named by getNGUIAction is then sent. The direction actions share
 * the directionPressed latch, so a held stick fires once until it returns near the centre.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class NGUIKeyAction : MonoBehaviour
{

	public enum ControllerAction {
		None,
		Action1,
		Action2,
		Action3,
		Action4,
		L1,
		R1,
		Left,
		Right,
		Up,
		Down,
		Start
	}

	public enum NGUIAction {
		None,
		OnClick,
		OnHover,
		Other
	}

	public ControllersManager.UserInterface activeUI;
	public List<ControllersManager.UserInterface> otherActiveUI = new List<ControllersManager.UserInterface>();
	public ControllerAction controllerAction;
	public List<ControllerAction> otherControllerAction = new List<ControllerAction>();
	public List<GameObject> selectedObjects = new List<GameObject>();
	public NGUIAction function;
	public GameObject targetOtherFunction;
	public string otherFunction;
	public int paramOtherFunction;
	public GameObject selectedObjectInChildrenOf;
	public List<NGUIKeyAction> listOverDisable = new List<NGUIKeyAction>(); 
	private bool isOver;
	private bool directionPressed;

	void Update()
	{
		if (!ControllersManager.hasController) {
			return;
		}
		if (Singleton<ControllersManager>.Instance.hasChangeUI) {
			return;
		}
		InControl.InputDevice inputDevice = InControl.InputManager.ActiveDevice;
		if (inputDevice == null) {
			return;
		}

		// vérification desactivation of direction
		if (directionPressed) {
			// The latch is released only when both axes drop below 0.2, so a stick pushed past 0.8
			// must come back near the centre before any direction fires again.
			if (inputDevice.Direction.Vector == Vector2.zero || Mathf.Abs(inputDevice.Direction.Vector.x) < 0.2f && Mathf.Abs(inputDevice.Direction.Vector.y) < 0.2f) {
				directionPressed = false;
			}
		}

		// selected Object
		if (selectedObjects.Count != 0 && !selectedObjects.Contains(UICamera.selectedObject)) {
			return;
		}
		if (selectedObjectInChildrenOf != null) {
			bool isInSelectedObject = false;
			// Only direct children are compared, not deeper descendants.
			foreach (Transform child in selectedObjectInChildrenOf.transform) {
				if (child.gameObject == UICamera.selectedObject) {
					isInSelectedObject = true;
					break;
				}
			}
			if (!isInSelectedObject) {
				return;
			}
		}

		if (controlWasPressed(inputDevice)) {
			// The press check runs first, so a direction press sets the latch even when the
			// interface doesn't match and nothing is sent.
			if (!Singleton<ControllersManager>.Instance.inUI(activeUI, otherActiveUI)) {
				return;
			}
			string mActionNGUI = getNGUIAction();
			if (mActionNGUI != null) {
				// Each listed instance that is currently hovered is toggled off and sent the hover
				// message with false, so the next highlight replaces it.
				foreach (NGUIKeyAction nguiKeyAction in listOverDisable) {
					if (nguiKeyAction.isOver) {
						nguiKeyAction.isOver = !nguiKeyAction.isOver;
						nguiKeyAction.gameObject.SendMessage(nguiKeyAction.getNGUIAction(NGUIAction.OnHover), nguiKeyAction.isOver, SendMessageOptions.DontRequireReceiver);
					}
				}
				if (function == NGUIAction.OnHover) {
					// OnHover toggles: the first press sends true and the next press sends false.
					isOver = !isOver;
					this.gameObject.SendMessage(mActionNGUI, isOver, SendMessageOptions.DontRequireReceiver);
				} else if (function == NGUIAction.Other) {
					// Other sends paramOtherFunction as the argument, to targetOtherFunction, or
					// to this object when that is unset.
					GameObject toUse = targetOtherFunction;
					if (toUse == null) {
						toUse = this.gameObject;
					}
					toUse.SendMessage(mActionNGUI, paramOtherFunction, SendMessageOptions.DontRequireReceiver);
				} else {
					this.gameObject.SendMessage(mActionNGUI, true, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}

	/// <summary>
	/// Returns at the first matching action, so later entries are not checked once one fires.
	/// </summary>
	public bool controlWasPressed(InControl.InputDevice inputDevice) {
		if (checkControllerAction(inputDevice, controllerAction)) {
			return true;
		}
		foreach (ControllerAction otherAction in otherControllerAction ) {
			if (checkControllerAction(inputDevice, otherAction)) {
				return true;
			}
		}
		return false;
	}
	public bool checkControllerAction(InControl.InputDevice inputDevice, ControllerAction _controllerAction)
	{
		switch (_controllerAction) {
		case ControllerAction.Action1:
			return inputDevice.Action1.WasPressed;
		case ControllerAction.Action2:
			return inputDevice.Action2.WasPressed;
		case ControllerAction.Action3:
			return inputDevice.Action3.WasPressed;
		case ControllerAction.Action4:
			return inputDevice.Action4.WasPressed;
		case ControllerAction.L1:
			return inputDevice.LeftBumper.WasPressed;
		case ControllerAction.R1:
			return inputDevice.RightBumper.WasPressed;
		case ControllerAction.Left:
			// A direction fires only past 0.8 on its axis while the latch is clear, and setting
			// the latch blocks every direction on this component until Update releases it.
			if (!directionPressed) {
				if (inputDevice.Direction.Vector.x < -0.8f) {
					directionPressed = true;
					return true;
				}
			}
			return false;
		case ControllerAction.Right:
			if (!directionPressed) {
				if (inputDevice.Direction.Vector.x > 0.8f) {
					directionPressed = true;
					return true;
				}
			}
			return false;
		case ControllerAction.Up:
			if (!directionPressed) {
				if (inputDevice.Direction.Vector.y > 0.8f) {
					directionPressed = true;
					return true;
				}
			}
			return false;
		case ControllerAction.Down:
			if (!directionPressed) {
				if (inputDevice.Direction.Vector.y < -0.8f) {
					directionPressed = true;
					return true;
				}
			}
			return false;
		case ControllerAction.Start:
			return inputDevice.MenuWasPressed;
		}
		return false;
	}

	public string getNGUIAction() {
		return getNGUIAction(function);
	}
	/// <summary>
	/// Gives the SendMessage name: OnHover becomes OnPress on touch devices, Other returns
	/// otherFunction, and None returns null, which makes Update send nothing.
	/// </summary>
	public string getNGUIAction(NGUIAction _function) {
		switch (_function) {
		case NGUIAction.OnClick:
			return "OnClick";
		case NGUIAction.OnHover:
			if (DeviceUtils.isTouch()) {
				return "OnPress";
			} else {
				return "OnHover";
			}
		case NGUIAction.Other:
			return otherFunction;
		}
		return null;
	}


}

/*
 * Gives this object the NGUI controller selection when it is enabled or init is called, provided a
 * controller is connected and the current interface matches activeUI or otherActiveUI. The setters
 * return this so they can be chained before init.
 */
using UnityEngine;
using System.Collections.Generic;

public class NGUIKeyStartNavigation : MonoBehaviour
{

	public ControllersManager.UserInterface activeUI;
	public List<ControllersManager.UserInterface> otherActiveUI = new List<ControllersManager.UserInterface>();
	public bool forceSelect;

	public void OnEnable() {
		init();
	}

	public void init()
	{
		if (!ControllersManager.hasController) {
			return;
		}
		if (!Singleton<ControllersManager>.Instance.inUI(activeUI, otherActiveUI)) {
			return;
		}
		UICamera.currentScheme = UICamera.ControlScheme.Controller;
		bool forcePlay = false;
		// When forceSelect is set and this object is already selected, OnSelect(true) is sent
		// explicitly after the assignment.
		if (forceSelect && UICamera.selectedObject == gameObject) {
			forcePlay = true;
		}
		UICamera.selectedObject = gameObject;
		if (forcePlay) {
			UICamera.selectedObject.SendMessage("OnSelect", true, SendMessageOptions.DontRequireReceiver);
		}
		// Shows every arrow indicator beneath this object.
		foreach(NGUIKeyArrowIndicator keyArrow in gameObject.GetComponentsInChildren<NGUIKeyArrowIndicator>()) {
			keyArrow.OnSelect(true);
		}
	}

	public NGUIKeyStartNavigation setActiveUI(ControllersManager.UserInterface ui) {
		activeUI = ui;
		return this;
	}
	
	public NGUIKeyStartNavigation setOtherActiveUI(List<ControllersManager.UserInterface> uis) {
		otherActiveUI = uis;
		return this;
	}
	
	public NGUIKeyStartNavigation setForceSelect(bool force) {
		forceSelect = force;
		return this;
	}

}

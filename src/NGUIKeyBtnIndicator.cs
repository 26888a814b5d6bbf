/*
 * Shows a button's controller hint sprite only when a controller is present, the linked button is
 * enabled and the current interfaces match showOnlyIn. The sprite starts hidden in Awake and is
 * re-evaluated on enable, on OnBtnEnable and on changeUI.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NGUIKeyBtnIndicator : MonoBehaviour {

	public UIButton btn;

	public List<ControllersManager.UserInterface> showOnlyIn = new List<ControllersManager.UserInterface>();

	void Awake()
	{
		display(false);
	}

	void OnEnable() {
		display(canBeDisplayed());
	}

	public void display(bool display)
	{
		if (!ControllersManager.hasController) {
			GetComponent<UISprite>().enabled = false;
			return;
		}
		if (btn != null && !btn.isEnabled) {
			GetComponent<UISprite>().enabled = false;
			return;
		}
		GetComponent<UISprite>().enabled = display;
	}

	/// <summary>
	/// Ignored while the interface doesn't match, so enabling a button cannot show a hint meant for
	/// another interface.
	/// </summary>
	public void OnBtnEnable(bool enable) {
		if (canBeDisplayed()) {
			display(enable);
		}
	}

	public void changeUI(List<ControllersManager.UserInterface> uis)
	{
		display(canBeDisplayed(uis));
	}

	public bool canBeDisplayed() {
		return canBeDisplayed(Singleton<ControllersManager>.Instance.currentInterfaces);
	}
	
	/// <summary>
	/// An empty showOnlyIn matches every interface; otherwise a single shared entry is enough.
	/// </summary>
	public bool canBeDisplayed(List<ControllersManager.UserInterface> uis) {
		if (showOnlyIn.Count > 0) {
			foreach (ControllersManager.UserInterface ui in showOnlyIn) {
				if (uis.Contains(ui)) {
					return true;
				}
			}
			return false;
		} else {
			return true;
		}
	}
}

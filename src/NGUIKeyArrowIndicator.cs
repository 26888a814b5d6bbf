/*
 * Shows its UISprite only while a controller is connected and the object is selected, and hides it
 * when the object starts or is disabled.
 */
using UnityEngine;

public class NGUIKeyArrowIndicator : MonoBehaviour {

	void Awake()
	{
		GetComponent<UISprite>().enabled = false;
	}

	void OnDisable() {
		OnSelect(false);
	}

	public void OnSelect(bool select)
	{
		if (!ControllersManager.hasController) {
			GetComponent<UISprite>().enabled = false;
			return;
		}
		GetComponent<UISprite>().enabled = select;
	}

}

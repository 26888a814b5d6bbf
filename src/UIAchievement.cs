/*
 * Holds the title, description and icon references for one achievement entry in the UI.
 */
using UnityEngine;

public class UIAchievement : MonoBehaviour {

	public UILabel title;
	public UILabel description;
	public UISprite icon;
}

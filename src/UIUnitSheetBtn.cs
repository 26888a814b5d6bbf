/*
 * Forwards clicks to the linked sheet's clickBtn hook without running the base click handling.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;


public class UIUnitSheetBtn : Button
{
	public UIUnitSheet sheet;

	
	public override void OnClicked ()
	{
		sheet.clickBtn();
	}
}

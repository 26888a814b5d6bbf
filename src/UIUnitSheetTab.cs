/*
 * A tab click plays the tab sound and shows variant idTypeMerc of the sheet's current unit type.
 */
using UnityEngine;


public class UIUnitSheetTab : MonoBehaviour
{
	public UIUnitSheet sheet;
	public int idTypeMerc;
	
	protected virtual void OnHover (bool isOver)
	{
	}
	
	
	
	public void OnClick ()
	{
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_caracter_tab",this.gameObject);

		sheet.refreshTypeMerc(sheet.currentMerc,idTypeMerc);
	}
	
}

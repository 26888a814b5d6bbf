/*
 * Tab button that plays a sound and switches the blacksmith window to its configured tab.
 */
using UnityEngine;
public class UIBlacksmithSheetTab : MonoBehaviour
{
	public UIBlacksmith.TYPE type;

	public void OnClick()
	{
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_caracter_tab", base.gameObject);
		UnitySingletonPersistent<UIGame>.Instance.blacksmithWindow.refresh(this.type);
	}
}

/*
 * Clicking this text tells the event window to skip its effect.
 */
using UnityEngine;

public class UIEventText : MonoBehaviour 
{	
	private void OnClick()
	{
		UnitySingletonPersistent<UIGame>.Instance.eventWindow.skipEffect();
	}
}

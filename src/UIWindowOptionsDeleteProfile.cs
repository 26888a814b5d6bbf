/*
 * Delete-profile confirmation inside the options window. show scales it in and gives controller
 * input to the confirmation. hide gives input back to the options interface and slides the window
 * off-screen. When the tween completes, it runs an optional callback and then deactivates the
 * window.
 */
using System;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using UnityEngine;

public class UIWindowOptionsDeleteProfile : MonoBehaviour
{
	public void show()
	{
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_window_open", base.gameObject);
		base.gameObject.SetActive(true);
		// The position is reset because hide leaves the window one screen height lower.
		base.transform.localPosition = Vector3.zero;
		base.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
		TweenParms tweenParms = new TweenParms();
		tweenParms.Prop("localScale", Vector3.one);
		tweenParms.Ease(EaseType.EaseOutBack);
		HOTween.To(base.transform, 0.25f, tweenParms);
		Singleton<ControllersManager>.Instance.setInterfaces(ControllersManager.UserInterface.MenuOptionsDeleteProfile);
	}

	public void showEnd()
	{
	}

	public void hide(Action callback = null)
	{
		// Input returns to MenuOptions at once, before the slide-out finishes.
		Singleton<ControllersManager>.Instance.setInterfaces(ControllersManager.UserInterface.MenuOptions);
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_window_close", base.gameObject);
		TweenParms tweenParms = new TweenParms();
		tweenParms.Prop("localPosition", Vector3.zero - new Vector3(0f, Screen.height, 0f));
		tweenParms.Ease(EaseType.EaseInSine);
		tweenParms.Delay(0.05f);
		tweenParms.OnComplete(delegate
		{
			// The callback runs before hideEnd, so BtnDeleteProfileNo's showOption happens while
			// this window is still active.
			if (callback != null)
			{
				callback();
			}
			hideEnd();
		});
		HOTween.To(base.transform, 0.21f, tweenParms);
	}

	public void hideEnd()
	{
		base.gameObject.SetActive(false);
	}
}

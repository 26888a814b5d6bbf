/*
 * Quit confirmation popup. Start leaves it faint at alpha 0.1 and deactivates it 0.1 s later at
 * full alpha. show resets its position, scales it in from half size and routes controller input to
 * MenuQuit. hide routes input to MenuOptions and slides the window down one screen height,
 * deactivating it when the tween completes.
 */
using Holoville.HOTween;
using Holoville.HOTween.Core;
using UnityEngine;

public class UIWindowQuit : MonoBehaviour
{
	public void Start()
	{
		base.gameObject.GetComponent<UIWidget>().alpha = 0.1f;
		Invoke("hideGO", 0.1f);
	}

	public void hideGO()
	{
		base.gameObject.GetComponent<UIWidget>().alpha = 1f;
		base.gameObject.SetActive(false);
	}

	public void show()
	{
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_window_open", base.gameObject);
		base.gameObject.SetActive(true);
		// The position is reset because hide leaves the window one screen height below its centre.
		base.transform.localPosition = Vector3.zero;
		base.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
		TweenParms tweenParms = new TweenParms();
		tweenParms.Prop("localScale", Vector3.one);
		tweenParms.Ease(EaseType.EaseOutBack);
		HOTween.To(base.transform, 0.25f, tweenParms);
		Singleton<ControllersManager>.Instance.setInterfaces(ControllersManager.UserInterface.MenuQuit);
	}

	public void showEnd()
	{
	}

	public void hide()
	{
		Singleton<ControllersManager>.Instance.setInterfaces(ControllersManager.UserInterface.MenuOptions);
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_window_close", base.gameObject);
		TweenParms tweenParms = new TweenParms();
		tweenParms.Prop("localPosition", Vector3.zero - new Vector3(0f, Screen.height, 0f));
		tweenParms.Ease(EaseType.EaseInSine);
		// With the 0.05 s delay and the 0.21 s tween, the window deactivates about 0.26 s after
		// hide is called.
		tweenParms.Delay(0.05f);
		tweenParms.OnComplete(hideEnd);
		HOTween.To(base.transform, 0.21f, tweenParms);
	}

	public void hideEnd()
	{
		base.gameObject.SetActive(false);
	}
}

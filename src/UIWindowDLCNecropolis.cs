/*
 * Popup window offering the Necropolis DLC. show stores an optional cancel callback and enables
 * the buy button only if the platform says the DLC can be bought. It then scales the panel in.
 * hide slides the panel off below the screen and deactivates it afterwards. The cancel buttons
 * read callbackCancel from this window.
 */
using UnityEngine;

using Holoville.HOTween;
using Holoville.HOTween.Core;

public class UIWindowDLCNecropolis : MonoBehaviour {

	public BtnDLCNecropolisBuy btnBuy;
	public UILabel txtBtnBuy;

	public System.Action callbackCancel;

	/// <summary>
	/// The panel starts active at alpha 0.1, and hideGO switches it off 0.1 s later while restoring
	/// alpha 1 for the next show.
	/// </summary>
	public void Start () {
		gameObject.GetComponent<UIPanel>().alpha = 0.1f;
		Invoke("hideGO", 0.1f);
	}
	
	public void hideGO () {
		gameObject.GetComponent<UIPanel>().alpha = 1;
		gameObject.SetActive(false);
	}
	
	public void show () {

		show(null);
	}

	public void show (System.Action callback) {
		// Every show overwrites the previous callback, with null when none is given.
		callbackCancel = callback;

		Debug.Log("canBuy ? " + Singleton<PlatformLibrary>.Instance.engine.canBuyDLCNecropolis());
		if(Singleton<PlatformLibrary>.Instance.engine.canBuyDLCNecropolis()){
			btnBuy.isEnabled = true;
		}else{
			btnBuy.isEnabled = false;
		}

		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_window_open", gameObject);

		gameObject.SetActive(true);

		// Position is reset because hide leaves the window a screen height below center; the scale
		// then grows from half to full in 0.25 s.
		transform.localPosition = Vector3.zero;
		transform.localScale = new Vector3(0.5f, 0.5f, 1f);

		var tweenParms = new TweenParms();
		tweenParms.Prop("localScale", Vector3.one);
		tweenParms.Ease(EaseType.EaseOutBack);

		HOTween.To(transform, 0.25f, tweenParms);

		Singleton<ControllersManager>.Instance.setInterfaces(ControllersManager.UserInterface.MenuGetDLCNecropolis);
	}
	
	public void showEnd () {
	}
	
	public void hide (System.Action callback = null) {

		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_window_close", gameObject);

		TweenParms tweenParms = new TweenParms();
		// The target is one screen height below center, for example y = -1080 on a 1080-pixel-high
		// screen, reached in 0.21 s after a 0.05 s delay.
		tweenParms.Prop("localPosition", Vector3.zero - new Vector3(0, Screen.height, 0));
		tweenParms.Ease(EaseType.EaseInSine);
		tweenParms.Delay(0.05f);
		// The caller's callback runs before the window is deactivated.
		tweenParms.OnComplete(delegate {
			if (callback != null) {
				callback();
			}

			hideEnd();
		});

		HOTween.To(transform, 0.21f, tweenParms);
	}
	
	public void hideEnd () {
		gameObject.SetActive(false);
	}
}

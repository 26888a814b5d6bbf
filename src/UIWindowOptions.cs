/*
 * Base options window. Its volume and sound-effect sliders mirror GameConfig. It also records the
 * controller interfaces that were active on show, so hide can restore them. isShow gates the
 * slider change handlers, so slider values set by reset while hidden are not written back to
 * GameConfig. Subclasses override reset and applySettings to add platform settings, and
 * applySettings persists through GameSave. show and hide animate like the other windows, but there
 * is no overlay.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;

public class UIWindowOptions : MonoBehaviour
{
	public UISprite overlay;
	public UISlider volumeSlider;
	public UISlider soundFXSlider;
	public bool isShow;
	public UIWindowOptionsDeleteProfile windowDeleteProfile;
	public GameObject container;
	public List<ControllersManager.UserInterface> oldInterfaces = new List<ControllersManager.UserInterface>();

	#region monobehaviour
	public virtual void Awake()
	{
	}

	public virtual void Start()
	{
		gameObject.GetComponent<UIWidget>().alpha = 0.1f;
		Invoke("hideGO", 0.1f);
	}

	public void hideGO()
	{
		// Unlike the other windows, hideGO also loads the slider values from GameConfig before
		// hiding.
		reset();
		gameObject.GetComponent<UIWidget>().alpha = 1.0f;
		this.gameObject.SetActive(false);
	}
	#endregion

	public virtual void reset()
	{
		volumeSlider.value = GameConfig.getVolume();
		soundFXSlider.value = GameConfig.getSoundFX();
	}

	public virtual void hideOption()
	{
		container.gameObject.SetActive(false);
	}

	public virtual void showOption()
	{
		container.gameObject.SetActive(true);
	}

	public virtual void applySettings()
	{
		Singleton<GameSave>.Instance.savePersistant();
	}

	public void changeVolumeController(int value)
	{
		// Controller steps are in percent: a value of 5 moves the slider by 0.05.
		volumeSlider.value += value / 100.0f;
	}

	public void changeVolume(float value)
	{
		if (!isShow) return;
		GameConfig.changeVolume(volumeSlider.value);
		GameConfig.setVolume(volumeSlider.value);
	}

	public void changeSoundFXController(int value)
	{
		soundFXSlider.value += value / 100.0f;
	}

	public void changeSoundFX(float value)
	{
		if (!isShow) return;
		GameConfig.changeSoundFX(soundFXSlider.value);
		GameConfig.setSoundFX(soundFXSlider.value);
	}

	public void show()
	{
		isShow = true;
		reset();
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_window_open", gameObject);

		this.gameObject.SetActive(true);
		this.transform.localPosition = Vector3.zero;
		this.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
		TweenParms parms = new TweenParms();
		parms.Prop("localScale", Vector3.one);
		parms.Ease(EaseType.EaseOutBack);
		HOTween.To(this.transform, 0.25f, parms);
		
		// Saved before switching to MenuOptions so that hide can hand it back.
		oldInterfaces = Singleton<ControllersManager>.Instance.currentInterfaces;
		Singleton<ControllersManager>.Instance.setInterfaces(ControllersManager.UserInterface.MenuOptions);
	}

	public void hide()
	{
		isShow = false;
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_window_close", gameObject);

		TweenParms parms = new TweenParms();
		parms.Prop("localPosition", Vector3.zero - new Vector3(0, Screen.height, 0));
		parms.Ease(EaseType.EaseInSine);
		parms.Delay(0.05f);
		parms.OnComplete(hideEnd);
		HOTween.To(this.transform, 0.21f, parms);
		// Restored as hide begins, not when the slide-out tween completes.
		Singleton<ControllersManager>.Instance.setInterfaces(oldInterfaces);
	}

	public void hideEnd()
	{
		reset();
		this.gameObject.SetActive(false);
	}
}

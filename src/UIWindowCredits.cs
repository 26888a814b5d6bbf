/*
 * Credits window. show scales the window in, parks the credits container at y = -340 and keeps it
 * inactive until the scale-in ends. showEnd then scrolls the container linearly to scrollTo over
 * 120 s. When the scroll completes, endCredit closes the window, swaps the credits music for the
 * title music and returns the state to MainMenu.
 */
using Holoville.HOTween;
using Holoville.HOTween.Core;
using UnityEngine;

public class UIWindowCredits : Singleton<UIWindowCredits>
{
	public UISprite overlay;

	public GameObject container;

	public float scrollTo;

	public void Start()
	{
		base.gameObject.GetComponent<UIWidget>().alpha = 0.1f;
		Invoke("hideGO", 0.1f);
	}

	public void hideGO()
	{
		base.gameObject.GetComponent<UIWidget>().alpha = 1f;
		overlay.gameObject.SetActive(false);
		base.gameObject.SetActive(false);
	}

	public void show()
	{
		// Killing the container's tweens first stops any scroll left from an earlier showing
		// before the position is reset.
		HOTween.Kill(container.transform);
		container.transform.localPosition = new Vector3(0f, -340f, 0f);
		container.SetActive(false);
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_window_open", base.gameObject);
		base.gameObject.SetActive(true);
		base.transform.localPosition = Vector3.zero;
		base.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
		TweenParms tweenParms = new TweenParms();
		tweenParms.Prop("localScale", Vector3.one);
		tweenParms.Ease(EaseType.EaseOutBack);
		// The scroll starts only once the window has finished scaling in.
		tweenParms.OnComplete(showEnd);
		HOTween.To(base.transform, 0.25f, tweenParms);
		overlay.gameObject.SetActive(true);
		overlay.alpha = 0.75f;
		Singleton<ControllersManager>.Instance.setInterfaces(ControllersManager.UserInterface.MenuCredits);
	}

	public void showEnd()
	{
		container.SetActive(true);
		TweenParms tweenParms = new TweenParms();
		tweenParms.Prop("localPosition", new Vector3(0f, scrollTo, 0f));
		tweenParms.Ease(EaseType.Linear);
		tweenParms.OnUpdate(updatePos);
		tweenParms.OnComplete(endCredit);
		HOTween.To(container.transform, 120f, tweenParms);
	}

	private void updatePos()
	{
		// From y = 1050 upward, each update rounds the position up to whole units; for example,
		// 1050.4 becomes 1051.
		if (!(container.transform.localPosition.y < 1050f))
		{
			container.transform.localPosition = new Vector3(Mathf.Ceil(container.transform.localPosition.x), Mathf.Ceil(container.transform.localPosition.y), 0f);
		}
	}

	public void endCredit()
	{
		hide();
		// The music is stopped and started on GuildState's game object, not on this window.
		UnitySingletonPersistent<AudioManager>.Instance.stopStandAlone("music_credits", GuildState.GetInstance().gameObject);
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("music_title", GuildState.GetInstance().gameObject);
		GuildState.GetInstance().changeState(GuildState.State.MainMenu);
	}

	public void hide()
	{
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_window_close", base.gameObject);
		// Stops the credits scroll, so a manual close leaves no tween running on the container.
		HOTween.Kill(container.transform);
		TweenParms tweenParms = new TweenParms();
		tweenParms.Prop("localPosition", Vector3.zero - new Vector3(0f, Screen.height, 0f));
		tweenParms.Ease(EaseType.EaseInSine);
		tweenParms.Delay(0.05f);
		tweenParms.OnComplete(hideEnd);
		HOTween.To(base.transform, 0.21f, tweenParms);
	}

	public void hideEnd()
	{
		base.gameObject.SetActive(false);
		overlay.gameObject.SetActive(false);
	}
}

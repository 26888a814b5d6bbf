/*
 * Pages through the saved game stats three at a time, newest first, over a dimming overlay. Start
 * renders the window at low alpha, and hideGO restores full alpha and deactivates it 0.1 s later.
 * show redraws the current page before it activates and scales the window in. hide slides the
 * window off-screen, and hideEnd goes back to page 1 and deactivates it. nextPage and prevPage
 * change the page counter without bounds checks, so the prev/next enabled states set in
 * refreshPage are what keep it in range.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Holoville.HOTween;

public class UIWindowHallOfFame : Singleton<UIWindowHallOfFame>
{
	public UISprite overlay;
	public UIHallOfFameGame game1;
	public UIHallOfFameGame game2;
	public UIHallOfFameGame game3;

	public UIButton prev;
	public UIButton next;

	private int currentPage = 1;

	#region monobehaviour implementation
	public void Start()
	{
		reset();
		gameObject.GetComponent<UIWidget>().alpha = 0.1f;
		Invoke("hideGO", 0.1f);
	}

	public void hideGO()
	{
		gameObject.GetComponent<UIWidget>().alpha = 1.0f;
		overlay.gameObject.SetActive(false);
		this.gameObject.SetActive(false);
	}
	#endregion

	#region members implementation
	public void reset()
	{
		currentPage = 1;
	}

	public void refreshPage()
	{
		// Copies the list before reversing it, so the newest entry (the last in gameStats) shows
		// first and the list held by MetaGame is not reordered.
		List<GameStats> allGames = new List<GameStats>(MetaGame.GetInstance().gameStats);
		allGames.Reverse();
		// Page 2 covers indices 3 to 5. Any slot past the end of the list is given refresh(null).
		int first = (currentPage - 1) * 3;
		int last = first + 2;
		int j = 0;
		for (int i = first; i <= last; i++) {
			UIHallOfFameGame game = game1;
			if (j == 1)
				game = game2;
			else if (j == 2)
				game = game3;

			if (allGames.Count <= i)
				game.refresh(null);
			else
				game.refresh(allGames[i]);

			j++;
		}

		prev.isEnabled = false;
		next.isEnabled = false;
		if (currentPage > 1)
			prev.isEnabled = true;
		// Next is enabled only when an entry exists beyond this page. With 6 games, page 2 (last =
		// 5) disables it; with 7 games it stays enabled.
		if (allGames.Count > last + 1)
			next.isEnabled = true;

	}

	public void nextPage()
	{
		currentPage++;
		refreshPage();
	}

	public void prevPage()
	{
		currentPage--;
		refreshPage();
	}

	public void show()
	{
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_window_open", gameObject);

		this.refreshPage();
		this.gameObject.SetActive(true);
		this.transform.localPosition = Vector3.zero;
		this.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
		TweenParms parms = new TweenParms();
		parms.Prop("localScale", Vector3.one);
		parms.Ease(EaseType.EaseOutBack);
		HOTween.To(this.transform, 0.25f, parms);
		overlay.gameObject.SetActive(true);
		overlay.alpha = 0.75f;
		Singleton<ControllersManager>.Instance.setInterfaces(ControllersManager.UserInterface.MenuHallOfFame);
	}

	public void hide()
	{
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_window_close", gameObject);

		TweenParms parms = new TweenParms();
		parms.Prop("localPosition", Vector3.zero - new Vector3(0, Screen.height, 0));
		parms.Ease(EaseType.EaseInSine);
		parms.Delay(0.05f);
		parms.OnComplete(hideEnd);
		HOTween.To(this.transform, 0.21f, parms);
	}

	public void hideEnd()
	{
		reset();
		this.gameObject.SetActive(false);
		overlay.gameObject.SetActive(false);
	}
	#endregion
}

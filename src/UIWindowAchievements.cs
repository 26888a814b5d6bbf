/*
 * Paged achievements window. refreshPage rebuilds the page from prefabAchievement with 21 entries
 * in three columns of seven and enables the prev and next buttons. updateAchievement fills one
 * entry with its title, description and an icon that is coloured or grey depending on unlock
 * state. show opens on page 1 with a scale-in tween and the overlay; hide slides the window
 * off-screen and deactivates it together with the overlay.
 */
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using UnityEngine;

public class UIWindowAchievements : Singleton<UIWindowAchievements>
{
	public UISprite overlay;

	public GameObject prefabAchievement;

	public GameObject page;

	public UIButton prev;

	public UIButton next;

	/// <summary>
	/// Page numbers start at 1.
	/// </summary>
	private int currentPage = 1;

	public void Start()
	{
		// Builds the first page and leaves the window faint at alpha 0.1. hideGO runs 0.1 s later,
		// restores full alpha and deactivates the window.
		base.gameObject.SetActive(false);
		refreshPage();
		base.gameObject.GetComponent<UIWidget>().alpha = 0.1f;
		Invoke("hideGO", 0.1f);
	}

	public void hideGO()
	{
		base.gameObject.GetComponent<UIWidget>().alpha = 1f;
		overlay.gameObject.SetActive(false);
		base.gameObject.SetActive(false);
	}

	public void refresh()
	{
		int num = 0;
		// Pairs the n-th child with the n-th available key, so the page must not hold more
		// children than the list has entries.
		foreach (Transform item in page.transform)
		{
			string key = Singleton<AchievementLibrary>.Instance.engine.achievementsAvailable[num];
			GameObject go = item.gameObject;
			updateAchievement(go, key);
			num++;
		}
	}

	private void updateAchievement(GameObject go, string key)
	{
		UIAchievement component = go.GetComponent<UIAchievement>();
		component.title.text = AchievementLibrary.getTitle(key);
		component.description.text = AchievementLibrary.getDescription(key);
		if (ProfileSettings.GetInstance().isAchUnlocked(key))
		{
			component.icon.spriteName = AchievementLibrary.getIcon(key);
			component.icon.color = new Color(1f, 1f, 1f);
			// Unlocked titles are tinted yellow; a locked icon and title are both grey at 0.75.
			component.title.color = new Color(0.99607843f, 0.9137255f, 0.30588236f);
		}
		else
		{
			component.icon.spriteName = AchievementLibrary.getIconLock(key);
			component.icon.color = new Color(0.75f, 0.75f, 0.75f);
			component.title.color = new Color(0.75f, 0.75f, 0.75f);
		}
		// MakePixelPerfect resizes the icon to the native size of its new sprite.
		component.icon.MakePixelPerfect();
	}

	public void refreshPage()
	{
		List<string> achievementsAvailable = Singleton<AchievementLibrary>.Instance.engine.achievementsAvailable;
		// Page p covers indices (p - 1) * 21 through that value plus 20, so page 2 gives 21..41;
		// the loop stops early at the end of the list.
		int num = (currentPage - 1) * 21;
		int num2 = num + 20;
		int num3 = 0;
		// num3 is the column and num4 the row. Rows run from 2 down to -4, 72 units apart. After
		// seven entries, the row resets to 2 and the column moves 290 units right.
		int num4 = 2;
		foreach (Transform item in page.transform)
		{
			Object.Destroy(item.gameObject);
		}
		for (int i = num; i <= num2; i++)
		{
			if (achievementsAvailable.Count <= i)
			{
				break;
			}
			GameObject gameObject = Object.Instantiate(prefabAchievement) as GameObject;
			gameObject.transform.parent = page.transform;
			gameObject.transform.localScale = Vector3.one;
			gameObject.transform.localPosition = Vector3.zero + new Vector3(num3 * 290, num4 * 72, 0f);
			updateAchievement(gameObject, achievementsAvailable[i]);
			num4--;
			if (num4 == -5)
			{
				num4 = 2;
				num3++;
			}
		}
		prev.isEnabled = false;
		next.isEnabled = false;
		if (currentPage > 1)
		{
			prev.isEnabled = true;
		}
		// next is enabled only when an entry lies beyond this page. With 21 achievements, page 1
		// has num2 = 20 and 21 > 21 fails; with 22 achievements it passes.
		if (achievementsAvailable.Count > num2 + 1)
		{
			next.isEnabled = true;
		}
	}

	public void nextPage()
	{
		// There is no bounds check here; staying in range depends on refreshPage disabling next on
		// the last page and prev on page 1.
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
		refresh();
		currentPage = 1;
		refreshPage();
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_window_open", base.gameObject);
		base.gameObject.SetActive(true);
		// The position is reset because hide leaves the window one screen height below.
		base.transform.localPosition = Vector3.zero;
		base.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
		TweenParms tweenParms = new TweenParms();
		tweenParms.Prop("localScale", Vector3.one);
		tweenParms.Ease(EaseType.EaseOutBack);
		HOTween.To(base.transform, 0.25f, tweenParms);
		overlay.gameObject.SetActive(true);
		overlay.alpha = 0.75f;
		Singleton<ControllersManager>.Instance.setInterfaces(ControllersManager.UserInterface.MenuAchievement);
	}

	public void hide()
	{
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_window_close", base.gameObject);
		TweenParms tweenParms = new TweenParms();
		// Slides down one screen height after a 0.05 s delay; hideEnd then deactivates both the
		// window and the overlay.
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

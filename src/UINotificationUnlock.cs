/*
 * Queues unlock notices and shows them one at a time, each beside either a unit shield or an item
 * sprite. The static add overloads enqueue a notice, and Update calls show whenever nothing is
 * shown and the queue is not empty. show grows the panel open sideways. showEnd schedules
 * pickNextNotification after the notice's duration unless that is -1. pickNextNotification either
 * fades the background to the next message through showNext and showNextEnd, or collapses the
 * panel with hide, which clears isWorking so later notices can start.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;

public class UINotificationUnlock : UnitySingletonPersistent<UINotificationUnlock>
{
	/// <summary>
	/// True from show until hide or clean; Update opens a notice only while it is false.
	/// </summary>
	private bool isWorking;

	public UISprite background;
	public UILabel label;
	public UISprite shield;
	public UISprite item;

	public UINotificationSingle notificationCurrent;
	public List<UINotificationSingle> pendingList = new List<UINotificationSingle>();

	private void Start()
	{
		background.gameObject.SetActive(false);
		transform.localScale = Vector3.one;
	}

	private void Update()
	{
		if (!isWorking && pendingList.Count > 0)
		{
			show();
		}
	}

	public void setStateWorld(WorldMapState.State state)
	{
	}

	public void setStateGuild(GuildState.State state)
	{
	}

	public static void pickNext()
	{
		UnitySingletonPersistent<UINotificationUnlock>.Instance.pickNextNotification();
	}

	private void pickNextNotification()
	{
		notificationCurrent = null;

		if (pendingList.Count > 0)
		{
			showNext();
		}
		else
		{
			hide();
		}
	}

	/// <summary>
	/// Unit-type overload: the icon is the shield sprite UnitUtils returns for that type.
	/// </summary>
	public static void add(BattleConfig.UnitType type, string message, float duration)
	{
		UnitySingletonPersistent<UINotificationUnlock>.Instance.addNotification(type, message, duration);
	}

	/// <summary>
	/// Item overload: spriteName is the name of the item sprite shown in place of the shield.
	/// </summary>
	public static void add(string spriteName, string message, float duration)
	{
		UnitySingletonPersistent<UINotificationUnlock>.Instance.addNotification(spriteName, message, duration);
	}

	private void addNotification(BattleConfig.UnitType type, string message, float duration)
	{
		// The shield and the item sprite are set when the notice is queued, not when it is shown,
		// and exactly one of them is active.
		shield.gameObject.SetActive(true);
		item.gameObject.SetActive(false);
		shield.spriteName = UnitUtils.getSpriteShieldName(type);
		// Resizes the sprite to its native size, since shields differ in dimensions.
		shield.MakePixelPerfect();

		UINotificationSingle notification = new UINotificationSingle(message, duration);
		pendingList.Add(notification);
	}

	/// <summary>
	/// Mirrors the unit-type overload, but activates the item sprite instead of the shield.
	/// </summary>
	private void addNotification(string itemName, string message, float duration)
	{
		shield.gameObject.SetActive(false);
		item.gameObject.SetActive(true);
		item.spriteName = itemName;
		item.MakePixelPerfect();

		UINotificationSingle notification = new UINotificationSingle(message, duration);
		pendingList.Add(notification);
	}

	public void clean()
	{
		isWorking = false;

		pendingList.Clear();
		// With the queue emptied, this always takes the hide path.
		pickNextNotification();
	}

	private void show()
	{
		isWorking = true;

		// Dequeues from the front, so notices appear in the order they were added.
		notificationCurrent = pendingList[0];
		pendingList.RemoveAt(0);

		background.gameObject.SetActive(true);

		transform.localScale = new Vector3(0, 1, 1);
		label.text = notificationCurrent.message;

		// Cancels any collapse still running, so its hideEnd cannot deactivate the background just
		// shown.
		HOTween.Kill(transform);

		TweenParms parms = new TweenParms();
		parms.Prop("localScale", Vector3.one);
		parms.Ease(EaseType.EaseOutExpo);
		parms.OnComplete(showEnd);
		HOTween.To(transform, 0.5f, parms);
	}

	private void showNext()
	{
		isWorking = true;

		HOTween.Kill(transform);

		TweenParms parms = new TweenParms();
		// Fades the background out over 0.25 s; showNextEnd then swaps the text and fades it back
		// in, so the panel stays open between notices.
		parms.Prop("alpha", 0f);
		parms.OnComplete(showNextEnd);
		HOTween.To(background, 0.25f, parms);
	}

	private void showNextEnd()
	{
		notificationCurrent = pendingList[0];
		pendingList.RemoveAt(0);
		label.text = notificationCurrent.message;

		TweenParms parms = new TweenParms();
		parms.Prop("alpha", 1f);
		parms.OnComplete(showEnd);
		HOTween.To(background, 0.25f, parms);
	}

	private void showEnd()
	{
		// A duration of -1 keeps the notice up until pickNext or clean is called.
		if (notificationCurrent.duration != -1)
		{
			Invoke("pickNextNotification", notificationCurrent.duration);
		}
	}

	private void hide()
	{
		HOTween.Kill(transform);

		TweenParms parms = new TweenParms();
		parms.Prop("localScale", new Vector3(0, 1, 1));
		parms.Ease(EaseType.EaseOutExpo);
		parms.OnComplete(hideEnd);
		HOTween.To(transform, 0.25f, parms);

		// Cleared immediately, so a notice queued during the collapse starts without waiting for
		// hideEnd.
		isWorking = false;
	}

	private void hideEnd()
	{
		background.gameObject.SetActive(false);
	}
}

/*
 * Shows queued text notices one at a time. add only queues a notice, and Update calls show
 * whenever nothing is shown and the queue is not empty. show takes the first notice and grows the
 * panel open horizontally. showEnd schedules pickNextNotification after the notice's duration
 * unless that is -1. pickNextNotification either fades the background to the next message through
 * showNext and showNextEnd, or collapses the panel with hide. hide clears isWorking so that later
 * notices start again through Update.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;

public class UINotification : UnitySingletonPersistent<UINotification>
{
	/// <summary>
	/// Set while a notice is shown; cleared by hide and clean so that Update may open the next one.
	/// </summary>
	private bool isWorking;

	public UISprite background;
	public UILabel label;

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
		switch(state)
		{
			case GuildState.State.Begin:
				// Entering the guild drops all queued notices and collapses the current one.
				clean();
				hide();
				break;
		}
	}

	public static void pickNext()
	{
		UnitySingletonPersistent<UINotification>.Instance.pickNextNotification();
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
	/// The default of -1 keeps the notice up until pickNext or clean is called.
	/// </summary>
	public static void add(string message, float duration = -1f)
	{
		UnitySingletonPersistent<UINotification>.Instance.addNotification(message, duration);
	}

	private void addNotification(string message, float duration)
	{
		UINotificationSingle notification = new UINotificationSingle(message, duration);
		pendingList.Add(notification);
	}

	public void clean()
	{
		isWorking = false;

		pendingList.Clear();
		pickNextNotification();
	}

	private void show()
	{
		isWorking = true;

		notificationCurrent = pendingList[0];
		pendingList.RemoveAt(0);

		background.gameObject.SetActive(true);

		// An x scale of 0 makes the panel grow open sideways.
		transform.localScale = new Vector3(0, 1, 1);
		label.text = notificationCurrent.message;

		// Stops a collapse still running from hide, so its hideEnd cannot deactivate the
		// background just shown.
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
		// With -1 there is no automatic advance.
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

		// Cleared at once rather than in hideEnd, so a notice queued during the collapse starts
		// immediately; show then kills the collapse.
		isWorking = false;
	}

	private void hideEnd()
	{
		background.gameObject.SetActive(false);
	}
}

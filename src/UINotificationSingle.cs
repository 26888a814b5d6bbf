/*
 * Data pairing a notice's message with its display time in seconds, where the notification queues
 * treat -1 as "no automatic dismissal".
 */
using UnityEngine;

public class UINotificationSingle
{
	public string message;
	public float duration;

	public UINotificationSingle()
	{
	}

	public UINotificationSingle(string message_, float duration_)
	{
		message = message_;
		duration = duration_;
	}
}

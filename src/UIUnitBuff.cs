/*
 * Buff row that starts inactive; changeContent hides it for a null buff, or activates it and shows
 * the buff's name.
 */
using UnityEngine;

public class UIUnitBuff : MonoBehaviour
{
	public Buff buff;
	public UISprite icon;
	public UILabel buffName;

	private void Awake()
	{
		gameObject.SetActive(false);
	}

	public void changeContent(Buff newBuff)
	{
		if (newBuff == null)
		{
			gameObject.SetActive(false);
			return;
		}

		gameObject.SetActive(true);

		buff = newBuff;
		buffName.text = buff.buffName;
	}
}

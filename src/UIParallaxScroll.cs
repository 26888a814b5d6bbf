/*
 * Scrolls this layer opposite the menu's virtualPoint with x = 30 - virtualPoint.x * speed.x; for
 * example, 10 and 2 give 10.
 */
using UnityEngine;

public class UIParallaxScroll : MonoBehaviour
{
	public Vector3 speed = new Vector3(1f, 1f, 1f);

	protected void Update()
	{
		float num = Singleton<UIMenu>.Instance.windowMenu.virtualPoint.x;
		num = 30f + -1f * num * speed.x;
		base.transform.localPosition = new Vector3(num, 0f, 0f);
	}
}

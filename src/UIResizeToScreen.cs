/*
 * Each frame, the sprite is set to the screen width and keeps its aspect ratio; for example, a
 * 200×100 sprite on a 1280-pixel screen becomes 1280×640.
 */
using UnityEngine;

public class UIResizeToScreen : MonoBehaviour
{
	private UISprite sprite;

	public Camera uiCamera;

	public void Awake()
	{
		sprite = GetComponent<UISprite>();
	}

	public void Update()
	{
		float num = Screen.width;
		float num2 = (float)sprite.width / (float)sprite.height;
		float num3 = num / num2;
		sprite.width = (int)num;
		sprite.height = (int)num3;
	}
}

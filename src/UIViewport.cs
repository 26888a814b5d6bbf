/*
 * Keeps this camera's viewport matched to a screen region marked by two world-space transforms, as
 * seen through a source camera, which falls back to Camera.main.
 */
using UnityEngine;

[RequireComponent(typeof(Camera)), ExecuteInEditMode, AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;

	public Transform topLeft;

	public Transform bottomRight;

	public float fullSize = 1f;

	private Camera mCam;

	private void Start()
	{
		this.mCam = base.camera;
		if (this.sourceCamera == null)
		{
			this.sourceCamera = Camera.main;
		}
	}

	private void LateUpdate()
	{
		if (this.topLeft != null && this.bottomRight != null)
		{
			Vector3 vector = this.sourceCamera.WorldToScreenPoint(this.topLeft.position);
			Vector3 vector2 = this.sourceCamera.WorldToScreenPoint(this.bottomRight.position);
			// Worked example on a 1000x500 screen: topLeft at screen (100,400) and bottomRight at
			// (300,100) give a Rect of (0.1, 0.2, 0.2, 0.6). The orthographic size then becomes
			// fullSize * 0.6.
			Rect rect = new Rect(vector.x / (float)Screen.width, vector2.y / (float)Screen.height, (vector2.x - vector.x) / (float)Screen.width, (vector.y - vector2.y) / (float)Screen.height);
			float orthographicSize = this.fullSize * rect.height;
			// Values are assigned only when they change, which avoids rewriting the camera every
			// frame.
			if (rect != this.mCam.rect)
			{
				this.mCam.rect = rect;
			}
			if (this.mCam.orthographicSize != orthographicSize)
			{
				this.mCam.orthographicSize = orthographicSize;
			}
		}
	}
}

// Stand-in for 2D Toolkit (tk2d): tk2dCamera (zoom, settings, resolution override, screen extents) as plain state
using UnityEngine;

[System.Serializable]
public class tk2dCameraSettings
{
	public float orthographicPixelsPerMeter = 100f;
}

[System.Serializable]
public class tk2dCameraResolutionOverride
{
	public enum AutoScaleMode { None, FitHeight }

	public AutoScaleMode autoScaleMode = AutoScaleMode.None;
}

public class tk2dCamera : MonoBehaviour
{
	public Vector4 viewportRegion = new Vector4(0f, 0f, 100f, 100f);
	tk2dCameraSettings mSettings = new tk2dCameraSettings();
	tk2dCameraResolutionOverride mOverride = new tk2dCameraResolutionOverride();

	public tk2dCameraSettings CameraSettings { get { return mSettings; } }
	public tk2dCameraResolutionOverride CurrentResolutionOverride { get { return mOverride; } }
	public float ZoomFactor { get; set; } = 1f;

	/// <summary>The visible area in world units around the camera position: the screen at the pixels per meter, divided by the zoom.</summary>
	public Rect ScreenExtents
	{
		get
		{
			float unit = mSettings.orthographicPixelsPerMeter * (ZoomFactor > 0f ? ZoomFactor : 1f);
			float w = Screen.width / unit, h = Screen.height / unit;
			return new Rect(-0.5f * w, -0.5f * h, w, h);
		}
	}

	/// <summary>Extents are computed when read; nothing to refresh.</summary>
	public void UpdateCameraMatrix() { }
}

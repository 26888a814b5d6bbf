// Stand-in for NGUI: widgets (UIRect, UIWidget, UILabel, UISprite, UIPanel, UIRoot, UIAtlas) that keep their state; no rendering
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	/// <summary>An anchor side; only its pixel offset is kept (no layout here).</summary>
	[System.Serializable]
	public class AnchorPoint
	{
		public int absolute;
	}

	public AnchorPoint topAnchor = new AnchorPoint();

	public abstract float alpha { get; set; }

	/// <summary>Corners in local space: bottom-left, top-left, top-right, bottom-right.</summary>
	public virtual Vector3[] localCorners
	{
		get { return Corners(-0.5f * Screen.width, -0.5f * Screen.height, 0.5f * Screen.width, 0.5f * Screen.height); }
	}

	/// <summary>Anchors are laid out by NGUI's renderer; nothing to place here.</summary>
	public void UpdateAnchors() { }

	internal static Vector3[] Corners(float x0, float y0, float x1, float y1)
	{
		return new Vector3[] { new Vector3(x0, y0, 0f), new Vector3(x0, y1, 0f), new Vector3(x1, y1, 0f), new Vector3(x1, y0, 0f) };
	}
}

public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Center = 4, BottomLeft = 6, Bottom, BottomRight }

	Color mColor = Color.white;
	public Color color { get { return mColor; } set { mColor = value; } }
	public override float alpha { get { return mColor.a; } set { mColor.a = value; } }
	public int depth { get; set; }
	public int width { get; set; } = 100;
	public int height { get; set; } = 100;
	public Pivot pivot { get; set; } = Pivot.Center;

	public override Vector3[] localCorners
	{
		get
		{
			int p = (int)pivot;
			float px = (p % 3) * 0.5f, py = 1f - (p / 3) * 0.5f;
			float x0 = -px * width, y0 = -py * height;
			return Corners(x0, y0, x0 + width, y0 + height);
		}
	}

	/// <summary>Art has no pixel size here, so the widget keeps its size; the scale goes back to one as NGUI does.</summary>
	public virtual void MakePixelPerfect()
	{
		transform.localScale = Vector3.one;
	}
}

public class UILabel : UIWidget
{
	string mText = "";
	public string text { get { return mText; } set { mText = value ?? ""; } }
	public Color effectColor { get; set; } = Color.black;
}

public abstract class UIBasicSprite : UIWidget
{
	float mFill = 1f;
	public float fillAmount { get { return mFill; } set { mFill = Mathf.Clamp01(value); } }
}

public class UISprite : UIBasicSprite
{
	public string spriteName { get; set; }
}

public class UIPanel : UIRect
{
	float mAlpha = 1f;
	public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
}

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 720;
	public int minimumHeight = 320;
}

public class UIAtlas : MonoBehaviour
{
	public UIAtlas replacement { get; set; }
}

public class UIWidgetContainer : MonoBehaviour
{
}

using UnityEngine;

/// <summary>
/// A block is a resizable section of the event window that collapses to a thin strip while it is
/// empty.
/// </summary>
public class UIEventBlock : MonoBehaviour
{
    public int containerHeight;

    public void Start()
    {
        // The height is captured once at Start, so showWidget restores this height rather than any
        // height set later.
        containerHeight = GetComponent<UIWidget>().height;
    }

	// This class offers genericity about events
	// An event has blocks like rewards, effects and choices
    // Each widget can use these functions to appear and disappear smoothly
	public virtual void hideWidget()
	{
        GetComponent<UIWidget>().UpdateAnchors();
        // The block is collapsed to 2 rather than 0, so the widget keeps a nonzero size.
        GetComponent<UIWidget>().height = 2;
        GetComponent<UIWidget>().alpha = 0f;
	}

    public virtual void showWidget()
    {
		GetComponent<UIWidget>().UpdateAnchors();
        GetComponent<UIWidget>().height = containerHeight;
        GetComponent<UIWidget>().alpha = 1f;
    }
}

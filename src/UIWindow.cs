/*
 * Base behaviour for the world map pop-up windows. open and close go through the UIWindowManager
 * singleton, which decides the layout and then calls show or hide here. The tween ends, showEnd
 * and hideEnd, clear UIBottomBar.blockClick, and hideEnd also runs the callback that close stored.
 * Each window sits at one of three horizontal anchors.
 */
using System;
using UnityEngine;
using Holoville.HOTween;

public class UIWindow : MonoBehaviour
{
    public enum WORLDUI_ANCHOR
    {
        LEFT,
        CENTER,
        RIGHT
    } ;

    public UIWindowManager.WORLDUI_WINDOWS window;
    public System.Action hideCallback;

    /// <summary>
    /// Distance of the side anchors: LEFT is x = -180, CENTER x = 0, RIGHT x = 180.
    /// </summary>
    static float offset = 180;

    public virtual void Start()
    {
		this.transform.localPosition = new Vector3(0, 0, 0);
        this.gameObject.SetActive(false);
    }

    public virtual void refresh()
    {

    }

    public virtual void open()
    {
        // Clears a callback left by an earlier close so that a later hide does not run it.
        this.hideCallback = null;
        UIWindowManager.Instance.open(this.window);
    }

    public virtual void show()
    {
        this.show(WORLDUI_ANCHOR.CENTER);
    }

    public virtual void show(WORLDUI_ANCHOR anchor)
    {
        this.show(anchor, 0);
    }

    public virtual void show(WORLDUI_ANCHOR anchor, float delay)
    {
        this.gameObject.SetActive(true);

        Vector3 newPos = Vector3.zero;
        if (anchor == WORLDUI_ANCHOR.LEFT)
        {
            newPos = new Vector3(-1 * UIWindow.offset, 0, 0);
        }
        if (anchor == WORLDUI_ANCHOR.CENTER)
        {
            newPos = new Vector3(0, 0, 0);
        }
        if (anchor == WORLDUI_ANCHOR.RIGHT)
        {
            newPos = new Vector3(UIWindow.offset, 0, 0);
        }
		this.transform.localPosition = newPos;

        // open
        bool tween = true;
         // Touch devices skip the scale-in: the window is full size at once, and refresh and
         // showEnd run straight away.
         if (DeviceUtils.isTouch())
        {
            this.transform.localScale = Vector3.one;
            tween = false;
        }
        else
        {
            this.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        }

        if (!tween)
        {
            this.transform.GetChild(0).gameObject.SetActive(true);

            this.refresh();
            this.showEnd();
        }
        else
        {
            TweenParms parms = new TweenParms();
            parms.Prop("localScale", Vector3.one);
            // With a delay, the first child stays hidden until the tween starts, so the half-size
            // window is not seen while it waits.
            if (delay > 0)
            {
                this.transform.GetChild(0).gameObject.SetActive(false);
                parms.Delay(delay);
                parms.OnStart(delegate()
                {
                    this.transform.GetChild(0).gameObject.SetActive(true);
                });
            }
            parms.Ease(EaseType.EaseOutBack);
            parms.OnComplete(this.showEnd);
            HOTween.To(this.transform, 0.25f, parms);

            // refresh runs while the scale tween is still playing, not after it.
            this.refresh();
        }
        this.transform.eulerAngles = Vector3.zero;
    }

    protected virtual void showEnd()
    {
        UIBottomBar.blockClick = false;
    }

    public virtual void close(System.Action hideCallback_)
    {
        this.hideCallback = hideCallback_;
        UIWindowManager.Instance.hide(this.window);
    }

    public virtual void hideImmediate()
    {
        // No tween here. hideEnd runs at once, restoring alpha, deactivating the window and firing
        // the callback.
        var widget = this.transform.GetComponent<UIWidget>();
        widget.alpha = 0;
        this.hideEnd();
    }

    public virtual void hide()
    {
        var widget = this.transform.GetComponent<UIWidget>();
        // On touch the fade is instant and the window is already shifted by (50, 50), so the tween
        // below moves it a further (50, 50) from there.
        if (DeviceUtils.isTouch())
        {
            widget.alpha = 0;
            this.transform.localPosition = this.transform.localPosition - new Vector3(50, 50, 0);
        }

        TweenParms parms = new TweenParms();
        parms.Prop("alpha", 0);
        HOTween.To(widget, 0.2f, parms);

        parms = new TweenParms();
        // The window tilts 3 degrees while sliding down-left; hideEnd rotates it back by -3.
        parms.Prop("rotation", new Vector3(0, 0, 3));
        parms.Prop("localPosition", this.transform.localPosition - new Vector3(50, 50, 0));
        parms.Ease(EaseType.EaseOutSine);
        parms.OnComplete(this.hideEnd);
        HOTween.To(this.transform, 0.2f, parms);
    }

    protected virtual void hideEnd()
    {
        // Undoes the tilt, moves the window to the origin and restores alpha, so the next show
        // starts from an upright, visible window.
        this.transform.Rotate(0, 0, -3);
        this.transform.position = Vector3.zero;
        var widget = this.transform.GetComponent<UIWidget>();
        widget.alpha = 1;

        this.gameObject.SetActive(false);

        UIBottomBar.blockClick = false;

        // Runs last, after the object is inactive and bottom bar clicks are unblocked.
        if (this.hideCallback != null)
            this.hideCallback();
    }

    /// <summary>
    /// Uses the same anchor offsets as show but tweens over 0.2 s; hide in the manager uses it to
    /// slide the remaining window to center.
    /// </summary>
    public void moveToAnchor(WORLDUI_ANCHOR anchor)
    {
        Vector3 newPos = Vector3.zero;
        if (anchor == WORLDUI_ANCHOR.LEFT)
        {
            newPos = new Vector3(-1 * UIWindow.offset, 0, 0);
        }
        if (anchor == WORLDUI_ANCHOR.CENTER)
        {
            newPos = new Vector3(0, 0, 0);
        }
        if (anchor == WORLDUI_ANCHOR.RIGHT)
        {
            newPos = new Vector3(UIWindow.offset, 0, 0);
        }

        TweenParms parms = new TweenParms();
        parms.Prop("localPosition", newPos);
        HOTween.To(this.transform, 0.2f, parms);
    }

    /// <summary>
    /// Same anchor offsets, applied at once with no tween.
    /// </summary>
    public void setPostion(WORLDUI_ANCHOR anchor)
    {
        Vector3 newPos = Vector3.zero;

        if (anchor == WORLDUI_ANCHOR.LEFT)
        {
            newPos = new Vector3(-1 * UIWindow.offset, 0, 0);
        }
        if (anchor == WORLDUI_ANCHOR.CENTER)
        {
            newPos = new Vector3(0, 0, 0);
        }
        if (anchor == WORLDUI_ANCHOR.RIGHT)
        {
            newPos = new Vector3(UIWindow.offset, 0, 0);
        }

        this.transform.localPosition = newPos;
    }
}

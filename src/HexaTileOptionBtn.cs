/*
 * Acts as one button of the tile option menu: setType picks its icon, pointer and touch events
 * keep the shared menu's isHover flag current, and a mouse release hides the menu, passing this
 * button's callback when one is set. Input is ignored while the NGUI UICamera reports a hovered UI
 * object.
 */
using System;
using UnityEngine;
public class HexaTileOptionBtn : MonoBehaviour
{
    public enum TYPE
    {
        Validate,
        Attack,
        Move,
        WakeUp,
        Cancel,
        TopRight,
        TopLeft,
        BottomRight,
        BottomLeft
    }

    public HexaTileOptionBtn.TYPE currentType;
    public GameObject icon;
    public System.Action callback;
    /// <summary>
    /// Set on release so the exit that follows hiding the menu leaves isHover set; reset clears it
    /// for reuse.
    /// </summary>
    private bool isPress = false;

    public void reset()
    {
        isPress = false;
    }

    public void setType(HexaTileOptionBtn.TYPE type)
    {
        this.currentType = type;

        tk2dSprite spr = icon.GetComponent<tk2dSprite>();

        switch (type)
        {
            // Validate and Attack share the same icon.
            case HexaTileOptionBtn.TYPE.Validate:
                spr.SetSprite("action_attack");
                break;
            case HexaTileOptionBtn.TYPE.Attack:
                spr.SetSprite("action_attack");
                break;
            case HexaTileOptionBtn.TYPE.Move:
                spr.SetSprite("action_direction");
                break;
            case HexaTileOptionBtn.TYPE.WakeUp:
                spr.SetSprite("action_wakeup");
                break;
            case HexaTileOptionBtn.TYPE.Cancel:
                spr.SetSprite("action_cancel");
                break;
            case HexaTileOptionBtn.TYPE.TopRight:
                spr.SetSprite("action_top_right");
                break;
            case HexaTileOptionBtn.TYPE.TopLeft:
                spr.SetSprite("action_top_left");
                break;
            case HexaTileOptionBtn.TYPE.BottomRight:
                spr.SetSprite("action_bottom_right");
                break;
            case HexaTileOptionBtn.TYPE.BottomLeft:
                spr.SetSprite("action_bottom_left");
                break;
        }
    }

    void OnMouseEnter()
    {
        if (UICamera.hoveredObject)
        {
            return;
        }
        Singleton<Library>.Instance.prefabTileOptions.isHover = true;
    }

    void OnMouseExit()
    {
        if (!isPress)
        {
            Singleton<Library>.Instance.prefabTileOptions.isHover = false;
        }
    }

    void Update()
    {
        if (UICamera.hoveredObject)
        {
            return;
        }
        // Touches raise no enter or exit events, so any touch start marks the menu hovered and any
        // touch end clears it.
        for (int i = 0; i < Input.touchCount; ++i)
        {
            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {
                Singleton<Library>.Instance.prefabTileOptions.isHover = true;
            }
            if (Input.GetTouch(i).phase == TouchPhase.Ended)
            {
                Singleton<Library>.Instance.prefabTileOptions.isHover = false;
            }
        }

    }

    /// <summary>
    /// hideOptions receives the callback, so running it is left to the menu.
    /// </summary>
    void OnMouseUp()
    {
        if (UICamera.hoveredObject)
        {
            return;
        }
        isPress = true;
        if (callback != null)
        {
            Singleton<Library>.Instance.prefabTileOptions.hideOptions(callback);
        }
        else
        {
            Singleton<Library>.Instance.prefabTileOptions.hideOptions();
        }
    }

}

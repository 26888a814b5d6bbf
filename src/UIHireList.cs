/*
 * One of the five scrolling entries in the hire window. refresh binds it to a position in the hire
 * window's unitTypes through the UIGame singleton: past the end it hides; otherwise it sets its
 * banner and highlight sprites. A click asks the hire window to select its index, which then
 * highlights it.
 */
using UnityEngine;

public class UIHireList : Button
{
    public UISprite selected;
    /// <summary>
    /// Position in the hire window's unitTypes, reset on every refresh.
    /// </summary>
    public int index = 0;

    public override void Start()
    {
        base.Start();
        unselect();
    }

    protected override void hoverSound()
    {
    }

    protected override void clickSound()
    {
        UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_select_character", gameObject);
    }

    public void refresh(int index_)
    {
        this.index = index_;

        // An index at or past the list end, such as 5 with 5 types, hides the entry.
        if (index >= UnitySingletonPersistent<UIGame>.Instance.hireWindow.unitTypes.Count)
        {
            gameObject.SetActive(false);
            return;
        }
        var type = UnitySingletonPersistent<UIGame>.Instance.hireWindow.unitTypes[index];
        gameObject.SetActive(true);
		
        setSprite(UnitUtils.getSpritePortraitName(type, "banner_", string.Empty));
        // Resets the button to Normal so a previous hover or press state is not kept.
        btn.SetState(UIButtonColor.State.Normal, true);
        selected.spriteName = UnitUtils.getHoverBanner(type);
        selected.MakePixelPerfect();

        // A rebound entry starts unhighlighted; selectUnit highlights it again if needed.
        unselect();
    }

    /// <summary>
    /// All four states use one sprite, so the banner does not change on hover or press.
    /// </summary>
    void setSprite(string sprite)
    {
        btn.normalSprite = sprite;
        btn.hoverSprite = sprite;
        btn.pressedSprite = sprite;
        btn.disabledSprite = sprite;
    }

    void setColor(Color color)
    {
        btn.defaultColor = color;
        btn.hover = color;
        btn.pressed = color;
        btn.disabledColor = color;
    }

    public void select()
    {
        selected.gameObject.SetActive(true);
    }

    public void unselect()
    {
        selected.gameObject.SetActive(false);
    }

    /// <summary>
    /// Any selection change, true or false, is routed into OnClick.
    /// </summary>
    public override void OnSelect(bool select)
    {
        base.OnSelect(select);
        OnClick();
    }

    protected override void OnPress(bool isDown)
    {
        if (!isEnabled)
            return;

        // Releasing a press clears a visible highlight.
        if (!isDown)
        {
            if (selected.gameObject.activeSelf)
            {
                unselect();
            }
        }
    }

    public override void OnClicked()
    {
        base.OnClicked();
        if (!isEnabled)
            return;

        UnitySingletonPersistent<UIGame>.Instance.hireWindow.selectUnit(index);
    }
}

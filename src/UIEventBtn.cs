/*
 * Drives one choice button in the event window, from its look to what happens when it is picked.
 * UIEvent.refresh assigns a UIEventConfigChoice and calls updateButton, which sets the sprite, the
 * required item or unit icon, and the enabled state. A click goes through OnClicked and then two
 * Update frames: the first disables the button, and the second marks the event window as clicked.
 * It then runs the choice either at once or after a half-second fill animation. execute runs the
 * choice's EventAction, or its callback when it has no action.
 */
using System;
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class UIEventBtn : Button
{
    /// <summary>
    /// Dark brown text colour, paired with white as the effect colour; updateTextColor swaps the
    /// two.
    /// </summary>
    private static readonly Color colorDark = new Color(64f / 255f, 36f / 255f, 10f / 255f, 1f);

    public UIEventConfigChoice choice;

    public UILabel label;
    public UISprite bg;
    /// <summary>
    /// When true, the label keeps white text on the dark effect colour even without hover. It is
    /// set for battle, gameplay, unit and item choices, and while the fill runs.
    /// </summary>
    public bool isFilling;
    /// <summary>
    /// click and delayClick form a two-frame handoff from OnClicked to Update.
    /// </summary>
    public bool click;
    public bool delayClick;
    public UISprite fillAction;
    public UIItem itemRequired;
    public GameObject unitContainer;
    public UISprite portrait;

    /// <summary>
    /// The button reads as disabled when the component is off, when UIBottomBar.blockClick is set,
    /// or when there is no enabled collider.
    /// </summary>
    public override bool isEnabled
    {
        get
        {
            if (!enabled)
            {
                return false;
            }
            if (UIBottomBar.blockClick)
            {
                return false;
            }
            Collider col = collider;
            return col && col.enabled;
        }
        // Setting the value switches the collider, the underlying button state and the text colour
        // together.
        set
        {
            Collider col = collider;
            if (col != null)
            {
                col.enabled = value;
            }
            btn.isEnabled = value;
            if (!value)
            {
                btn.SetState(UIButtonColor.State.Disabled, true);
            }
            else
            {
                btn.SetState(UIButtonColor.State.Normal, true);
            }
            updateTextColor(false);
        }
    }

    public void updateButton()
    {
        if (choice.action != null)
        {
            choice.action.display();
        }

        // Any icon left from the previous choice is destroyed before a new one is built, since
        // buttons are reused across refreshes.
        if (itemRequired != null)
        {
            Destroy(itemRequired.gameObject);
        }

        if (choice.itemRequired != null && choice.itemRequired.id != ItemLibrary.ITEM.EMPTY)
        {
            // This is how tavern and blacksmith choices that UIEvent keeps listed become
            // unclickable.
            if (!choice.canUse())
            {
                choice.isEnabled = false;
            }

            Item item = choice.itemRequired;
            // The icon is built from the event window's prefab and placed 215 units left of the
            // button's centre.
            GameObject go = Instantiate(UnitySingletonPersistent<UIGame>.Instance.eventWindow.prefabItemRequired) as GameObject;
            go.transform.parent = transform;
            go.transform.localPosition = new Vector3(-215, 0, 0);
            go.transform.localScale = Vector3.one;

            UIItem uiItem = go.GetComponent<UIItem>();
            uiItem.item = item;
            uiItem.refresh();
            itemRequired = uiItem;

            ItemLibrary.ITEM id = choice.itemRequired.id;
            // For these six unique items, the quantity label is hidden.
            if (id == ItemLibrary.ITEM.UNIQUE_BOOKOFBLUFF || id == ItemLibrary.ITEM.UNIQUE_BOOKOFSELLER || id == ItemLibrary.ITEM.UNIQUE_PENDULUM
                || id == ItemLibrary.ITEM.UNIQUE_SHOVEL || id == ItemLibrary.ITEM.UNIQUE_LANTERN || id == ItemLibrary.ITEM.UNIQUE_FISHING_ROD)
            {
                itemRequired.qty.gameObject.SetActive(false);
            }
        }

        fillAction.fillAmount = 0f;

        // The first matching flag wins, so a battle choice gets the red sprite even if it also
        // requires an item.
        if (choice.isBattle)
        {
            isFilling = true;
            btn.normalSprite = "answer_button_red";
        }
        else if (choice.isGameplay)
        {
            isFilling = true;
            btn.normalSprite = "answer_button_selected";
        }
        else if (choice.isRequireUnit)
        {
            isFilling = true;
            btn.normalSprite = "answer_button_selected";
        }
        else if (choice.itemRequired != null)
        {
            isFilling = true;
            btn.normalSprite = "answer_button_selected";
        }
        else
        {
            isFilling = false;
            btn.normalSprite = "answer_button";
        }

        unitContainer.SetActive(false);
        // A required unit is shown by its quest sprite at half size.
        if (choice.isRequireUnit)
        {
            unitContainer.SetActive(true);
            portrait.spriteName = UnitUtils.getSpriteQuestName(choice.unitRequired);
            portrait.MakePixelPerfect();
            portrait.transform.localScale = Vector3.one * 0.5f;
        }

        isEnabled = choice.isEnabled;

        // With a controller, a button that is already the selected object is highlighted at once,
        // matching what OnSelect does on a new selection.
        if (ControllersManager.hasController && isEnabled && UICamera.selectedObject == gameObject)
        {
            highlight();
        }
    }

    public override void OnSelect(bool select)
    {
        base.OnSelect(select);

        if (ControllersManager.hasController && select && UICamera.selectedObject == gameObject)
        {
            highlight();
        }
    }

    private void highlight()
    {
        btn.SetState(UIButtonColor.State.Hover, true);
        label.color = Color.white;
        label.effectColor = colorDark;
    }

    protected void updateTextColor(bool isOver)
    {
        if (isFilling || isOver)
        {
            label.color = Color.white;
            label.effectColor = colorDark;
        }
        else
        {
            label.color = colorDark;
            label.effectColor = Color.white;
        }
    }

    protected override void hoverSound()
    {
        UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_menu_hover_dialogue", gameObject);
    }

    protected override void clickSound()
    {
        // Search actions play their own sound instead of the base click sound.
        if (choice.action is EventActionSearch)
        {
            UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_search", gameObject);
            return;
        }

        base.clickSound();
    }

    protected override void OnHover(bool isOver)
    {
        hoverSound(isOver);
        updateTextColor(isOver);
    }

    protected override void OnPress(bool isDown)
    {
        base.OnPress(isDown);

        if (!isEnabled)
        {
            return;
        }

        if (!isDown)
        {
            updateTextColor(false);
        }
    }

    public override void OnClicked()
    {
        if (!isEnabled)
        {
            return;
        }

        // Once the window has recorded a click, later clicks on any of its buttons are ignored
        // until the next refresh.
        if (UnitySingletonPersistent<UIGame>.Instance.eventWindow.hasClicked())
        {
            return;
        }

        clickSound();
        click = true;
    }

    public override void Update()
    {
        // On the first frame after a click, the button is disabled so it cannot fire again, and
        // the action is deferred by one more frame.
        if (click)
        {
            isEnabled = false;
            click = false;
            delayClick = true;
        }
        else if (delayClick)
        {
            delayClick = false;

            UIEvent eventWindow = UnitySingletonPersistent<UIGame>.Instance.eventWindow;
            eventWindow.clicked = true;
            eventWindow.skipEffect();

            // An elapseMinutes of 0 or -1 runs the choice at once. Any other value first fills the
            // button over 0.5 s, and positive values also advance world time. So 30 fills for 0.5
            // s while WorldMapState.wait(30, 0.5, ...) runs, and -2 fills without waiting.
            if (choice.elapseMinutes == 0 || choice.elapseMinutes == -1)
            {
                execute();
            }
            else
            {
                float duration = 0.5f;
                isFilling = true;
                // Hover and normal look the same during the fill; the completion callback then
                // sets the hover sprite to the pressed sprite and executes.
                btn.hoverSprite = btn.normalSprite;
                btn.SetState(UIButtonColor.State.Normal, true);
                OnHover(true);
                fillAction.fillAmount = 0f;

                TweenParms parms = new TweenParms().Prop("fillAmount", 1).Ease(EaseType.Linear).OnComplete(() =>
                {
                    isFilling = false;
                    btn.hoverSprite = btn.pressedSprite;
                    execute();
                });
                HOTween.To(fillAction, duration, parms);

                if (choice.elapseMinutes > 0)
                {
                    WorldMapState.GetInstance().wait(choice.elapseMinutes, duration, () => { });
                }
            }
        }
    }

    /// <summary>
    /// clean re-anchors the event window before the choice runs.
    /// </summary>
    private void execute()
    {
        UnitySingletonPersistent<UIGame>.Instance.eventWindow.clean();

        // An EventAction takes precedence over callbackBtn, and a choice with neither does nothing
        // here. The callback's debug line is written only when it has both a target and a method.
        if (choice.action != null)
        {
            GameConfig.DebugLogEvent("Action : " + choice.action.GetType().ToString() + " triggered.");
            choice.action.execute();
        }
        else if (choice.callbackBtn != null)
        {
            if (choice.callbackBtn.Target != null && choice.callbackBtn.Method != null)
            {
                GameConfig.DebugLogEvent("Action : " + choice.callbackBtn.Target.GetType().ToString() + " - " + choice.callbackBtn.Method.Name + " triggered.");
            }
            choice.callbackBtn();
        }
    }
}

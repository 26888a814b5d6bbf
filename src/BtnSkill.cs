/*
 * A skill button on the battle bar that shows one Skill's icon, remaining cooldown and damage
 * preview, and decides whether a click may select that skill. changeSkill binds a skill and sets
 * its sprites. updateBtn is called on each refresh to recompute canLaunchSkill from turn control
 * and battle state, then picks a display State through changeState. canLaunchSkill also drives the
 * base button's isEnabled, and the hover, press and click handlers read it together with
 * currentState. Clicks go to the SkillManager to select or unselect the skill, or, for passives,
 * show its description. On desktop a description popup is built in initPopup and toggled through
 * popupShow and popupHide.
 */
using UnityEngine;

public class BtnSkill : ButtonBump
{
    public enum State
    {
        None = 0,
        Usable = 1,
        NotUsable = 2,
        Couldown = 3,
        Passive = 4
    }

    /// <summary>
    /// Set only through changeState; OnHover, OnPress and OnClicked branch on it.
    /// </summary>
    public State currentState;

    public UISprite bgCouldown;

    public UILabel couldown;

    public GameObject containerFight;

    public UISprite iconFight;

    public UILabel textDamage;

    public Skill skill;

    /// <summary>
    /// Set when this button's skill is the SkillManager's active skill or is passive; cleared by
    /// deactivateBtn and reset.
    /// </summary>
    public bool isActive;

    private bool _canLaunchSkill;

    /// <summary>
    /// Created by initPopup only on desktop or for a passive skill; changeSkill, popupShow and
    /// popupHide use it only on desktop.
    /// </summary>
    public UIItemDescription windowDescription;

    /// <summary>
    /// Setting this also sets the base button's isEnabled, so whether the button is enabled always
    /// matches whether the skill can be launched.
    /// </summary>
    public bool canLaunchSkill
    {
        get
        {
            return _canLaunchSkill;
        }
        set
        {
            _canLaunchSkill = value;
            base.isEnabled = value;
        }
    }

    public override void Awake()
    {
        base.Awake();
        skill = null;
        base.isEnabled = true;
        isActive = false;
        isPress = false;
        timePress = 0f;
        // skill was just set to null, so here only the desktop check can make initPopup create the
        // popup.
        initPopup();
    }

    public virtual void initPopup()
    {
        if (DeviceUtils.isDesktop() || (skill != null && skill.isPassive))
        {
            GameObject gameObject = Object.Instantiate(Singleton<AssetUIStore>.Instance.prefabItemDescription) as GameObject;
            gameObject.transform.parent = base.transform;
            // Starts at zero scale, so it stays invisible until shown.
            gameObject.transform.localScale = Vector3.zero;
            gameObject.transform.localPosition = new Vector3(7f, 16f, 0f);
            windowDescription = gameObject.GetComponent<UIItemDescription>();
        }
    }

    public void reset()
    {
        skill = null;
        isPress = false;
        timePress = 0f;
        hide();
        isActive = false;
    }

    public void initUI()
    {
        changeState(State.None);
    }

    public void changeSkill(Skill newSkill)
    {
        // Null and the already bound skill are ignored, so refreshing with the same skill does not
        // rebuild sprites or refresh the popup.
        if (newSkill == null)
        {
            return;
        }
        if (newSkill == skill)
        {
            return;
        }
        skill = newSkill;
        updateCouldown();
        btn.normalSprite = skill.getIcon();
        btn.hoverSprite = skill.getIconSelected();
        btn.pressedSprite = skill.getIconSelected();
        btn.disabledSprite = skill.getIconLock();
        updateDamage();
        // With the yellow skill sprite, every button state is forced to the normal sprite, so
        // hover, press and disabled look the same.
        if (btn.normalSprite == "btn_skill_yellow")
        {
            btn.hoverSprite = (btn.pressedSprite = (btn.disabledSprite = btn.normalSprite));
        }
        if (DeviceUtils.isDesktop())
        {
            windowDescription.refresh(skill);
        }
    }

    /// <summary>
    /// Shows a preview only for active attack skills. Life damage comes first, as one value or a
    /// min-max range (min 3 and max 5 give "3-5"); failing that, armor damage; failing both, the
    /// preview is hidden.
    /// </summary>
    public void updateDamage()
    {
        if (skill == null)
        {
            return;
        }
        if (skill is SkillAttack && !skill.isPassive)
        {
            StringDamage stringDamage = ((SkillAttack)skill).calculDamageIcon();
            if (stringDamage.life > 0)
            {
                containerFight.gameObject.SetActive(true);
                iconFight.spriteName = "lifeBreak";
                if (stringDamage.minDamage == stringDamage.maxDamage)
                {
                    textDamage.text = stringDamage.minDamage.ToString();
                }
                else
                {
                    textDamage.text = stringDamage.minDamage + "-" + stringDamage.maxDamage;
                }
            }
            else if (stringDamage.armor > 0)
            {
                containerFight.gameObject.SetActive(true);
                iconFight.spriteName = "armorBreak";
                textDamage.text = stringDamage.armor.ToString();
            }
            else
            {
                containerFight.gameObject.SetActive(false);
            }
            // For the dark druid nova the life icon and min damage are always shown, overriding
            // whichever branch above ran.
            if (skill is SkillDarkDruidNova)
            {
                containerFight.gameObject.SetActive(true);
                iconFight.spriteName = "lifeBreak";
                textDamage.text = stringDamage.minDamage.ToString();
            }
        }
        else
        {
            containerFight.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the cooldown badge with the remaining turns when the count is nonzero. skill is read
    /// without a null check, so a skill must be bound.
    /// </summary>
    public void updateCouldown()
    {
        if (skill.nbTurnCurrentCouldown != 0)
        {
            showCouldown();
            couldown.text = skill.nbTurnCurrentCouldown.ToString();
        }
        else
        {
            hideCouldown();
        }
    }

    public void updateBtn()
    {
        // Without turn control the button is disabled and nothing else is refreshed.
        if (!Singleton<TurnManager>.Instance.hasControl())
        {
            canLaunchSkill = false;
            return;
        }
        canLaunchSkill = true;
        updateDamage();
        // Only a focused unit, a selected skill or the direction choice allow launching; any other
        // battle state disables the button before the skill's own checks run.
        if (Singleton<BattleState>.Instance.unitIsFocus() || Singleton<BattleState>.Instance.currentState == BattleState.State.UnitSkillSelected || Singleton<BattleState>.Instance.currentState == BattleState.State.ChooseDirection)
        {
            canLaunchSkill = true;
        }
        else
        {
            canLaunchSkill = false;
        }
        if (skill == null)
        {
            return;
        }
        // Passive skills keep canLaunchSkill from the battle-state check, so they can still be
        // clicked to show a description; they skip checkUse.
        if (skill.isPassive)
        {
            changeState(State.Passive);
            return;
        }
        if (Singleton<SkillManager>.Instance.activeSkill == skill)
        {
            activeBtn();
        }
        else
        {
            deactivateBtn();
        }
        // checkUse has the final say. When it fails, the button shows Couldown if turns remain and
        // NotUsable otherwise, and cannot be launched.
        if (canLaunchSkill && skill.checkUse())
        {
            changeState(State.Usable);
            canLaunchSkill = true;
        }
        else
        {
            if (skill.nbTurnCurrentCouldown > 0)
            {
                changeState(State.Couldown);
            }
            else
            {
                changeState(State.NotUsable);
            }
            canLaunchSkill = false;
        }
    }

    /// <summary>
    /// Each call reapplies the cooldown badge and all four sprites. It reads skill directly, so it
    /// needs a bound skill.
    /// </summary>
    public void changeState(State state)
    {
        currentState = state;
        if (currentState == State.Passive)
        {
            activeBtn();
        }
        updateCouldown();
        btn.normalSprite = skill.getIcon();
        btn.hoverSprite = skill.getIconSelected();
        btn.pressedSprite = skill.getIconSelected();
        btn.disabledSprite = skill.getIconLock();
        if (btn.normalSprite == "btn_skill_yellow")
        {
            btn.hoverSprite = (btn.pressedSprite = (btn.disabledSprite = btn.normalSprite));
        }
    }

    private void activeBtn()
    {
        if (!isActive)
        {
            isActive = true;
        }
    }

    public void deactivateBtn()
    {
        deactivateBtn(false);
    }

    public void deactivateBtn(bool force)
    {
        if (isActive)
        {
            isActive = false;
        }
    }

    private void showCouldown()
    {
        bgCouldown.gameObject.SetActive(true);
        couldown.gameObject.SetActive(true);
    }

    private void hideCouldown()
    {
        bgCouldown.gameObject.SetActive(false);
        couldown.gameObject.SetActive(false);
    }

    protected override void OnHover(bool isOver)
    {
        base.OnHover(isOver);
        // Passive buttons that can launch show the hover look. Couldown and NotUsable buttons are
        // forced to the disabled look even while hovered.
        if (currentState == State.Passive && canLaunchSkill)
        {
            btn.SetState(UIButtonColor.State.Hover, true);
        }
        if (currentState != State.Couldown && currentState != State.NotUsable)
        {
             return;
        }
        btn.SetState(UIButtonColor.State.Disabled, true);
    }

    protected override void OnPress(bool isDown)
    {
        base.OnPress(isDown);
        // When the skill cannot be launched, or is passive, the transform scale is set back to
        // scaled after the base press handling. Passive buttons are also reset to the normal look.
        if (!canLaunchSkill)
        {
            base.transform.localScale = scaled;
        }
        else if (currentState == State.Passive)
        {
            base.transform.localScale = scaled;
            btn.SetState(UIButtonColor.State.Normal, true);
        }
    }

    public override void OnClicked()
    {
        base.OnClicked();
        if (!canLaunchSkill)
        {
            return;
        }
        // Passive skills are never selected; the click only opens their description in the battle
        // UI.
        if (currentState == State.Passive)
        {
            btn.SetState(UIButtonColor.State.Normal, true);
            UnitySingletonPersistent<BattleUI>.Instance.descriptionSkillItem.refreshSkill(skill);
        }
        else if (Singleton<SkillManager>.Instance.activeSkill == skill)
        {
            Singleton<SkillManager>.Instance.unselectSkill();
        }
        else
        {
            Singleton<SkillManager>.Instance.selectSkill(skill);
        }
    }

    public override void show()
    {
        base.gameObject.SetActive(true);
    }

    public override void hide()
    {
        base.gameObject.SetActive(false);
    }

    /// <summary>
    /// Only on desktop, and only when the base class allows it, this plays the popup sound and
    /// shows the description window; it returns whether that happened.
    /// </summary>
    public override bool popupShow()
    {
        if (!DeviceUtils.isDesktop())
        {
            return false;
        }
        if (!base.popupShow())
        {
            return false;
        }
        UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_popup_in");
        windowDescription.show();
        return true;
    }

    public override bool popupHide()
    {
        if (!DeviceUtils.isDesktop())
        {
            return false;
        }
        if (!base.popupHide())
        {
            return false;
        }
        UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_popup_out");
        windowDescription.hide();
        return true;
    }
}

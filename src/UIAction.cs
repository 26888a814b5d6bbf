/*
 * The battle action bar. Awake builds a fixed pool of eight skill buttons once. Each updateUI
 * refreshes the passive and defensive slots and every visible skill button, counts living enemies,
 * and updates the wait, attack and bag buttons. In the SelectUnit state it first re-binds the
 * buttons to the active unit's learned skills. showUI and hideUI slide the bottom, left and right
 * panels in or out with tweens. Whether the skill bar is open is held by the ControllersManager.
 */
using Holoville.HOTween;
using System.Collections.Generic;
using UnityEngine;

public class UIAction : MonoBehaviour
{
    public GameObject bottom;

    public GameObject left;

    public GameObject right;

    public BtnWait btnWait;

    public BtnAtk btnAtk;

    public BtnBag btnBag;

    public UISprite containerEnemies;

    public UILabel labelEnemies;

    public GameObject containerSkill;

    public GameObject prefabSkill;

    public BtnSkill btnSkillPassive;

    public BtnSkill btnSkillDefensive;

    public UIUnitInfoActive bannerActive;

    public GameObject containerMiddleSkills;

    public GameObject containerBanner;

    public UISprite sprBackground;

    public List<BtnSkill> btnSkills = new List<BtnSkill>();

    private void Awake()
    {
        // Creates eight hidden buttons (i from 0 to 7) spaced 80 units apart; updateSkills fills
        // them in order from index 0.
        for (int i = 0; i <= 7; i++)
        {
            GameObject gameObject = NGUITools.AddChild(containerSkill, prefabSkill);
            gameObject.transform.parent = containerSkill.transform;
            gameObject.transform.localScale = Vector3.one;
            gameObject.transform.localPosition = new Vector3(i * 80, 0f, 0f);
            BtnSkill component = gameObject.GetComponent<BtnSkill>();
            btnSkills.Add(component);
            gameObject.SetActive(false);
        }
    }

    public void Update()
    {
        // Screens at most 800 pixels tall get the banner at 80 percent scale. This is checked
        // every frame, so a resolution change applies at once.
        if (Screen.currentResolution.height <= 800)
        {
            containerBanner.transform.localScale = Vector3.one * 0.8f;
        }
        else
        {
            containerBanner.transform.localScale = Vector3.one;
        }
    }

    public void reset()
    {
        btnAtk.reset();
        btnBag.reset();
        btnSkillPassive.reset();
        btnSkillDefensive.reset();
        foreach (BtnSkill btnSkill in btnSkills)
        {
            btnSkill.reset();
        }
        bannerActive.clear();
    }

    public void showUI()
    {
        TweenParms tweenParms = new TweenParms();
        tweenParms.Prop("localPosition", Vector3.zero);
        tweenParms.Ease(EaseType.EaseOutSine);
        tweenParms.Delay(0.1f);
        HOTween.To(bottom.transform, 0.25f, tweenParms);
        tweenParms = new TweenParms();
        tweenParms.Prop("localPosition", Vector3.zero);
        tweenParms.Ease(EaseType.EaseOutSine);
        tweenParms.Delay(0.1f);
        HOTween.To(left.transform, 0.25f, tweenParms);
        tweenParms = new TweenParms();
        tweenParms.Prop("localPosition", Vector3.zero);
        tweenParms.Ease(EaseType.EaseOutSine);
        tweenParms.Delay(0.1f);
        HOTween.To(right.transform, 0.25f, tweenParms);
    }

    public void hideUI()
    {
        TweenParms tweenParms = new TweenParms();
        // Hidden positions are 150 units below for the bottom panel and diagonally down-left or
        // down-right for the side panels; showUI returns all three to zero.
        tweenParms.Prop("localPosition", Vector3.zero + new Vector3(0f, -150f, 0f));
        tweenParms.Ease(EaseType.EaseInSine);
        HOTween.To(bottom.transform, 0.25f, tweenParms);
        tweenParms = new TweenParms();
        tweenParms.Prop("localPosition", Vector3.zero + new Vector3(-150f, -150f, 0f));
        tweenParms.Ease(EaseType.EaseInSine);
        HOTween.To(left.transform, 0.25f, tweenParms);
        tweenParms = new TweenParms();
        tweenParms.Prop("localPosition", Vector3.zero + new Vector3(150f, -150f, 0f));
        tweenParms.Ease(EaseType.EaseInSine);
        HOTween.To(right.transform, 0.25f, tweenParms);
    }

    public void initUI()
    {
        btnWait.initUI();
        btnAtk.initUI();
        btnBag.initUI();
    }

    public void displayUI()
    {
        base.gameObject.SetActive(true);
        containerEnemies.gameObject.SetActive(true);
    }

    public void updateUI()
    {
        // Skill binding and the banner refresh only in SelectUnit, while button states refresh on
        // every call.
        if (Singleton<BattleState>.Instance.currentState == BattleState.State.SelectUnit)
        {
            bannerActive.refresh(Singleton<UnitsManager>.Instance.activeUnit);
            updateSkills();
        }
        btnSkillPassive.updateBtn();
        btnSkillDefensive.updateBtn();
        foreach (BtnSkill btnSkill in btnSkills)
        {
            // Hidden pool buttons hold stale skills or none, so only active ones are updated.
            if (btnSkill.gameObject.activeSelf)
            {
                btnSkill.updateBtn();
            }
        }
        // Counts living characters on a team hostile to the player's team, for the enemy label.
        int enemyCount = 0;
        List<HexaBattleUnit> charactersNotDead = UnitsManager.getCharactersNotDead();
        foreach (HexaBattleUnit hexaBattleUnit in charactersNotDead)
        {
            if (hexaBattleUnit.team.isEnemy(Singleton<UnitsManager>.Instance.playerTeam))
            {
                enemyCount++;
            }
        }
        labelEnemies.text = enemyCount.ToString();
        btnWait.updateBtn();
        btnAtk.updateBtn();
        btnBag.updateBtn();
        bannerActive.updateUI();
    }

    public void hide()
    {
        base.gameObject.SetActive(false);
    }

    public void updateSkills()
    {
        if (!Singleton<TurnManager>.Instance.hasControl())
        {
            return;
        }
        foreach (BtnSkill btnSkill in btnSkills)
        {
            btnSkill.hide();
        }
        HexaBattleUnit activeUnit = Singleton<UnitsManager>.Instance.activeUnit;
        if (activeUnit.skillPassive != null)
        {
            btnSkillPassive.show();
            btnSkillPassive.changeSkill(activeUnit.skillPassive);
        }
        else
        {
            btnSkillPassive.hide();
        }
        // When both mods and both skills exist, vigilance is bound last and replaces guard in the
        // shared defensive slot. With neither mod the slot is hidden.
        if (activeUnit.units.setup.guardMod && activeUnit.skillGuard != null)
        {
            btnSkillDefensive.show();
            btnSkillDefensive.changeSkill(activeUnit.skillGuard);
        }
        if (activeUnit.units.setup.vigilanceMod && activeUnit.skillVigilance != null)
        {
            btnSkillDefensive.show();
            btnSkillDefensive.changeSkill(activeUnit.skillVigilance);
        }
        if (!activeUnit.units.setup.vigilanceMod && !activeUnit.units.setup.guardMod)
        {
            btnSkillDefensive.hide();
        }
        int index = 0;
        foreach (Skill skill in activeUnit.skills)
        {
            // Level 0 skills get no button, and later skills move down, so visible buttons stay
            // contiguous.
            if (skill.skillLevel == 0)
            {
                continue;
            }
            BtnSkill btnSkill2 = btnSkills[index];
            btnSkill2.show();
            btnSkill2.changeSkill(skill);
            index++;
        }
        // The defensive button goes after every skill slot, counting level 0 skills too: with 3
        // skills it sits at 40 + 3 * 80 = 280.
        btnSkillDefensive.transform.localPosition = new Vector3(40 + activeUnit.skills.Count * 80, btnSkillDefensive.transform.localPosition.y, btnSkillDefensive.transform.localPosition.z);
        // Background width is 370 for one slot plus 80 per extra slot. Without a defensive mod one
        // slot is dropped, so 3 skills give 370 + 1 * 80 = 450; with a mod they give 530.
        int nbSlots = activeUnit.skills.Count;
        if (!activeUnit.units.setup.vigilanceMod && !activeUnit.units.setup.guardMod)
        {
            nbSlots--;
        }
        sprBackground.width = 370 + (nbSlots - 1) * 80;
    }

    public void toggleSkillBar()
    {
        // Toggles by asking the ControllersManager whether the skill bar interface is the current
        // one.
        if (Singleton<ControllersManager>.Instance.inUI(ControllersManager.UserInterface.InGameBattleSkillBar))
        {
            closeSkillBar();
        }
        else
        {
            Singleton<ControllersManager>.Instance.setInterfaces(ControllersManager.UserInterface.InGameBattleSkillBar);
        }
    }

    public void closeSkillBar()
    {
        // Clears NGUI's selected object so no skill button stays focused when control returns to
        // the battle interface.
        UICamera.selectedObject = null;
        Singleton<ControllersManager>.Instance.setInterfaces(ControllersManager.UserInterface.InGameBattle);
    }
}

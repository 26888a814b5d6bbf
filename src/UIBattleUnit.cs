/*
 * The end-of-battle recap screen. display switches input to the end-battle interface, hides every
 * card and pops the card container in after 0.5 s. It then calls refresh, which sets the title,
 * computes XP for each surviving player character and lays out one card per army unit. close
 * applies battle results to every army unit and moves the battle to EndRecap. hide fades the
 * screen out and then runs a callback. Awake builds a pool of five cards once.
 */
using Holoville.HOTween;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIBattleUnit : MonoBehaviour
{
    public GameObject banner;

    public UILabel titleTxt;

    public UIBattleUnitOk btnOk;

    public GameObject prefabUnit;

    public GameObject containerUnits;

    private Action hideCallback;

    private List<UIBattleUnitCharacter> listUnits = new List<UIBattleUnitCharacter>();

    private List<UIInventoryDrop> listDrops = new List<UIInventoryDrop>();

    private int giveXP;

    /// <summary>
    /// Card x positions by army size, centered and 160 units apart; a single unit sits at 0.
    /// </summary>
    private float[] posX1 = new float[1];

    private float[] posX2 = new float[2] { -80f, 80f };

    private float[] posX3 = new float[3] { -160f, 0f, 160f };

    private float[] posX4 = new float[4] { -240f, -80f, 80f, 240f };

    private float[] posX5 = new float[5] { -320f, -160f, 0f, 160f, 320f };

    public void reset()
    {
        foreach (UIBattleUnitCharacter listUnit in listUnits)
        {
            listUnit.reset();
        }
        foreach (UIInventoryDrop listDrop in listDrops)
        {
            listDrop.reset();
        }
        btnOk.changeState(UIBattleUnitOk.STATE.SKIP);
    }

    public void resetTween()
    {
        HOTween.Kill(banner.transform);
        CancelInvoke();
    }

    private void Awake()
    {
        // Builds five hidden cards, one for each slot of the largest position table.
        for (int i = 0; i <= 4; i++)
        {
            GameObject gameObject = NGUITools.AddChild(containerUnits, prefabUnit);
            gameObject.transform.parent = containerUnits.transform;
            gameObject.transform.localScale = Vector3.one;
            UIBattleUnitCharacter component = gameObject.GetComponent<UIBattleUnitCharacter>();
            listUnits.Add(component);
            gameObject.SetActive(false);
        }
        base.gameObject.SetActive(false);
    }

    public void display()
    {
        Singleton<ControllersManager>.Instance.setInterfaces(ControllersManager.UserInterface.InGameEndBattle);
        base.gameObject.SetActive(true);
        base.transform.localPosition = Vector3.zero;
        btnOk.changeState(UIBattleUnitOk.STATE.SKIP);
        foreach (UIBattleUnitCharacter listUnit in listUnits)
        {
            listUnit.gameObject.SetActive(false);
        }
        GetComponent<UIWidget>().alpha = 1f;
        containerUnits.transform.localScale = Vector3.zero;
        TweenParms tweenParms = new TweenParms();
        tweenParms.Prop("localScale", Vector3.one);
        tweenParms.Ease(EaseType.EaseOutBack);
        tweenParms.Delay(0.5f);
        HOTween.To(containerUnits.transform, 0.5f, tweenParms);
        refresh();
    }

    public void refresh()
    {
        if (Singleton<Battle>.Instance.winState == Battle.BattleWinState.Win)
        {
            titleTxt.text = TextManager.GetText("ui_victory");
        }
        else
        {
            titleTxt.text = TextManager.GetText("ui_defeat");
        }
        int xPBattle = Singleton<UnitsManager>.Instance.XPBattle;
        // If both the XP ring and the head statue are held, the statue multiplier is used because
        // it is checked last.
        float multiplier = 1f;
        Item item = Bag.GetInventory().get(ItemLibrary.ITEM.UNIQUE_RINGXP);
        if (item != null && item.id != 0)
        {
            multiplier = WorldConfig.ringXPMultiplier;
        }
        item = Bag.GetInventory().get(ItemLibrary.ITEM.UNIQUE_HEADSTATUE);
        if (item != null && item.id != 0)
        {
            multiplier = WorldConfig.statueXPMultiplier;
        }
        // Base XP is rounded once. Each character then adds its buff percent of that base, so 100
        // XP with a 10 percent buff gives 100 + 10 = 110.
        giveXP = Mathf.RoundToInt((float)xPBattle * multiplier);
        foreach (HexaBattleUnit character in UnitsManager.getCharacters(Singleton<UnitsManager>.Instance.playerTeam))
        {
            if (!character.isDead)
            {
                float bonusXP = (float)giveXP * (float)Singleton<BuffManager>.Instance.getPercentXP(character) / 100f;
                // Characters that cannot gain XP get 0; dead characters are not touched.
                if (character.units.canXP())
                {
                    character.XP = giveXP + Mathf.RoundToInt(bonusXP);
                }
                else
                {
                    character.XP = 0;
                }
            }
        }
        float[] positions = posX1;
        // Army sizes outside 1 to 5 fall back to the single-slot table.
        switch (Army.GetInstance().units.Count)
        {
            case 1:
                positions = posX1;
                break;
            case 2:
                positions = posX2;
                break;
            case 3:
                positions = posX3;
                break;
            case 4:
                positions = posX4;
                break;
            case 5:
                positions = posX5;
                break;
        }
        int index = 0;
        // Each card is set up for the army unit at the current index and placed at that index's x
        // position; index advances only when a unit is found.
        foreach (UIBattleUnitCharacter listUnit in listUnits)
        {
            Unit unitAt = Army.GetInstance().getUnitAt(index);
            if (unitAt != null)
            {
                listUnit.show();
                int slot = index;
                if (slot < positions.Length)
                {
                    Vector3 position = new Vector3(positions[slot], listUnit.transform.localPosition.y, listUnit.transform.localPosition.z);
                    listUnit.setup(unitAt, position, index);
                }
                index++;
            }
        }
        // The OK button switches from SKIP to CLOSE once XP and cards are set.
        btnOk.changeState(UIBattleUnitOk.STATE.CLOSE);
    }

    public void close()
    {
        foreach (Unit unit in Army.GetInstance().units)
        {
            if (unit != null)
            {
                unit.applyBattleSettings(Singleton<Battle>.Instance.winState);
            }
        }
        Singleton<BattleState>.Instance.changeState(BattleState.State.EndRecap);
    }

    /// <summary>
    /// Fades alpha to 0 over 0.25 s, then 0.35 s later runs the callback and deactivates the
    /// object.
    /// </summary>
    public void hide(Action callback)
    {
        hideCallback = callback;
        TweenAlpha.Begin(base.gameObject, 0.25f, 0f);
        Invoke("endHide", 0.35f);
    }

    public void endHide()
    {
        if (hideCallback != null)
        {
            hideCallback();
        }
        base.gameObject.SetActive(false);
    }
}

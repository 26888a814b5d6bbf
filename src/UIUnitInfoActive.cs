/*
 * Banner for the active unit, showing its portrait shield, life, armor, type name and action point
 * pips. refresh binds a unit and shows the banner only while the player has turn control. updateUI
 * redraws from the bound unit and does nothing when none is bound.
 */
using System;
using UnityEngine;

public class UIUnitInfoActive : MonoBehaviour
{
    public UISprite banner;

    public UISprite PA1;

    public UISprite PA2;

    public UILabel life;

    public UILabel armor;

    public UILabel typeName;

    [NonSerialized]
    public HexaBattleUnit character;

    public void clear()
    {
        character = null;
        hide();
    }

    public void show()
    {
        base.gameObject.SetActive(true);
    }

    public void hide()
    {
        base.gameObject.SetActive(false);
    }

    public void updateUI()
    {
        if (character == null)
        {
            return;
        }
        banner.spriteName = UnitUtils.getSpritePortraitName(character.type, "shield-", string.Empty);
        banner.MakePixelPerfect();
        life.text = character.lifeCurrent.ToString();
        armor.text = character.armorCurrent.ToString();
        typeName.text = character.units.getName();
        // Two action points show two pips at -15 and 15; one point centers a single pip; any other
        // value hides both.
        if (character.battlePACurrent == 2)
        {
            PA1.gameObject.SetActive(true);
            PA1.transform.localPosition = new Vector3(-15f, -64f, 0f);
            PA2.gameObject.SetActive(true);
            PA2.transform.localPosition = new Vector3(15f, -64f, 0f);
        }
        else if (character.battlePACurrent == 1)
        {
            PA1.gameObject.SetActive(true);
            PA1.transform.localPosition = new Vector3(0f, -64f, 0f);
            PA2.gameObject.SetActive(false);
            PA2.transform.localPosition = new Vector3(0f, -64f, 0f);
        }
        else
        {
            PA1.gameObject.SetActive(false);
            PA2.gameObject.SetActive(false);
        }
    }

    public void refresh(HexaBattleUnit unit)
    {
        if (!Singleton<TurnManager>.Instance.hasControl())
        {
            return;
        }
        show();
        character = unit;
        updateUI();
    }
}

/*
 * Collects effect texts for the current event and shows them as a block under the description.
 * Callers add UIEventEffectText objects with addEffect, which builds one newline-separated label.
 * refresh hides the block when nothing was added, or shows it, animating it open on non-touch
 * devices. show empties the list after displaying, so the next addEffect starts a new text and a
 * refresh with nothing new hides the block. Each subclass turns numbers and unit types into one
 * localised line, picking a singular or plural key where the count matters.
 */
using System.Collections.Generic;
using UnityEngine;
using Holoville.HOTween;

public class UIEventEffect : UIEventBlock
{
    public GameObject container;
    public UILabel txtEffects;

    private List<UIEventEffectText> listEffects = new List<UIEventEffectText>();

    public void setState(WorldMapState.State state)
	{
		switch(state)
		{
		case WorldMapState.State.InitGame:
                clean();
			break;
		}
	}

    public void addEffect(UIEventEffectText effect)
    {
        // The first effect replaces the label, dropping text left from an earlier batch; later
        // effects are appended on new lines.
        if(listEffects.Count == 0)
        {
            txtEffects.text = effect.effectTxt;
        }
        else
        {
            txtEffects.text = txtEffects.text + "\n" + effect.effectTxt;
        }

        listEffects.Add(effect);
    }

	public void refresh()
	{
        if(listEffects.Count == 0)
        {
            hideWidget();
        }
        else
        {
            show();
        }
    }

    public void show()
    {
        showWidget();

        if (DeviceUtils.isTouch())
        {
            container.transform.localScale = Vector3.one;
        }
        else
        {
            // On non-touch devices, the block grows from zero height to full size over 0.4 s with
            // an overshooting ease.
            container.transform.localScale = new Vector3(1, 0, 1);
            TweenParms parms = new TweenParms().Prop("localScale", Vector3.one).Ease(EaseType.EaseOutBack);
            HOTween.To(container.transform, 0.4f, parms);
        }
        

		// Only the list is cleared; the text stays on screen until the next addEffect or clean.
		listEffects.Clear();
    }

    public void clean()
    {
        // Resetting the list and text makes the following refresh hide the block.
        listEffects = new List<UIEventEffectText>();
        txtEffects.text = string.Empty;
        refresh();
    }
}

public class UIEventEffectText
{
    public string effectTxt;
}

public class UIEventEffectGainGold : UIEventEffectText
{
    public UIEventEffectGainGold(int nb)
    {
        // A count of 1 or less uses the singular key, so 1 gives event_gain_gold and 5 gives
        // event_gain_golds; the count is passed to the format either way.
        if (nb <= 1)
        {
            effectTxt = StringUtils.Format(TextManager.GetText("event_gain_gold"), nb);
        }
        else
        {
            effectTxt = StringUtils.Format(TextManager.GetText("event_gain_golds"), nb);
        }
    }
}

public class UIEventEffectLoseGold : UIEventEffectText
{
    public UIEventEffectLoseGold(int nb)
    {
        if (nb <= 1)
        {
            effectTxt = StringUtils.Format(TextManager.GetText("event_lose_gold"), nb);
        }
        else
        {
            effectTxt = StringUtils.Format(TextManager.GetText("event_lose_golds"), nb);
        }
    }
}

public class UIEventEffectUnitGainStrength : UIEventEffectText
{
    public UIEventEffectUnitGainStrength(BattleConfig.UnitType type, int nb)
    {
        effectTxt = StringUtils.Format(TextManager.GetText("event_unit_gain_strength"), UnitUtils.getUnitName(type), nb);
    }
}

public class UIEventEffectUnitLoseStrength : UIEventEffectText
{
    public UIEventEffectUnitLoseStrength(BattleConfig.UnitType type, int nb)
    {
        effectTxt = StringUtils.Format(TextManager.GetText("event_unit_lose_strength"), UnitUtils.getUnitName(type), nb);
    }
}

public class UIEventEffectUnitGainDodge : UIEventEffectText
{
    public UIEventEffectUnitGainDodge(BattleConfig.UnitType type, int nb)
    {
        effectTxt = StringUtils.Format(TextManager.GetText("event_unit_gain_dodge"), UnitUtils.getUnitName(type), nb);
    }
}

public class UIEventEffectUnitLoseDodge : UIEventEffectText
{
    public UIEventEffectUnitLoseDodge(BattleConfig.UnitType type, int nb)
    {
        effectTxt = StringUtils.Format(TextManager.GetText("event_unit_lose_dodge"), UnitUtils.getUnitName(type), nb);
    }
}

public class UIEventEffectUnitGainCritical : UIEventEffectText
{
    public UIEventEffectUnitGainCritical(BattleConfig.UnitType type, int nb)
    {
        effectTxt = StringUtils.Format(TextManager.GetText("event_unit_gain_critical"), UnitUtils.getUnitName(type), nb);
    }
}

public class UIEventEffectUnitLoseCritical : UIEventEffectText
{
    public UIEventEffectUnitLoseCritical(BattleConfig.UnitType type, int nb)
    {
        effectTxt = StringUtils.Format(TextManager.GetText("event_unit_lose_critical"), UnitUtils.getUnitName(type), nb);
    }
}

public class UIEventEffectLvlGainUnit : UIEventEffectText
{
    public UIEventEffectLvlGainUnit(BattleConfig.UnitType type, int nb)
    {
        // The singular text takes only the unit name, while the plural one also gets the level
        // count.
        if (nb <= 1)
        {
            effectTxt = StringUtils.Format(TextManager.GetText("event_unit_gain_lvl"), UnitUtils.getUnitName(type));
        }
        else
        {
            effectTxt = StringUtils.Format(TextManager.GetText("event_unit_gain_lvls"), UnitUtils.getUnitName(type), nb);
        }
    }
}

public class UIEventEffectHPGainUnit : UIEventEffectText
{
    public UIEventEffectHPGainUnit(BattleConfig.UnitType type, int nb)
    {
        effectTxt = StringUtils.Format(TextManager.GetText("event_unit_gain_hp"), UnitUtils.getUnitName(type), nb);
    }
}

public class UIEventEffectHPGainGroup : UIEventEffectText
{
    public UIEventEffectHPGainGroup(int nb)
    {
        effectTxt = StringUtils.Format(TextManager.GetText("event_unit_all_gain_hp"), nb);
    }
}

public class UIEventEffectHPLoseUnit : UIEventEffectText
{
    public UIEventEffectHPLoseUnit(BattleConfig.UnitType type, int nb)
    {
        effectTxt = StringUtils.Format(TextManager.GetText("event_unit_damage"), UnitUtils.getUnitName(type), nb);
    }
}

public class UIEventEffectHPLoseGroup : UIEventEffectText
{
    public UIEventEffectHPLoseGroup(int nb)
    {
        effectTxt = StringUtils.Format(TextManager.GetText("event_unit_all_damage"), nb);
    }
}

public class UIEventEffectXPGainUnit : UIEventEffectText
{
    public UIEventEffectXPGainUnit(BattleConfig.UnitType type, int nb)
    {
        effectTxt = StringUtils.Format(TextManager.GetText("event_unit_gain_xp"), UnitUtils.getUnitName(type), nb);
    }
}

public class UIEventEffectXPGainGroup : UIEventEffectText
{
    public UIEventEffectXPGainGroup(int nb)
    {
        effectTxt = StringUtils.Format(TextManager.GetText("event_unit_all_gain_xp"), nb);
    }
}

public class UIEventEffectSearchUnlocked : UIEventEffectText
{
    public UIEventEffectSearchUnlocked()
    {
        effectTxt = TextManager.GetText("event_search_unlocked");
    }
}

public class UIEventEffectStealUnlocked : UIEventEffectText
{
    public UIEventEffectStealUnlocked()
    {
        effectTxt = TextManager.GetText("event_steal_unlocked");
    }
}

public class UIEventEffectRestUnlocked : UIEventEffectText
{
    public UIEventEffectRestUnlocked()
    {
        effectTxt = TextManager.GetText("event_rest_unlocked");
    }
}

/*
 * Describes what the event window should show: the event, a title taken from the event, a
 * description, a portrait and an ordered list of choices. Each choice comes either from a label
 * and callback, or from an EventAction whose flags, required unit, required item and time cost are
 * copied into a UIEventConfigChoice. addChoices adds every action whose canShowChoice is true, in
 * the event's option order. By default it also appends a leave choice that calls the event's
 * cancel. The order of the choices list is the order of the buttons.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIEventConfig
{
    public HexaEvent hEvent;
    public string txtTitle;
    public string txtDescription;
    public string portrait = string.Empty;

    public List<UIEventConfigChoice> choices = new List<UIEventConfigChoice>();

    public enum SPEAKER
    {
        NONE,
        HIDE_BOTH,
        LEFT,
        RIGHT,
    }

    public SPEAKER speaker = SPEAKER.NONE;

    public UIEventConfig(HexaEvent _hEvent)
    {
        this.hEvent = _hEvent;
        this.txtTitle = _hEvent.getTitle();
    }

    public UIEventConfig(HexaEvent _hEvent, string _txtDescription)
    {
        this.hEvent = _hEvent;
        this.txtTitle = _hEvent.getTitle();
        this.txtDescription = _txtDescription;
    }

    public UIEventConfig(HexaEvent _hEvent, string _txtDescription, SPEAKER _speaker)
    {
        this.hEvent = _hEvent;
        this.txtTitle = _hEvent.getTitle();
        this.txtDescription = _txtDescription;
        this.speaker = _speaker;
    }

	public virtual string txtOptCancelEvt()
	{
		return TextManager.GetText("event_choice_leave");
	}
	
    /// <summary>
    /// addChoices adds the leave choice last; subclasses can change its text through
    /// txtOptCancelEvt.
    /// </summary>
    public virtual void addOptCancelEvt()
    {
		addOptCancelEvt(txtOptCancelEvt());
    }
	
    public virtual void addOptCancelEvt(string text)
    {
        this.addChoice(text, hEvent.cancel);
    }
	

    public void addChoices()
    {
        addChoices(true);
    }

    public void addChoices(bool addCancel)
    {
        foreach (EventAction eventAction in hEvent.options)
        {
            if (eventAction.canShowChoice())
            {
                addChoice(eventAction);
            }
        }
        if (addCancel)
        {
            this.addOptCancelEvt();
        }
    }

    public UIEventConfigChoice addChoice(string label, Action callback)
    {
        UIEventConfigChoice eventConfigChoice = new UIEventConfigChoice();
        choices.Add(eventConfigChoice);
        eventConfigChoice.txtBtn = label;
        eventConfigChoice.callbackBtn = callback;

        return eventConfigChoice;
    }
	
    public UIEventConfigChoice addChoice(EventAction action)
    {
		return this.addChoice(action, action.name);
    }
	
    public UIEventConfigChoice addChoice(EventAction action, string text)
    {
        UIEventConfigChoice eventConfigChoice = new UIEventConfigChoice();
        choices.Add(eventConfigChoice);
        eventConfigChoice.isBattle = action.isBattle;
        eventConfigChoice.isGameplay = action.isGameplay;
        eventConfigChoice.isRequireUnit = false;
        // Any unit type other than None marks the choice as needing that unit.
        if(action.requiredUnit != BattleConfig.UnitType.None)
        {
            eventConfigChoice.isRequireUnit = true;
            eventConfigChoice.unitRequired = action.requiredUnit;
        }
        eventConfigChoice.itemRequired = action.itemRequired;

        // The required item's quantity is overwritten with the action's required quantity before
        // it is displayed.
        if(eventConfigChoice.itemRequired != null)
        {
            eventConfigChoice.itemRequired.quantity = action.getItemRequiredQt();
        }
        
        eventConfigChoice.elapseMinutes = action.elapseMinutes;
        eventConfigChoice.timeMultiplier = action.timeMultiplier;
        eventConfigChoice.txtBtn = text;
        eventConfigChoice.action = action;
        eventConfigChoice.checkItem = action.checkItem;

        return eventConfigChoice;
    }
}

public class UIEventConfigChoice
{
    public string txtBtn;
    public Action callbackBtn;
    public EventAction action;
    public int elapseMinutes;
    public float timeMultiplier = 1;
    /// <summary>
    /// Defaults to true; UIEventBtn.updateButton sets it to false when a required item is missing.
    /// </summary>
    public bool isEnabled = true;
    public bool isBattle = false;
    public bool isGameplay = false;
    public bool isRequireUnit = false;
    public Item itemRequired;
    [System.Runtime.Serialization.OptionalField]
    public BattleConfig.UnitType unitRequired = BattleConfig.UnitType.None;

    [System.Runtime.Serialization.OptionalField]
    public bool checkItem = true;

    /// <summary>
    /// A choice with no required item, or one whose id is EMPTY, can always be used; otherwise the
    /// bag must contain the item.
    /// </summary>
    public bool canUse()
    {
        if(itemRequired != null && itemRequired.id != ItemLibrary.ITEM.EMPTY)
        {
            Item itemBag = Bag.GetInventory().has(itemRequired);
            if(itemBag == null)
            {
                return false;
            }
        }

        return true;
    }
}

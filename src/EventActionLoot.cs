using System;
using UnityEngine;

[Serializable]
public class EventActionLoot : EventAction
{
    public bool isDiscovered;
    public EventLoot loot;
    /// <summary>
    /// Copied onto the loot on every execute, just before the loot is shown.
    /// </summary>
    public int dropBooster = 1;
    /// <summary>
    /// An empty value means the house's default chest or loot text is used. The "nothing" text
    /// never uses this field.
    /// </summary>
    public string txtLootCustom = string.Empty;

    public EventActionLoot()
    {
    }

    public override void init()
    {
    }

    /// <summary>
    /// Generates a non-null loot before storing it. Returns this so calls can be chained.
    /// </summary>
    public EventActionLoot setLoot(EventLoot value)
    {
        if (value != null)
        {
            value.generate();
        }
        loot = value;
        return this;
    }

    /// <summary>
    /// Marks the event visited and discovered, then pushes the booster onto any loot before
    /// building the window in show.
    /// </summary>
    public override void execute()
    {
        setEventVisited();
        isDiscovered = true;
        if (loot != null)
        {
            loot.dropBooster = dropBooster;
        }
        show();
    }

    public void show()
    {
        string txt = string.Empty;
        UIEventConfig conf = new UIEventConfig(getEvent());
        bool close = true;
        if (loot != null)
        {
            // A closed chest offers two unlock choices, one needing a lockpick and one the
            // pendulum. Each costs 30 minutes and uses the same text key.
            if (loot.isChest && !loot.isChestOpened)
            {
                loot.show();
                txt = txtLootCustom != string.Empty ? txtLootCustom : getHouse().txtLootChest();
                UIEventConfigChoice choiceLockpick = conf.addChoice(TextManager.GetText("event_choice_lockpick"), actUnlockChestWithLockpick);
                choiceLockpick.itemRequired = ItemLibrary.get(ItemLibrary.ITEM.LOCKPICK, 1);
                choiceLockpick.elapseMinutes = 30;
                UIEventConfigChoice choiceUnlockWithPendulum = conf.addChoice(TextManager.GetText("event_choice_lockpick"), actUnlockChestWithPendulum);
                choiceUnlockWithPendulum.itemRequired = ItemLibrary.get(ItemLibrary.ITEM.UNIQUE_PENDULUM, 1);
                choiceUnlockWithPendulum.elapseMinutes = 30;

                UnitySingletonPersistent<UIGame>.Instance.eventWindow.evtLoot.showChestClosed();
            }
            else
            {
                // Items are made only when the loot is empty. If it stays empty, the "nothing"
                // text is used instead.
                if (loot.isEmpty())
                {
                    loot.makeItems();
                }

                if (!loot.isEmpty())
                {
                    loot.show();
                    txt = txtLootCustom != string.Empty ? txtLootCustom : getHouse().txtLoot();
                    conf.addChoice(TextManager.GetText("event_choice_takeall"), actTakeLoot);
                    // Only this path passes false to addChoices, since the take-all choice is
                    // already added.
                    close = false;
                }
                else
                {
                    txt = getHouse().txtLootNothing();
                }
            }
        }
        else
        {
            txt = getHouse().txtLootNothing();
        }

        conf.addChoices(close);
        conf.txtDescription = txt;
        UnitySingletonPersistent<UIGame>.Instance.display(conf);
    }

    public void actUnlockChestWithLockpick()
    {
        // Marking the chest opened first makes the following show take the open-loot branch.
        loot.isChestOpened = true;
        show();
        ProfileSettings.GetInstance().addChest();
    }

    public void actUnlockChestWithPendulum()
    {
        loot.isChestOpened = true;
        show();
        ProfileSettings.GetInstance().addChest();
    }

    public virtual void actTakeLoot()
    {
        // Clearing loot afterwards means any later show reports "nothing". The event is then
        // cancelled.
        loot.takeAll();
        loot = null;
        isDiscovered = false;
        getEvent().cancel();
    }
}

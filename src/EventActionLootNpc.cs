/*
 * When executed, builds a reward dialog for the linked NPC event: it generates and shows any loot,
 * kills the event, then offers a take-all choice if loot is non-empty, otherwise a leave choice.
 */
using UnityEngine;

[System.Serializable]
public class EventActionLootNpc : EventAction {
    public EventNPCInteractive evtLinked;
    public EventLoot loot;
    public EventActionLootNpc() {}

    public override void init () {}

    public override void execute () {
        show();
    }

    public void show() {
        UIEventConfig config = new UIEventConfig(evtLinked);
        config.txtDescription = evtLinked.txtReward();
        bool close = true;

        if (loot != null) {
            loot.makeItems();
            loot.show();

            // Non-empty loot suppresses the leave choice, so taking everything is the dialog's
            // only exit.
            if (!loot.isEmpty()) {
                config.addChoice(TextManager.GetText("event_choice_takeall"), actTakeLoot);
                close = false;
            }
        }

        evtLinked.kill();

        if (close) {
            config.addChoice(TextManager.GetText("event_choice_leave"), evtLinked.cancel);
        }

        UIGame.Instance.display(config);
    }

    public void actTakeLoot () {
        loot.takeAll();
        // With loot cleared, a later show offers only the leave choice.
        loot = null;
        evtLinked.cancel();
    }
}

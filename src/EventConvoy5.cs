/*
 * Runs the fifth convoy event as an immediate ambush. Entering the house attaches a wolf group and
 * shows a description with no option to leave. Winning the fight pays battle loot scaled by the
 * house's difficulty.
 */
using UnityEngine;
using System;

//====================================================
[System.Serializable]
public class EventConvoy5 : EventConvoy
{


	//====================================================
	public EventConvoy5()
	{
    }

    //====================================================
    public override void beforeEnter()
    {
        base.beforeEnter();
        // Marks the house visited on entry, since the encounter starts right away rather than
        // after a chosen action.
        this.visited = true;
        autoDispatch = false;
        actEnter.displayLeave = false;

        // The UI is created first, but addChoices(false) is called only after the wolves are
        // attached to the house.
        UIEventConfig ui = new UIEventConfig(this);

        addUnitGroup(new UnitGroupWolves());
        ui.addChoices(false);
        ui.txtDescription = TextManager.GetText("event_convoy_opt5");

        UnitySingletonPersistent<UIGame>.Instance.display(ui);
    }

    //====================================================
    public override void endFightWin()
    {
        // The success text comes from the defeated group, and the loot's difficulty is the house's
        // own, so harder houses pay more.
        actLoot.txtLootCustom = battleUnitGroup.txtBattleSuccess();
        actLoot.setLoot(new EventLootBattle().setDifficulty(difficulty)); // GOLD
        actLoot.execute();
    }

    //====================================================
    public override string txtEnter()
    {
        return TextManager.GetText("event_convoy_opt5");
    }


}

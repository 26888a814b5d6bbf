using System;
using UnityEngine;

/// <summary>
/// Nemesis de la fin de l'histoire
/// 
/// Nemesis end game boss
/// </summary>

[Serializable()]
public class EventNPCNemesis : EventNPCInteractive {

    public EventNPCNemesis() {
        title = TextManager.GetText("event_nemesis_name");

        // Only normal difficulty reads the profile flag; on other difficulties spawnOnRoad is left
        // as set before, so a past win does not hide the boss.
        if(Player.GetInstance().currentDifficulty == GameConfig.Difficulty.Normal) {
            // Pour pas que tu le rencontres en boucle si tu l'as abattu
            // So you dont meet him endlesly if you beat him
            spawnOnRoad = !ProfileSettings.GetInstance().hasDefeatNemesis;
        }

        offsetYLabel = 4;
        npc = EventLibrary.NPC.NEMESIS;
        portrait = "portrait_nemesis";
    }

    public override string txtIntro() {
        return TextManager.GetText("event_nemesis_intro");
    }

    public override string txtOpt1() {
        return TextManager.GetText("event_nemesis_opt1");
    }

    public override string txtReward() {
        return TextManager.GetText("event_nemesis_ending");
    }

    public override void dispatchOpt1() {
        base.dispatchOpt1();

        UIEventConfig evtConf = new UIEventConfig(this);

        battleUnitGroup = new UnitGroupNemesis();

        // Choix du fight
        // Fight choice
        addOption(actFight);

        evtConf.addChoices();

        evtConf.txtDescription = txtOpt1();
        UnitySingletonPersistent<UIGame>.Instance.display(evtConf);
    }

    public override void endFightWin() {
        base.endFightWin();

        // Ultime réussite
        // Best ending
        Player.GetInstance().defeatNemesis = true;
        // The constructor reads this profile flag, so setting it keeps later Nemesis events off
        // the road on normal difficulty.
        ProfileSettings.GetInstance().hasDefeatNemesis = true;

        // A new boss loot is made on each win, and that same object is shown in the loot window.
        actReward.loot = new EventLootBoss();
        actReward.loot.init();
        actReward.execute();
        UnitySingletonPersistent<UIGame>.Instance.eventWindow.evtLoot.show(actReward.loot);

        Singleton<AchievementLibrary>.Instance.unlock("ACH_THE_BEST");
    }
}

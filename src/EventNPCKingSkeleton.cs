/*
 * Sets up the skeleton king boss encounter. The constructor fills in the title, label offset, NPC
 * id and portrait. Picking the first option assigns the skeleton king unit group and shows a
 * window whose single choice is the fight. Winning that fight grants boss loot, shows it and
 * unlocks an achievement.
 */
using System;
using UnityEngine;

[Serializable()]
public class EventNPCKingSkeleton : EventNPCInteractive {

    public EventNPCKingSkeleton() {
        title = TextManager.GetText("enemy_skeleton_king_name");

        offsetYLabel = 4;
        npc = EventLibrary.NPC.KING_SKELETON;
        portrait = "portrait_skeletonKing";
    }

    public override string txtIntro() {
        return TextManager.GetText("event_kingskeleton_intro");
    }

    public override string txtOpt1() {
        return TextManager.GetText("event_kingskeleton_opt1");
    }

    public override string txtReward() {
        return TextManager.GetText("event_ennemy_victoryh1");
    }

    public override void dispatchOpt1() {
        base.dispatchOpt1();

        UIEventConfig evtConf = new UIEventConfig(this);

        battleUnitGroup = new UnitGroupSkeletonKing();

        // Choix du fight
        // Fight choice
        addOption(actFight);

        evtConf.addChoices();

        evtConf.txtDescription = txtOpt1();
        UnitySingletonPersistent<UIGame>.Instance.display(evtConf);
    }

    public override void endFightWin() {
        base.endFightWin();

        // A new boss loot object is created on each win and initialised before it is executed and
        // shown.
        actReward.loot = new EventLootBoss();
        actReward.loot.init();
        actReward.execute();
        UnitySingletonPersistent<UIGame>.Instance.eventWindow.evtLoot.show(actReward.loot);

        Singleton<AchievementLibrary>.Instance.unlock("ACH_THE_SKELETON_KING");
    }
}

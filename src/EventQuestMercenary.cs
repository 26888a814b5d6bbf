/*
 * A quest event tied to one mercenary unit type. create derives the portrait and map indicator
 * from unitType. load re-registers the unit on the current floor when the quest is resolved inside
 * a building, then places base sprites. dispatchResult offers a fight, or a hire once alreadyBeat
 * is set. Static helpers map a unit type to its quest class and its floor. getGroupBattle supplies
 * the enemy group and defaults to UnitGroupGuard.
 */
using System;

[System.Serializable]
public class EventQuestMercenary : EventQuest
{
    /// <summary>
    /// create reads unitType, so it must be set before create runs.
    /// </summary>
    public BattleConfig.UnitType unitType;
    public bool alreadyBeat = false;
    public EventQuestMercenary()
    {
    }

    public override void create()
    {
        base.create();
        UnityEngine.Debug.LogWarning("CREATE " + unitType);
        portrait = UnitUtils.getSpriteQuestName(unitType);
        iconIndicator = UnitUtils.getSpritePortraitName(unitType,"indicateur_", string.Empty);

        radius = 0;


    }


    public override void load()
    {
        base.load();

        // Inactive quests return here, before any unit registration or sprite placement.
        if (!active) return;

        if (isInBuilding)
        {
            if (isResult)
            {
                // The unit type is added to the current floor's available units only when the
                // quest is both inside a building and in its result state.
                WorldFloorStore.GetInstance().getFloorCurrent().unitAvailables.Add(unitType);
            }

        }


       

        foreach (UnityEngine.Vector3 dispatchTile in dispatchTiles)
        {
            UnityEngine.GameObject goPrefabSocleSelect = EventLibrary.GetInstance().prefabSocleBatiment;

            goSocle = UnityEngine.Object.Instantiate(goPrefabSocleSelect) as UnityEngine.GameObject;
            goSocle.transform.parent = TileStore.GetInstance().getHexaSpriteByCoords(dispatchTile).containerUI.transform;
            goSocle.transform.localPosition = new UnityEngine.Vector3(0f, 0f, goPrefabSocleSelect.transform.localPosition.z);


        }

    }


    public override UnityEngine.GameObject getSocle()
    {
        return EventLibrary.GetInstance().prefabSocleSelectedNpc;
    }

    public override void acceptQuest()
    {
        base.acceptQuest();
        // The event is killed first, then the sprite held in goSocle is destroyed.
        this.kill();


        UnityEngine.Object.Destroy(goSocle);

    }

    public override void dispatchResult()
    {
        base.dispatchResult();

        UIEventConfig panel = new UIEventConfig(this);

        options.Clear();

        if (alreadyBeat)
        {
            // The hire option appears only while the army has fewer than five units. With five or
            // more, questFinish is called, and the panel still shows the second result text
            // without that option.
            if (Army.GetInstance().units.Count < 5)
            {
                addOption(new EventActionHireMercenary());

            }
            else
            {
                questFinish();
            }
            panel.addChoices();

            panel.txtDescription = txtRes2();

            UIGame.Instance.display(panel);
        }
        else
        {
            addOption(new EventActionFightMercenary());
            panel.addChoices();
            panel.txtDescription = txtRes1();
            UIGame.Instance.display(panel);

        }

  


    }



    public static EventQuestMercenary getRandomQuestMercenary(BattleConfig.UnitType type)
    {
        // Unlisted types return null. DarkDruid maps to EventNPCDarkDruid, which the return type
        // requires to be an EventQuestMercenary.
        switch (type)
        {
            case BattleConfig.UnitType.SpearMan:
                return new EventQuestSpearman();

            case BattleConfig.UnitType.Paladin:
                return new EventQuestPaladin();

            case BattleConfig.UnitType.Assassin:
                return new EventQuestAssassin();

            case BattleConfig.UnitType.Archer:
                return new EventQuestBowman();

            case BattleConfig.UnitType.CrossBowMan:
              return new EventQuestCrossbowman();

            case BattleConfig.UnitType.Alchimiste:
                return new EventQuestAlchemist();

            case BattleConfig.UnitType.StandardBearer:
                return new EventQuestStandardBearer();

            case BattleConfig.UnitType.Scout:
                return new EventQuestScout();

            case BattleConfig.UnitType.Mage:
                return new EventQuestMage();

            case BattleConfig.UnitType.DarkDruid:
                return new EventNPCDarkDruid();


  

        }

        return null;
    }

    
    public static int getFloorByType(BattleConfig.UnitType unitType)
    {

        switch (unitType)
        {
            case BattleConfig.UnitType.DarkDruid:
                return 2;

            case BattleConfig.UnitType.Paladin:
                return 2;

            case BattleConfig.UnitType.CrossBowMan:
                return 2;

            case BattleConfig.UnitType.StandardBearer:
                return 2;

            case BattleConfig.UnitType.Scout:
                return 3;

            case BattleConfig.UnitType.Assassin:
                return 3;

            case BattleConfig.UnitType.Alchimiste:
                return 3;

            case BattleConfig.UnitType.Mage:
                return 3;

            // Archer, SpearMan and any unlisted type get a floor from RandomConfig.Range(2, 6).
            // The listed types are fixed at floor 2 or 3.
            case BattleConfig.UnitType.Archer:
            case BattleConfig.UnitType.SpearMan:
                return RandomConfig.Range(2, 6);


            default:
                return RandomConfig.Range(2, 6);
        }
    }


   
    /// <summary>
    /// Virtual, so subclasses can supply their own enemy group in place of the UnitGroupGuard
    /// default.
    /// </summary>
    public virtual UnitGroup getGroupBattle()
    {
        return new UnitGroupGuard();
    }


}

/*
 * A hidden event that opens the campaign. dispatch hides the world map UI and the hero, marks the
 * event visited and offers two choices: watch the intro or continue. intro cancels and switches to
 * the IntroStart state, and letsplay cancels and starts play. tuto cancels and then calls
 * letsplay, which cancels again.
 */
using UnityEngine;
using System.Collections.Generic;

public class EventStoryCampaignBegin : EventHidden
{
    public List<BattleConfig.UnitType> unitTypes = new List<BattleConfig.UnitType>();

    public List<int> costs = new List<int>();

    public EventStoryCampaignBegin()
        : base()
    {
        this.title = TextManager.GetText("story_campaign_location");
    }

    public override void dispatch()
    {
        // Shrinking the UI to zero scale hides it without deactivating it; nothing shown here
        // restores it or the hero.
        this.freezeGame();
        // Marked visited before the dialog appears, so the flag is set whichever choice follows.
        this.visited = true;
        string text = TextManager.GetText("story_floor1_begin");
        UIEventConfig uIEventConfig = new UIEventConfig(this, text, UIEventConfig.SPEAKER.HIDE_BOTH);
        uIEventConfig.addChoice(TextManager.GetText("story_choice_see_intro"), new System.Action(this.intro));
        uIEventConfig.addChoice(TextManager.GetText("story_choice_continue"), new System.Action(this.letsplay));
        UnitySingletonPersistent<UIGame>.Instance.display(uIEventConfig);
        base.dispatch();
    }

    private void freezeGame()
    {
        WorldMapUI.GetInstance().transform.localScale = Vector3.zero;
        WorldMap.GetInstance().hero.gameObject.SetActive(false);
    }

    public void intro()
    {
        this.cancel(null);
        WorldMapState.GetInstance().changeState(WorldMapState.State.IntroStart);
    }

    public void tuto()
    {
        this.cancel(null);
        // No choice in dispatch leads here; the call to letsplay means cancel runs twice.
        this.letsplay();
    }

    public void letsplay()
    {
        this.cancel(null);
        UnitySingletonPersistent<UIGame>.Instance.play();
    }
}

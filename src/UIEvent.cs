/*
 * Shows one event as a window: a title, a description, an optional portrait, a pool of eight
 * choice buttons, and the effect and loot blocks beneath. Awake builds the button pool once and
 * links controller navigation between the first button and the loot items. display stores a
 * UIEventConfig and calls open. refresh redraws everything from that config and then asks
 * evtEffect and evtLoot to refresh too. The clicked flag is shared with UIEventBtn: refresh clears
 * it, and a button sets it once its click takes effect, so only one choice is taken per refresh.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class UIEvent : UIWindow
{
    public UISprite portrait;
    public GameObject prefabItemRequired;

    public GameObject background;

    public GameObject container;
    public GameObject btnChoice;
    public GameObject btnChoiceContainer;
    public GameObject btnChoiceMarker;
    public UILabel labelTitle;
    public UILabel labelDescription;

    public UIEventConfig eventConfig;
	public UIEventLoot evtLoot;
	public UIEventEffect evtEffect;

    public List<UIEventBtn> btnsChoice = new List<UIEventBtn>();

    /// <summary>
    /// Set by UIEventBtn after a click takes effect, and read through hasClicked so further clicks
    /// are ignored; refresh resets it to false.
    /// </summary>
    public bool clicked = false;
    /// <summary>
    /// Holds the last description shown, so refresh fades the text in only when it changes; hideEnd
    /// empties it so the next opening fades in again.
    /// </summary>
    public string eventConfigCurrentDescription = String.Empty;

    public GameObject restPancarte;
    
    public void Awake()
    {
        portrait.gameObject.SetActive(false);

        // Each button sits 50 units below the one before, starting from y = 30. The eight buttons
        // land at y = -20, -70, -120 and so on, down to -370.
        Vector3 pos = new Vector3(0, 30, 0);
        Vector3 height = new Vector3(0, 50, 0);
        // Create hidden clickable buttons
		for (int i=0 ; i<8 ; i++)
		{
            GameObject go = Instantiate(btnChoice) as GameObject;
            go.transform.parent = btnChoiceContainer.transform;
            go.transform.localPosition = pos - height;
            go.transform.localScale = Vector3.one;
            pos = go.transform.localPosition;
            
            btnsChoice.Add(go.GetComponent<UIEventBtn>());

            // Only the first button gets an NGUIKeyStartNavigation bound to the InGameEvent
            // interface, and pressing up from it leads to the first loot slot.
            if(i == 0)
            {
                go.AddComponent<NGUIKeyStartNavigation>().setActiveUI(ControllersManager.UserInterface.InGameEvent).setForceSelect(true).init();

                NGUIKeyNavigation navigation = go.GetComponent<NGUIKeyNavigation>();
                if(navigation != null)
                {
                    navigation.onUp = evtLoot.items[0].gameObject;
                }     
            }
		}

        // Pressing down from any loot item leads back to the first choice button, pairing with the
        // up link set above.
        foreach(UIItem item in evtLoot.items)
        {
            NGUIKeyNavigation navigation = item.GetComponent<NGUIKeyNavigation>();
            if(navigation != null)
            {
                navigation.onDown = btnsChoice[0].gameObject;
            }  
        }
    }

    void save()
    {  
        WorldMapState.GetInstance().changeState(WorldMapState.State.EventStarted);
    }

    public bool hasClicked()
    {
        return clicked;
    }

    public void setState(WorldMapState.State state)
	{
		// Starting a new game or ending the map hides the window, but every state is still passed
		// on to the effect and loot blocks.
		switch (state)
		{
			case WorldMapState.State.InitGame:
				gameObject.SetActive(false);
			break;
			case WorldMapState.State.EndMap:
				gameObject.SetActive(false);
			break; 
		}

        evtEffect.setState(state);
		evtLoot.setState(state);
	}
	
	public void display(UIEventConfig config)
	{
		this.eventConfig = config;
		this.open();
	}
	
	public void init()
	{
		transform.localScale = Vector3.one;
		refresh();
		this.showEnd();
	}

    // Refresh event
    public override void refresh()
    {
		base.refresh();
        portrait.gameObject.SetActive(false);

        // An NPC event's portrait is applied first, and a non-empty portrait on the config then
        // overrides it; with neither, the portrait stays hidden.
        if(eventConfig.hEvent is EventNPC)
        {
            EventNPC npc = (EventNPC)eventConfig.hEvent;
            if(npc.portrait != string.Empty)
            {
                portrait.gameObject.SetActive(true);
                portrait.spriteName = npc.portrait;
                portrait.MakePixelPerfect();
            }
        }

        if(eventConfig.portrait != string.Empty)
        {
            portrait.gameObject.SetActive(true);
            portrait.spriteName = eventConfig.portrait;
            portrait.MakePixelPerfect();
        }

        // The rest sign is shown only for tavern events.
        restPancarte.SetActive(false);
        if(eventConfig.hEvent is EventTavern)
        {
            restPancarte.SetActive(true);
        }

		labelTitle.text = eventConfig.txtTitle;

        // The half-second fade from alpha 0 to 1 runs only when the description changes, so
        // refreshing the same event does not restart the fade.
        if(eventConfigCurrentDescription != eventConfig.txtDescription)
        {
            eventConfigCurrentDescription = eventConfig.txtDescription;
            labelDescription.text = eventConfig.txtDescription;
            labelDescription.alpha = 0;
            TweenParms parms = new TweenParms();
            parms.Prop ("alpha", 1f);
            HOTween.To(labelDescription, 0.5f, parms);
        }
		
        // All pooled buttons are hidden first, and the loop below reactivates one button per shown
        // choice.
        foreach(UIEventBtn eventBtn in btnsChoice)
        {
            eventBtn.gameObject.SetActive(false);
        }

        clicked = false;
        GameObject lastChoice = null;

        // i counts shown choices only, so hidden choices leave no gap and the visible buttons stay
        // packed from the top.
        int i = 0;

	    foreach(UIEventConfigChoice choice in eventConfig.choices)
	    {
            // Only display choice if good item in inventory
            bool show = true;

            // A choice that checks for an item the bag lacks is hidden, except in taverns and
            // blacksmiths, where it stays listed; UIEventBtn.updateButton then disables it because
            // canUse is false.
            if (choice.checkItem && !choice.canUse() && !(this.eventConfig.hEvent is EventTavern) && !(this.eventConfig.hEvent is EventBlacksmith))
            {
                show = false;  
            }

            if (show == false)
            {
                continue;
            }

            UIEventBtn choiceButton = btnsChoice[i];

            choiceButton.gameObject.SetActive(true);
            choiceButton.label.text = choice.txtBtn;
            choiceButton.choice = choice;
            choiceButton.updateButton();
            lastChoice = choiceButton.gameObject;

            i++;
        }
	    
		// to display click spotlight. 
		if (lastChoice != null)
		{
			// The marker follows the last shown button; if no choice is shown, it stays where it
			// was.
			btnChoiceMarker.transform.position = lastChoice.transform.position;
		}

		// Effects and loot refresh after the buttons, and clean then recomputes anchors so the
		// layout fits the blocks' new heights.
		evtEffect.refresh();
		evtLoot.refresh();
		clean();
    }

    override protected void showEnd()
    {
        base.showEnd();
        // Once the window has finished showing, the world map enters EventStarted and controller
        // input is routed to the event interface.
        WorldMapState.GetInstance().changeState(WorldMapState.State.EventStarted);
        Singleton<ControllersManager>.Instance.setInterfaces(ControllersManager.UserInterface.InGameEvent);
    }

    override protected void hideEnd()
    {
        // Clearing the remembered description here makes the next refresh fade the text in, even
        // for the same event; the effect and loot blocks are also emptied and hidden.
        labelDescription.text = string.Empty;
        eventConfigCurrentDescription = string.Empty;
        evtEffect.clean();
        evtLoot.clean();
        clean();

        base.hideEnd();
    }

    // refresh size windows
    public void clean()
    {
        container.GetComponent<UIWidget>().UpdateAnchors();
        evtEffect.GetComponent<UIWidget>().UpdateAnchors();
        evtLoot.GetComponent<UIWidget>().UpdateAnchors();
        btnChoiceContainer.GetComponent<UIWidget>().UpdateAnchors();
    }

    public void skipEffect()
    {
        // This function is called when the event is skiped (assumingly through a click)
    }
}

/*
 * Keeps the list of world map windows on screen and decides how they are grouped, placed, shown
 * and hidden. autoOpen and onClickBtn only push an open state into WorldMapState through
 * triggerState; open does the showing, replacing or pairing windows and recording them in
 * windowsDisplayed. Closing runs close, then UIWindow.close, then hide, which sends the close
 * state, removes the entry and starts the window's hide tween; the tween's end runs the close
 * callback. closeAllState marks bulk closes so remaining windows are not re-centered in between.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWindowManager : Singleton<UIWindowManager>
{
    public enum WORLDUI_WINDOWS
    {
        NONE,
        MERCENARY,
        INVENTORY,
        REST,
        EVENT,
        MAP,
        MERCHANT,
        LEVEL_UP,
        HIRE,
        INTRO,
        BLACKSMITH,
        END,
        GAMEOVER,
        NCPALLQUEST,
        NCPALLQUESTEND,
    }

    /// <summary>
    /// True only during closeAll and closeStatic; hide checks it to skip sliding the next window to
    /// center.
    /// </summary>
    bool closeAllState = false;

    /// <summary>
    /// Order matters: index 0 is the window re-centered after a hide and the one each close loop
    /// takes next.
    /// </summary>
    public List<WORLDUI_WINDOWS> windowsDisplayed = new List<WORLDUI_WINDOWS>();

    public UIWindowManager()
    {

    }

    public void reset()
    {
        this.windowsDisplayed = new List<WORLDUI_WINDOWS>();
        this.closeAllState = false;
    }

    #region WorldMapState
    /// <summary>
    /// EndMap drops all window bookkeeping without hiding anything or sending states.
    /// </summary>
    public void setStateWorld(WorldMapState.State state)
    {
        switch (state)
        {
            case WorldMapState.State.EndMap:
                this.reset();
                break;
        }
    }

    #endregion


    /// <summary>
    /// Returns null for NONE, so callers that go through here with it get a null window.
    /// </summary>
    public UIWindow getWindow(WORLDUI_WINDOWS window)
    {
        switch (window)
        {
            case WORLDUI_WINDOWS.EVENT:
                return UIGame.Instance.eventWindow;
            case WORLDUI_WINDOWS.INTRO:
                return UIGame.Instance.introWindow;
			case WORLDUI_WINDOWS.END:
				return UIGame.Instance.endWindow;
			case WORLDUI_WINDOWS.GAMEOVER:
				return UIGame.Instance.gameoverWindow;
            case WORLDUI_WINDOWS.HIRE:
                return UIGame.Instance.hireWindow;
            case WORLDUI_WINDOWS.MERCENARY:
                return UIGame.Instance.teamWindow;
            case WORLDUI_WINDOWS.LEVEL_UP:
                return UIGame.Instance.levelUpWindow;
            case WORLDUI_WINDOWS.INVENTORY:
                return UIGame.Instance.inventoryWindow;
            case WORLDUI_WINDOWS.MAP:
                return UIGame.Instance.mapWindow;
            case WORLDUI_WINDOWS.MERCHANT:
                return UIGame.Instance.merchantWindow;
            case WORLDUI_WINDOWS.BLACKSMITH:
                return UIGame.Instance.blacksmithWindow;
            case WORLDUI_WINDOWS.REST:
                return UIGame.Instance.restWindow;
            case WORLDUI_WINDOWS.NCPALLQUEST:
                return UIGame.Instance.ncpQuestWindow;
            case WORLDUI_WINDOWS.NCPALLQUESTEND:
                return UIGame.Instance.ncpQuestEndWindow;
            default:
                return null;
        }
    }

    public void triggerState(WORLDUI_WINDOWS window, bool openOrClose)
    {
        // Starts from the player's current state, so windows with no case here (NONE and the two
        // quest windows) send that state again unchanged.
        WorldMapState.State newState = WorldMapState.GetInstance().getPlayerState();

        if (openOrClose)
        {
            switch (window)
            {
                case WORLDUI_WINDOWS.EVENT:
                    newState = WorldMapState.State.EventStart;
                    break;
                case WORLDUI_WINDOWS.INTRO:
                    newState = WorldMapState.State.IntroStart;
                    break;
                case WORLDUI_WINDOWS.END:
                    newState = WorldMapState.State.EndStart;
                    break;
                case WORLDUI_WINDOWS.GAMEOVER:
                    newState = WorldMapState.State.GameoverStart;
                    break;
                case WORLDUI_WINDOWS.HIRE:
                    newState = WorldMapState.State.HireOpen;
                    break;
                case WORLDUI_WINDOWS.MERCENARY:
                    newState = WorldMapState.State.TeamOpen;
                    break;
                case WORLDUI_WINDOWS.LEVEL_UP:
                    newState = WorldMapState.State.LevelUpOpen;
                    break;
                case WORLDUI_WINDOWS.INVENTORY:
                    newState = WorldMapState.State.InventoryOpen;
                    break;
                case WORLDUI_WINDOWS.MAP:
                    newState = WorldMapState.State.MapOpen;
                    break;
                case WORLDUI_WINDOWS.MERCHANT:
                    newState = WorldMapState.State.MerchantOpen;
                    break;
                case WORLDUI_WINDOWS.BLACKSMITH:
                    newState = WorldMapState.State.BlacksmithOpen;
                    break;
                case WORLDUI_WINDOWS.REST:
                    newState = WorldMapState.State.RestOpen;
                    break;
            }
        }
        else
        {
            switch (window)
            {
                case WORLDUI_WINDOWS.EVENT:
                    newState = WorldMapState.State.EventEnd;
                    break;
                case WORLDUI_WINDOWS.INTRO:
                    newState = WorldMapState.State.IntroEnd;
                    break;
                case WORLDUI_WINDOWS.END:
                    newState = WorldMapState.State.EndEnd;
                    break;
                case WORLDUI_WINDOWS.GAMEOVER:
                    newState = WorldMapState.State.GameoverEnd;
                    break;
                case WORLDUI_WINDOWS.HIRE:
                    newState = WorldMapState.State.HireClose;
                    break;
                case WORLDUI_WINDOWS.MERCENARY:
                    newState = WorldMapState.State.TeamClose;
                    break;
                case WORLDUI_WINDOWS.LEVEL_UP:
                    newState = WorldMapState.State.LevelUpClose;
                    break;
                case WORLDUI_WINDOWS.INVENTORY:
                    newState = WorldMapState.State.InventoryClose;
                    break;
                case WORLDUI_WINDOWS.MAP:
                    newState = WorldMapState.State.MapClose;
                    break;
                case WORLDUI_WINDOWS.MERCHANT:
                    newState = WorldMapState.State.MerchantClose;
                    break;
                case WORLDUI_WINDOWS.BLACKSMITH:
                    newState = WorldMapState.State.BlacksmithClose;
                    break;
                case WORLDUI_WINDOWS.REST:
                    newState = WorldMapState.State.RestClose;
                    break;
            }
        }

        // Changing the state is the only effect; no window is shown or hidden here.
        WorldMapState.GetInstance().changeState(newState);
    }

    public void open(WORLDUI_WINDOWS window)
    {
        UIWindow w = this.getWindow(window);

		// MERCENARY and every window not named here share the item window sound; MAP and EVENT
		// have their own.
		if (window == WORLDUI_WINDOWS.MAP) {
            AudioManager.Instance.playStandalone("sfx_ui_map_open");
        } 
        else if (window == WORLDUI_WINDOWS.MERCENARY)
        {
            AudioManager.Instance.playStandalone("sfx_ui_Item_window_open");
        }
		else if (window == WORLDUI_WINDOWS.EVENT)
		{
			AudioManager.Instance.playStandalone("sfx_ui_pop_up");
		}
		else
		{
			AudioManager.Instance.playStandalone("sfx_ui_Item_window_open");
		}

        // A window already in the list is only refreshed: no re-layout and no hiding of the game
        // UI.
        if (windowsDisplayed.Contains(window))
        {
            w.refresh();
            return;
        }

        // On smartphones the rest of the game UI is hidden while windows are open; close shows it
        // again once the list is empty.
        if (AssetUIStorePre.isSmartphone())
            UIGame.Instance.hideUI();

        // Team, merchant and blacksmith layouts first hide every open window silently, so no close
        // states fire for windows being replaced. They then pair the named window on the left with
        // the inventory on the right, which scales in after 0.2 s.
        if (window == WORLDUI_WINDOWS.MERCENARY)
        {
            // Each hide removes entry 0, so this loop ends once the list is empty.
            while (windowsDisplayed.Count > 0)
                this.hide(windowsDisplayed[0], true);

            windowsDisplayed.Add(WORLDUI_WINDOWS.MERCENARY);
            UIWindow wWindow = this.getWindow(WORLDUI_WINDOWS.MERCENARY);
            wWindow.show(UIWindow.WORLDUI_ANCHOR.LEFT);
			
            windowsDisplayed.Add(WORLDUI_WINDOWS.INVENTORY);
            UIWindow iWindow = this.getWindow(WORLDUI_WINDOWS.INVENTORY);
            iWindow.show(UIWindow.WORLDUI_ANCHOR.RIGHT,0.2f);
        }
        else if (window == WORLDUI_WINDOWS.HIRE)
        {
            // HIRE also clears everything silently, but it stands alone at the center, still
            // delayed by 0.2 s.
            while (windowsDisplayed.Count > 0)
                this.hide(windowsDisplayed[0], true);

            windowsDisplayed.Add(WORLDUI_WINDOWS.HIRE);
            UIWindow hWindow = this.getWindow(WORLDUI_WINDOWS.HIRE);
            hWindow.show(UIWindow.WORLDUI_ANCHOR.CENTER,0.2f);
        }
        else if (window == WORLDUI_WINDOWS.MERCHANT)
        {
            while (windowsDisplayed.Count > 0)
                this.hide(windowsDisplayed[0], true);

            windowsDisplayed.Add(WORLDUI_WINDOWS.INVENTORY);
            UIWindow iWindow = this.getWindow(WORLDUI_WINDOWS.INVENTORY);
            iWindow.show(UIWindow.WORLDUI_ANCHOR.RIGHT, 0.2f);

            windowsDisplayed.Add(WORLDUI_WINDOWS.MERCHANT);
            UIWindow wWindow = this.getWindow(WORLDUI_WINDOWS.MERCHANT);
            wWindow.show(UIWindow.WORLDUI_ANCHOR.LEFT);
        }
        else if (window == WORLDUI_WINDOWS.BLACKSMITH)
        {
            while (windowsDisplayed.Count > 0)
                this.hide(windowsDisplayed[0], true);

            windowsDisplayed.Add(WORLDUI_WINDOWS.INVENTORY);
            UIWindow iWindow = this.getWindow(WORLDUI_WINDOWS.INVENTORY);
            iWindow.show(UIWindow.WORLDUI_ANCHOR.RIGHT, 0.2f);

            windowsDisplayed.Add(WORLDUI_WINDOWS.BLACKSMITH);
            UIWindow wWindow = this.getWindow(WORLDUI_WINDOWS.BLACKSMITH);
            wWindow.show(UIWindow.WORLDUI_ANCHOR.LEFT);
        }
        else if (window == WORLDUI_WINDOWS.INVENTORY && windowsDisplayed.Contains(WORLDUI_WINDOWS.LEVEL_UP))
        {
            // Inventory asked for while level up is open: level up closes without re-centering
            // anything, and the inventory takes the right anchor with no delay.
            this.closeStatic(WORLDUI_WINDOWS.LEVEL_UP);

            windowsDisplayed.Add(WORLDUI_WINDOWS.INVENTORY);
            UIWindow iWindow = this.getWindow(WORLDUI_WINDOWS.INVENTORY);
            iWindow.show(UIWindow.WORLDUI_ANCHOR.RIGHT);
        }
        else if (window == WORLDUI_WINDOWS.LEVEL_UP)
        {
            // Level up is added on top of whatever is open, at the right anchor, without hiding
            // anything.
            windowsDisplayed.Add(WORLDUI_WINDOWS.LEVEL_UP);
            UIWindow iWindow = this.getWindow(WORLDUI_WINDOWS.LEVEL_UP);
            iWindow.show(UIWindow.WORLDUI_ANCHOR.RIGHT);
        }
        else
        {
            // Every other window replaces all open ones with non-silent hides, so each sends its
            // close state; the new window then shows at the center.
            while (windowsDisplayed.Count > 0)
                this.hide(windowsDisplayed[0]);

            windowsDisplayed.Add(window);
            w.show();
        }
    }


    public void clean(WORLDUI_WINDOWS window)
    {
        // Windows not in the list are ignored. A listed window vanishes at once, with no sound and
        // no state change.
        if (windowsDisplayed.Contains(window))
        {
            windowsDisplayed.Remove(window);
            UIWindow w = this.getWindow(window);
            w.hideImmediate();
        }
    }

    public bool closeAll()
    {
        // The level up window is hidden directly, even when the list is empty and false is
        // returned.
        UIGame.Instance.levelUpWindow.hide();
        
        if (windowsDisplayed.Count == 0)
            return false;
        
        this.closeAllState = true;
        // close reaches hide synchronously, and hide removes entry 0, so the list shrinks each
        // turn.
        while (windowsDisplayed.Count > 0)
            this.close(windowsDisplayed[0] );
        this.closeAllState = false;
        
        return true;
    }

    public bool closeAllButEvents()
    {
        // While EVENT, REST or INTRO is listed, nothing is closed and false is returned; otherwise
        // closeAll decides.
        if (windowsDisplayed.Contains(WORLDUI_WINDOWS.EVENT))
            return false;
        if (windowsDisplayed.Contains(WORLDUI_WINDOWS.REST))
            return false;
        if (windowsDisplayed.Contains(WORLDUI_WINDOWS.INTRO))
            return false;

        return this.closeAll();
    }

    public bool canInputWorldmap()
    {
        // Uses the same three blocking windows as closeAllButEvents; any other window, or none,
        // allows world map input.
        if (windowsDisplayed.Contains(WORLDUI_WINDOWS.EVENT))
            return false;
        if (windowsDisplayed.Contains(WORLDUI_WINDOWS.REST))
            return false;
        if (windowsDisplayed.Contains(WORLDUI_WINDOWS.INTRO))
            return false;

        return true;
    }

    public void closeStatic( WORLDUI_WINDOWS  window)
    {
        // The flag is set around a single close so that hide does not move the remaining window to
        // center.
        this.closeAllState = true;
        close(window);
        this.closeAllState = false;
    }

    public void close(WORLDUI_WINDOWS window)
    {
        // Runs when the hide tween ends, when other windows may have opened, so the list is
        // checked again. Only when it is empty is the player state sent again (unless the hero is
        // moving) and input switched back to in-game.
        this.close(window, delegate ()
        {
            if (windowsDisplayed.Count == 0)
            {
                if (WorldMap.GetInstance().hero.isMoving == false)
                    WorldMapState.GetInstance().changeState(WorldMapState.GetInstance().getPlayerState());
                ControllersManager.Instance.setInterfaces(ControllersManager.UserInterface.InGame);
            }
        });
    }

    public void close(WORLDUI_WINDOWS window, System.Action callback)
    {
        UIWindow w = this.getWindow(window);
        w.close(delegate ()
        {
            if (callback != null)
            {
                callback();
            }
        });

        // w.close has already run hide, so this count is taken after removal. Closing the last
        // window brings the game UI back on smartphones unless the battle UI is displayed.
        if ( (windowsDisplayed.Count == 0) && BattleUI.Instance.isDisplay == false  && AssetUIStorePre.isSmartphone())
            UIGame.Instance.showUI();
    }

    public void hide(WORLDUI_WINDOWS window)
    {
        this.hide(window, false);
    }

    /// <summary>
    /// silent skips the close state; open uses it when replacing windows.
    /// </summary>
    public void hide(WORLDUI_WINDOWS window, Boolean silent)
    {
		if ( window == WORLDUI_WINDOWS.MAP)
        {
			AudioManager.Instance.playStandalone("sfx_ui_map_close");
		}
        else if (window == WORLDUI_WINDOWS.INVENTORY)
        {
            AudioManager.Instance.playStandalone("sfx_ui_Item_window_close");
        }
        else
        {
            AudioManager.Instance.playStandalone("sfx_ui_Item_window_close");
        }

		if (!silent)
		{
			this.triggerState(window, false);
		}

        windowsDisplayed.Remove(window);
        UIWindow w = this.getWindow(window);
        w.hide();

        // After a single hide, the first remaining window slides to center: closing MERCHANT from
        // [INVENTORY, MERCHANT] moves INVENTORY from x = 180 to 0.
        if (this.closeAllState == false && windowsDisplayed.Count > 0)
        {
            w = this.getWindow(windowsDisplayed[0]);
            w.moveToAnchor(UIWindow.WORLDUI_ANCHOR.CENTER);
        }
    }

    public void onClickBtn(WORLDUI_WINDOWS window)
    {
        // Bottom bar clicks stay blocked until a window's showEnd or hideEnd clears the flag.
        UIBottomBar.blockClick = true;
        // A button toggles: if its window is listed, all windows close, not only that one.
        if (windowsDisplayed.Contains(window))
            this.closeAll();
        else
            this.autoOpen(window);
    }

    public void autoOpen(WORLDUI_WINDOWS  window)
    {
        // A window already in the list is left as it is; otherwise only the open state is sent.
        if (windowsDisplayed.Contains(window))
            return;
        
        this.triggerState(window, true);
    }

    public void autoClose(WORLDUI_WINDOWS window)
    {
        // Only listed windows are closed, so no close state is sent for a window that is not open.
        if (windowsDisplayed.Contains(window) == false)
            return;
        
        this.close(window);
    }

    public void refreshWindows()
    {
        // Refreshes each listed window in list order.
        foreach (WORLDUI_WINDOWS window in windowsDisplayed)
        {
            UIWindow w = this.getWindow(window);
            w.refresh();
        }
    }
}

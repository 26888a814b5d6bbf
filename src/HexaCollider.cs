/*
 * Turns Unity mouse events on a tile collider into world-map actions: in the PlayerFocus state
 * they go to the attached HexaInteraction, and in the Battle state they move the battle rollover
 * to the inherited tileCoord. Each handler returns early while the intro plays, while the
 * world-map UI blocks input, or while the UI camera reports a hovered object, so clicks over the
 * UI never reach the map.
 */
using UnityEngine;

public class HexaCollider : HexaNode
{
    public HexaInteraction interaction;

    void OnMouseDown()
    {
        if (UIIntro.isIntroing)
            return;
        if (interaction == null)
            return;
        if (WorldMapUI.GetInstance().blockInput)
            return;
        if (UICamera.hoveredObject)
            return;
        interaction.onColliderMouseDown();
    }

    void OnMouseUp()
    {
        if (UIIntro.isIntroing)
            return;
        if (interaction == null)
            return;
        if (WorldMapUI.GetInstance().blockInput)
            return;
        if (UICamera.hoveredObject)
            return;
        interaction.onColliderMouseUp();
    }

    /// <summary>
    /// On touch devices a completed tap sets the battle rollover here; on desktops it is set on
    /// hover in OnMouseEnter. The interaction null check sits inside the PlayerFocus branch, so
    /// battle taps still work when no interaction is attached.
    /// </summary>
    void OnMouseUpAsButton()
    {
        if (UIIntro.isIntroing)
            return;

        if (WorldMapUI.GetInstance().blockInput)
            return;
        if (UICamera.hoveredObject)
            return;

        if (WorldMapState.GetInstance().currentState == WorldMapState.State.PlayerFocus)
        {
            if (interaction == null)
                return;
            interaction.onColliderClick();
        }

        if (WorldMapState.GetInstance().currentState == WorldMapState.State.Battle
          && DeviceUtils.isTouch())
        {
            Singleton<BattleInteraction>.Instance.changeRollOverTile(tileCoord);
        }
    }

    /// <summary>
    /// Unity calls this every frame while the pointer stays on the collider, so in PlayerFocus
    /// onColliderMouseOver fires repeatedly through OnMouseEnter, not only on entry.
    /// </summary>
    void OnMouseOver()
    {
        if (UIIntro.isIntroing)
            return;
        
        if (WorldMapUI.GetInstance().blockInput)
            return;
        if (UICamera.hoveredObject)
            return;
        if (WorldMapState.GetInstance().currentState == WorldMapState.State.PlayerFocus)
        {
            OnMouseEnter();
        }
       
    }

    void OnMouseEnter()
    {
        if (UIIntro.isIntroing)
            return;
        if (WorldMapUI.GetInstance().blockInput)
            return;
        if (UICamera.hoveredObject)
            return;
        if (WorldMapState.GetInstance().currentState == WorldMapState.State.PlayerFocus)
        {
            if (interaction == null)
                return;
            interaction.onColliderMouseOver();
        }

        if (WorldMapState.GetInstance().currentState == WorldMapState.State.Battle
           && DeviceUtils.isDesktop())
        {
            Singleton<BattleInteraction>.Instance.changeRollOverTile(tileCoord);
        }
    }

    void OnMouseExit()
    {
        if (UIIntro.isIntroing)
            return;
        if (WorldMapUI.GetInstance().blockInput)
            return;
        if (UICamera.hoveredObject)
            return;
        if (WorldMapState.GetInstance().currentState == WorldMapState.State.PlayerFocus)
        {
            if (interaction == null)
                return;
            interaction.onColliderMouseOut();
        }
    }
}

/*
 * Tracks the hovered tile and wraps mouse button queries, with a one-frame trigger flag that lets
 * a controller count as a left-click release.
 */
using UnityEngine;



public class BattleInteraction : Singleton<BattleInteraction> {

    public Vector3 rollOverTile;
    public bool isTrigger;

    public BattleInteraction() {
    }

    // ROLLOVER
    public void changeRollOverTile(Vector3 tile) {
        if (tile == rollOverTile)
            return;

        rollOverTile = tile;
    }

    public void trigger() {
        isTrigger = true;
    }

    //LateUpdate
    public void LateUpdate() {
        if (isTrigger) {
            isTrigger = false;
        }
    }

    // CLIC
    public bool hasLeftClic() {
        if (Input.GetMouseButton(0))
            return true;

        return false;
    }

    public bool hasLeftClicUp() {
        // A trigger counts as a release only when ControllersManager.hasController is true.
        if (ControllersManager.hasController && isTrigger)
            return true;

        if (Input.GetMouseButtonUp(0))
            return true;

        return false;
    }

    public bool hasLeftClicDown() {
        if (Input.GetMouseButtonDown(0))
            return true;

        return false;
    }

    public bool hasRightClicUp() {
        if (Input.GetMouseButtonUp(1))
            return true;

        return false;
    }

    public bool hasRightClicDown() {
        if (Input.GetMouseButtonDown(1))
            return true;

        return false;
    }
}

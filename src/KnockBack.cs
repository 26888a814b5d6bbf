/*
 * Pushes character up to range tiles in direction. The constructor builds the path immediately
 * from the current tile and stops at the first tile that is unwalkable or out of limits. Each
 * node's range is its step count, and the path is reversed so the farthest tile comes first. If
 * the very first step is blocked, move calls end directly; end invokes endCallback only when it is
 * set.
 */
using UnityEngine;
using System.Collections.Generic;

public class KnockBack {
    public HexaBattleUnit character;
    public HexaConfig.direction direction;
    public int range;
    public System.Action endCallback;
    public List<TileAreaNode> path = new List<TileAreaNode>();
    public KnockBack(HexaBattleUnit _character, HexaConfig.direction _direction, int _range) {
        character = _character;
        direction = _direction;
        range = _range;
        getPath();
    }
    void getPath() {
        path = new List<TileAreaNode>();
        Vector3 currentTile = character.tileCoord;
        for(int i=0;i<range;i++){
            currentTile = TileUtils.getTileDirection(currentTile,direction);
            if (!TileUtils.isWalkable(currentTile) || TileUtils.isOutOfLimit(currentTile)) {
                break;
            } else {
                TileAreaNode newNode = new TileAreaNode(currentTile);
                newNode.range = i+1;
                path.Add(newNode);
            }
        }
        // After the reversal, a full push of range 3 lists nodes with ranges 3, 2 and 1.
        path.Reverse();
    }
    public void move() {
        if (path.Count != 0) {
            character.moveKnockBack(this);
        } else {
            end();
        }
    }
    public void end() {
        if (endCallback != null) {
            endCallback();
        }
    }
}

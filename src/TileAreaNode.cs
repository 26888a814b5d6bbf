/*
 * Holds one tile position in a chain of area nodes. Setting parent also sets that parent's child
 * to this node, so the link runs both ways.
 */
using UnityEngine;

public class TileAreaNode {
    private TileAreaNode _parent;
    public HexaTool.neighboorPos neighboorPos;
    public TileAreaNode child;
    public Vector3 position;
    public int range = 0;

    public TileAreaNode(Vector3 tile)
    {
        position = tile;
    }

    public TileAreaNode parent {
        get { 
            return _parent;
        }
        set {
            _parent = value;
            value.child = this;
        }
    }
}

/*
 * Search node holding a grid position, its step count, and a parent link; setting the parent also
 * makes this node the parent's child, so null cannot be assigned.
 */
using UnityEngine;

public class HexaTileRoadAreaNode
{
	
	public Vector3 position;
	
	public HexaTool.neighboorPos neighboorPos;
	
	public int range;
	
	private HexaTileRoadAreaNode _parent;
	
	public HexaTileRoadAreaNode child;
	
	public HexaTileRoadAreaNode(Vector3 _position)
	{
		position = _position;
	}
	
	public HexaTileRoadAreaNode parent
	{
		get
		{	
			return _parent;			
		}
		set
		{	
			_parent = value;
			value.child = this;			
		}
		
	}
}

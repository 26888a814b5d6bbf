/*
 * Computes which tiles around start can be seen within range by angular shadow casting. Tiles are
 * visited from nearest to farthest, and each tile's angular span, seen from start, is tested
 * against a HexaFOVArc that begins as the full circle. A tile is visible if its span meets the
 * arc, and a tile that checkRemove reports as blocking cuts its span out, so farther tiles behind
 * it fall in shadow. Results go to visibles and notVisibles, which every getFOV clears first, and
 * isInFOV then queries visibles.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;


public class HexaFOVNode
{
	public Vector3 position;
	public int range;
	public HexaFOVNode( Vector3 _position)
	{
		position =_position;
	}
}

public class HexaFOV
{
	/// <summary>
	/// In BATTLE the candidate tiles come from TileArea; any other area uses the cached
	/// HexaTileArea results.
	/// </summary>
	public enum AREA{BATTLE,WORLDMAP};
	/// <summary>
	/// Chooses which tiles block sight in checkRemove.
	/// </summary>
	public enum OBSTACLE{None,NotWalkable,NotWalkableNotCharacterAtRange1,NotWalkableNotCharacter};
	
	public OBSTACLE obstacle = OBSTACLE.NotWalkable;
	public Vector3 start;
	public List<HexaFOVNode> visibles = new List<HexaFOVNode>();
	public List<HexaFOVNode> notVisibles = new List<HexaFOVNode>();
	
	
	public int range;
	/// <summary>
	/// Tiles whose range is at most rangeMin never block sight.
	/// </summary>
	public int rangeMin;
	/// <summary>
	/// Read only under NotWalkableNotCharacterAtRange1, to test whether a unit beyond range 1 is an
	/// ally.
	/// </summary>
	public HexaBattleUnit character;
	public AREA currentArea;
	public HexaFOV ()
	{
		
	}
	public void reset()
	{
		visibles.Clear();
		notVisibles.Clear();
	}
	
	public void getFOV()
	{
		reset();
		
		HexaFOVArc arc_ = new HexaFOVArc(new Vector2( 0,Mathf.PI*2));
		if(currentArea == AREA.BATTLE)
		{
			TileArea ta = new TileArea();
			ta.startTile = start;
			ta.areaRange = range;
			ta.algo = TileArea.Algo.NoDiagonals;
			ta.refresh(true);
			// Sorting by range lets nearer blockers trim the arc before farther tiles are tested;
			// without it, a far tile could be judged before the tile that hides it.
			ta.allowedTiles =  ta.allowedTiles.OrderBy( t => t.range).ToList();
			
			
			// The start is always visible, and the range-0 entry from the area is skipped below so
			// it is not added twice.
			HexaFOVNode node_ = new HexaFOVNode(start);
			node_.range = 0;
			visibles.Add(node_);
			
			foreach(TileAreaNode node  in ta.allowedTiles)
			{
				
				if(node.range == 0) continue;
				
				
				Vector2 angleHexa = angleHexagon(start,node.position);
				HexaFOVArc angleHexaArc_ = new HexaFOVArc(angleHexa);
				
				
				node_ = new HexaFOVNode(node.position);
				node_.range = node.range;
				// Touching ends count as overlap, so a tile is visible while any part of its span
				// is still open.
				if(arc_.fovOverlaps(angleHexaArc_))
				{
					
					
					visibles.Add(node_);
					
					if(checkRemove(node.position,node.range))
					{
						arc_.remove(angleHexaArc_);
					}
					
					
					
				}else{
					notVisibles.Add(node_);
				}
				
				
				
			}
		}else{
			
			// refresh(true) copies the static caches, so HexaTileArea.cacheResult must already
			// have run with at least this range; otherwise only the start becomes visible.
			HexaTileArea area = new HexaTileArea();
			area.startPos = start;
			area.areaRange = range;
			area.returnStart = true;
			area.refresh(true);
			area.allowedTiles =  area.allowedTiles.OrderBy( t => t.range).ToList();
			
			
			HexaFOVNode node_ = new HexaFOVNode(start);
			node_.range = 0;
			visibles.Add(node_);
			
			foreach(HexaTileAreaNode node  in area.allowedTiles)
			{
				
				if(node.range == 0) continue;
				
				
				
				
				// On touch devices every tile in range is visible, and no arc test is done.
				if(DeviceUtils.isTouch())
				{
					node_ = new HexaFOVNode(node.position);
					node_.range = node.range;
					visibles.Add(node_);
					continue;
				}
				
				Vector2 angleHexa = angleHexagon(start,node.position);
				HexaFOVArc angleHexaArc_ = new HexaFOVArc(angleHexa);
				
				
				node_ = new HexaFOVNode(node.position);
				node_.range = node.range;
				
				if(arc_.fovOverlaps(angleHexaArc_))
				{
					
					
					visibles.Add(node_);
					
					if(checkRemove(node.position,node.range))
					{
						arc_.remove(angleHexaArc_);					
					}

				}else{
					notVisibles.Add(node_);
				}
			}
		}
		
	}
	
	
	
	
	
	
	/// <summary>
	/// Runs the same test over a caller-given list in list order, so a blocker only shadows the
	/// nodes after it. checkRemove gets range -1 here, so rangeMin is ignored, and the copied nodes
	/// keep range 0.
	/// </summary>
	public void getFOV(List<HexaFOVNode> nodeVisibles )
	{
		reset();
		
		HexaFOVArc arc_ = new HexaFOVArc(new Vector2( 0,Mathf.PI*2));
		
		HexaFOVNode node_ = new HexaFOVNode(start);
		node_.range = 0;
		visibles.Add(node_);
		
		foreach(HexaFOVNode node  in nodeVisibles)
		{
			
			if(start == node.position) 
			{
				continue;
			}
			
			
			Vector2 angleHexa = angleHexagon(start,node.position);
			HexaFOVArc angleHexaArc_ = new HexaFOVArc(angleHexa);
			
			
			node_ = new HexaFOVNode(node.position);
			
			if(arc_.fovOverlaps(angleHexaArc_))
			{
				
				visibles.Add(node_);
				
				
				if(checkRemove(node.position,-1))
				{
					arc_.remove(angleHexaArc_);
				}
				
				
			}else{
				notVisibles.Add(node_);
			}
			
			
		}
		
	}
	
	
	
	
	/// <summary>
	/// Returns true when the tile at position_ blocks sight. A range of -1 marks an unknown
	/// distance: it skips the rangeMin rule and counts as adjacent for the unit rule below.
	/// </summary>
	private bool checkRemove(Vector3 position_, int range_)
	{
		
		bool isRange = true;
		if(range_ == -1)
		{
			isRange = false;
		}

		if(isRange && range_<= rangeMin) return false; // ok
		
		
		if(currentArea == AREA.BATTLE){
			
			if(obstacle==OBSTACLE.None)
			{
				return false;
			}
			
			
			
			if(obstacle==OBSTACLE.NotWalkable)
			{
				// Walkable tiles and decoration tiles let sight through; any other tile blocks.
				if(  TileUtils.isWalkable(position_))
				{
					return false;
				}
				if(  TileUtils.isDeco(position_))
				{
					return false;
				}
			}
			if(obstacle==OBSTACLE.NotWalkableNotCharacterAtRange1)
			{
				
				if(  TileUtils.isWalkable(position_))
				{
					return false;
				}
				if(  TileUtils.isDeco(position_))
				{
					return false;
				}
				// On a tile that would otherwise block, a living unit lets sight through when it
				// is adjacent or an ally of this.character's team; an enemy farther away blocks.
				HexaBattleUnit charac = UnitsManager.getCharacterAtTileNotDead(position_);
				if(charac != null)
				{
					if((isRange && range_ == 1|| !isRange))
					{
						return false;
					}
					
					if(  this.character.team.isAlly( charac.team))
					{
						return false;
					}
				}
			}
			
			
			if(obstacle==OBSTACLE.NotWalkableNotCharacter)
			{
				if(  TileUtils.isWalkable(position_))
				{
					return false;
				}
				if(  TileUtils.isDeco(position_))
				{
					return false;
				}
				
				// Under this setting a living unit lets sight through at any range.
				HexaBattleUnit charac2 = UnitsManager.getCharacterAtTileNotDead(position_);
				if(charac2 != null)
				{
					
					return false;
				}
			}
			
		}else{
			
			
			if(obstacle==OBSTACLE.None)
			{
				return false;
			}
			
			// On the world map a tile blocks only when it has a sprite that is not walkable; under
			// the two unit-based settings, every tile beyond rangeMin reaches the final true.
			if(obstacle==OBSTACLE.NotWalkable)
			{
				HexaSprite hSprite = TileStore.GetInstance().getHexaSpriteByCoordsReadOnly(position_);
				if(( hSprite == null || hSprite.walkable))
				{
					return false;
				}
			}
			
			
			

		}
		
		return true;
	}
	
	/// <summary>
	/// Returns the smallest and largest angle from start to the target hexagon's corners in
	/// viewport space, which is the angular span the tile covers.
	/// </summary>
	private Vector2 angleHexagon(Vector3 begin , Vector3 end)
	{
		Vector3 beginViewport = HexaTransform.tileToViewPort(begin);
		
		Vector3 endViewport = HexaTransform.tileToViewPort(end);
		
		Vector3[] vertices = HexaTransform.getVertices(endViewport);
		
		float minAngle =0;
		float maxAngle =0;
		
		float[] anglesVertices = new float[vertices.Length];
		for(int i = 0; i <vertices.Length;i++)
		{
			anglesVertices[i] = angleTwoPoints(beginViewport,vertices[i]);
		}
		
		minAngle = Mathf.Min(anglesVertices);
		maxAngle = Mathf.Max(anglesVertices);
		
		
		// A span wider than pi means the corners straddle angle 0. Shifting angles above pi down
		// by 2 pi gives a continuous span with a negative minimum, so 6.2 and 0.1 become about
		// -0.08 and 0.1, and HexaFOVArc then splits it.
		if(maxAngle - minAngle>Mathf.PI)
		{
			for(int i =0; i < anglesVertices.Length;i++)
			{
				if(anglesVertices[i]>Mathf.PI)
				{
					anglesVertices[i]-= (Mathf.PI* 2);
				}
			}
			
			minAngle = Mathf.Min(anglesVertices);
			maxAngle = Mathf.Max(anglesVertices);
			
		}
		
		
		return new Vector2(minAngle,maxAngle);
	}
	
	/// <summary>
	/// Returns the direction angle in the range 0 to 2 pi. Atan alone covers only the right
	/// half-plane, so pi is added when x is negative: (-1,-1) gives pi/4 + pi = 5pi/4, and (1,-1)
	/// gives -pi/4, which is raised to 7pi/4. Equal points give 0.
	/// </summary>
	private float angleTwoPoints(Vector3 begin , Vector3 end)
	{

		Vector3 direction = new Vector3(end.x - begin.x ,end.y - begin.y,0);
		
		float angle = 0;
		if(direction == Vector3.zero)
		{
			angle = 0;
		}else if(direction.x == 0)
		{
			angle = ( Mathf.PI/2 )* (direction.y >0?1:-1);

		}else{
			
			
			angle = Mathf.Atan(direction.y / direction.x);
			
			if(direction.x < 0)
			{
				angle+= Mathf.PI;
			}
		}
		
		if(angle<0) angle+= Mathf.PI*2;
		
		return angle;
	}

	public bool isInFOV (Vector3 tile)
	{
		foreach (HexaFOVNode node in visibles) {
			if (node.position == tile)
				return true;
		}
		
		
		return false;
		
		}
		
}

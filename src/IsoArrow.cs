/*
 * Picks and mirrors the tk2d sprite for one tile of a path arrow on an isometric grid. choosePath
 * turns the offsets from a node to its previous and next grid neighbours into diagonal directions,
 * then draws a bend or straight piece for a middle node and a head for the last node. showArrow
 * draws a head for a given direction. Right-pointing shapes reuse left-pointing art with the x
 * scale set to -1.
 */
using UnityEngine;
using Holoville.HOTween;

public class IsoArrow : HexaBattleSprite
{
	public void choosePath(Vector3 node, Vector3 prevNode, Vector3 nextNode)
	{
		tk2dSprite sprite = GetComponent<tk2dSprite>();
		
		float scaleX = 1;
		
		// Vector3.forward stands for a missing neighbour. With both neighbours present this is a
		// middle node; with only prev present it is the path end; with no prev the sprite is left
		// unchanged.
		if(prevNode != Vector3.forward && nextNode != Vector3.forward)
		{
			// Offsets map to directions as +y TopLeft, +x TopRight, -x BottomLeft, -y BottomRight;
			// a neighbour that is not adjacent leaves TopLeft.
			HexaConfig.direction prevDir = HexaConfig.direction.TopLeft;
			
			if(prevNode.x == node.x && prevNode.y+1 == node.y)
				prevDir = HexaConfig.direction.BottomRight;
			
			if(prevNode.x+1 == node.x && prevNode.y == node.y)
				prevDir = HexaConfig.direction.BottomLeft;
			
			if(prevNode.x-1 == node.x && prevNode.y == node.y)
				prevDir = HexaConfig.direction.TopRight;
			
			if(prevNode.x == node.x && prevNode.y-1 == node.y)
				prevDir = HexaConfig.direction.TopLeft;
			
			
			
			
			HexaConfig.direction nextDir = HexaConfig.direction.TopLeft;
			
			if(nextNode.x == node.x && nextNode.y-1 == node.y)
				nextDir = HexaConfig.direction.TopLeft;
			
			if(nextNode.x-1 == node.x && nextNode.y == node.y)
				nextDir = HexaConfig.direction.TopRight;
			
			if(nextNode.x+1 == node.x && nextNode.y == node.y)
				nextDir = HexaConfig.direction.BottomLeft;
			
			if(nextNode.x == node.x && nextNode.y+1 == node.y)
				nextDir = HexaConfig.direction.BottomRight;
			
			
			
			// Each unordered pair of distinct directions gets one piece. For example, prev at x-1
			// and next at x+1 give BottomLeft and TopRight, which draws the mirrored TL-BR piece;
			// two equal directions set no sprite.
			if (prevDir == HexaConfig.direction.TopLeft && nextDir == HexaConfig.direction.BottomRight || 
				nextDir == HexaConfig.direction.TopLeft && prevDir == HexaConfig.direction.BottomRight)
			{
				sprite.SetSprite("arrowPath-TL-BR");
			}
			
			
			if (prevDir == HexaConfig.direction.TopRight && nextDir == HexaConfig.direction.BottomLeft || 
				nextDir == HexaConfig.direction.TopRight && prevDir == HexaConfig.direction.BottomLeft)
			{
				sprite.SetSprite("arrowPath-TL-BR");
				scaleX = -1;
			}
			
			
			if (prevDir == HexaConfig.direction.TopLeft && nextDir == HexaConfig.direction.BottomLeft || 
				nextDir == HexaConfig.direction.TopLeft && prevDir == HexaConfig.direction.BottomLeft)
			{
				sprite.SetSprite("arrowPath-TL-BL");
			}
			
			
			if (prevDir == HexaConfig.direction.TopRight && nextDir == HexaConfig.direction.BottomRight || 
				nextDir == HexaConfig.direction.TopRight && prevDir == HexaConfig.direction.BottomRight)
			{
				sprite.SetSprite("arrowPath-TL-BL");
				scaleX = -1;
			}
			
			
			if (prevDir == HexaConfig.direction.TopLeft && nextDir == HexaConfig.direction.TopRight || 
				nextDir == HexaConfig.direction.TopLeft && prevDir == HexaConfig.direction.TopRight)
			{
				sprite.SetSprite("arrowPath-TL-TR");
			}
			
			
			if (prevDir == HexaConfig.direction.BottomLeft && nextDir == HexaConfig.direction.BottomRight || 
				nextDir == HexaConfig.direction.BottomLeft && prevDir == HexaConfig.direction.BottomRight)
			{
				sprite.SetSprite("arrowPath-BL-BR");
			}
			
			sprite.scale = new Vector3(scaleX, 1, 0);
		}
		else if(prevNode != Vector3.forward && nextNode == Vector3.forward)
		{
			// The head points away from prev: prev at y-1 means travel toward +y, which is
			// TopLeft, so the TL head is drawn unmirrored.
			if(prevNode.x == node.x && prevNode.y+1 == node.y)
			{
				sprite.SetSprite("arrowPath-TL");
			}
				
			if(prevNode.x+1 == node.x && prevNode.y == node.y)
			{
				sprite.SetSprite("arrowPath-TL");
				scaleX = -1;
			}
				
			if(prevNode.x-1 == node.x && prevNode.y == node.y)
			{
				sprite.SetSprite("arrowPath-BL");
			}
			
			if(prevNode.x == node.x && prevNode.y-1 == node.y)
			{
				sprite.SetSprite("arrowPath-BL");
				scaleX = -1;
			}
				
			sprite.scale = new Vector3(scaleX, 1, 0);
		}
	}
	
	/// <summary>
	/// Uses the same art and mirroring as the path head drawn by choosePath.
	/// </summary>
	public void showArrow (HexaConfig.direction direction)
	{
		tk2dSprite sprite = GetComponent<tk2dSprite>();
		
		float scaleX = 1;
		
		if(direction == HexaConfig.direction.BottomLeft)
		{
			sprite.SetSprite("arrowPath-BL");
		}
		
		if(direction == HexaConfig.direction.BottomRight)
		{
			sprite.SetSprite("arrowPath-BL");
			scaleX = -1;
		}
		
		if(direction == HexaConfig.direction.TopLeft)
		{
			sprite.SetSprite("arrowPath-TL");
		}
		
		if(direction == HexaConfig.direction.TopRight)
		{
			sprite.SetSprite("arrowPath-TL");
			scaleX = -1;
		}
			
		sprite.scale = new Vector3(scaleX, 1, 0);
	}
	
}

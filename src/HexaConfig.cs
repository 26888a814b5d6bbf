/*
 * Shared static settings for the hex map: cell sizes, the hexagon outline, depth layers, animation
 * names, and the six hex directions with their opposites. Every member is a static field that can
 * be reassigned, so a change made anywhere is seen by every reader.
 */
using UnityEngine;

public class HexaConfig
{

	public static Vector3 cellSize = new Vector3(132,102,0);
	public static Vector3 offset = new Vector3(66,77,0);
	/// <summary>
	/// Six corners of a pointed-top hexagon, listed clockwise from the lower-left corner; the
	/// outline is 6.6 units wide and 5.1 units high.
	/// </summary>
	public static Vector3[] hexaVertices = new Vector3[]{
		new Vector3 (-3.3f,-1.275f,0),
		new Vector3 (-3.3f,1.275f,0),
		new Vector3 (0f,2.55f,0),
		new Vector3 (3.3f,1.275f,0),
		new Vector3 (3.3f,-1.275f,0),
		new Vector3 (0f,-2.55f,0)
	};

	public static int pixelsPerMeter = 20;
	
	/// <summary>
	/// Depth values per drawing layer, running from 0 for the ground down to -30 for building
	/// colliders; their relative order sets how the layers stack along z.
	/// </summary>
	public static float zIndexGround = -0.0f;
	public static float zIndexUI = -0.6f;

	public static float zIndexBGDeco = -1.1f;	
	public static float zIndexUnit = -2.0f;
	public static float zIndexFGDeco = -3.0f;
	
	public static float zIndexBatimentBG = -5.0f;
	public static float zIndexBatimentGround = -10.0f;
	public static float zIndexBatimentUI = -12.0f;
	public static float zIndexBatimentDeco = -20.0f;
	public static float zIndexBatimentCollider = -30.0f;
	
	/// <summary>
	/// Animation name parts: three view suffixes, six action names, and the name of the trigger for
	/// an attack hit.
	/// </summary>
	public static string animationFace = "_face";
	public static string animationBack = "_back";
	public static string animationProfil = "_profil";

	public static string animationStand = "stand";
	public static string animationRun = "run";
	public static string animationAttackMelee = "atk";
	public static string animationAttackRange = "range";
	public static string animationHit  = "wound";
	public static string animationDead  = "death";

	public static string animationTriggerAttackHit = "hit";

	/// <summary>
	/// Values run from 0 to 6, and None stands for no direction.
	/// </summary>
	public enum direction {None = 0, TopLeft = 1 , TopRight = 2 , Left = 3 ,Right = 4 , BottomLeft = 5 , BottomRight = 6 }; 

	/// <summary>
	/// Maps each direction to its opposite, so TopLeft gives BottomRight and Left gives Right;
	/// None, or any value outside the six, gives None.
	/// </summary>
	public static direction getInverseDirection(direction dir)
	{
		if(dir==direction.BottomLeft) return direction.TopRight; 
		if(dir==direction.BottomRight) return direction.TopLeft; 
		if(dir==direction.Right) return direction.Left; 
		if(dir==direction.TopRight) return direction.BottomLeft; 
		if(dir==direction.TopLeft) return direction.BottomRight; 
		if(dir==direction.Left) return direction.Right; 
		
		return direction.None;
	}
}

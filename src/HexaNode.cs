/*
 * MonoBehaviour base for objects placed on the hex grid. It tracks the tile coordinate, sets the z
 * position from the tile so overlapping sprites sort by depth, and applies a temporary offset.
 * updateTileCoord records the resting local position that changeShifPos adds its shift to.
 */
using UnityEngine;

public class HexaNode : MonoBehaviour
{
	public Vector3 tileCoord;
	public float zPos ;
	public bool overrideZSorting =false;
	public Vector3 tileZCoord;
	public Vector3 tileSize = new Vector3(1,1,1);

	[System.NonSerialized]
	public Vector3 shiftPos = Vector3.zero;
	
	/// <summary>
	/// Resting local position saved by updateTileCoord; it stays zero until that method first runs.
	/// </summary>
	protected Vector3 beforeShiftPos = Vector3.zero;
	
	protected bool enableZsorting = true;

	public virtual void Awake()
	{
		zPos = transform.localPosition.z;
		shiftPos = Vector3.zero;
	}

	public virtual void Start()
	{

	}
	
	public virtual void initSprite()
	{
		zPos = transform.localPosition.z;
		
		shiftPos = Vector3.zero;
	}

	public virtual void changeShifPos(Vector3 shift)
	{
		shiftPos = shift;
		
		transform.localPosition = beforeShiftPos + shiftPos;		
	}
	
	public virtual void teleport(Vector3 dest)
	{
		Vector3 pos = HexaTransform.tileToViewPort (dest);
		transform.position =pos;
		this.updateTileCoord (dest);
		

	}
	

	public virtual void updateTileCoord(Vector3 tile)
	{
		if (tile != tileCoord) {
							tileCoord = tile;
							if (!overrideZSorting) {
										tileZCoord = new Vector3(1,1,0);
				
							}
							if (enableZsorting) {
										updateZSorting ();
							}
				}
		
		

		// Saved after z sorting, so a later shift keeps the sorted depth.
		beforeShiftPos = transform.localPosition;
			
	}
	
	public virtual void updateZSorting()
	{
		if (!overrideZSorting) {
			tileZCoord.x = tileSize.x;
			tileZCoord.y = tileSize.y;
		} 
		// Depth comes from the footprint's far corner tile, which is tileCoord plus size minus
		// one, so a 2-by-3 object at (4,4) uses (5,6). zPos, captured in Awake, is the base the
		// corner's depth is added to.
		Vector3 posTileMaxZ = new Vector3 (tileCoord.x + tileZCoord.x-1, tileCoord.y + tileZCoord.y-1 , 0);
		
		Vector3 posPixelMax = HexaTransform.tileToViewPort (posTileMaxZ);
		transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y, zPos + posPixelMax.z);
		
	}


}

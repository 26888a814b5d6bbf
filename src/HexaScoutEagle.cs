/*
 * A walkable battle sprite whose eagle image faces its direction of travel. Its effect zone is
 * pinned to the hex background depth, and show and hide also switch the whole GameObject on or
 * off.
 */
using UnityEngine;

public class HexaScoutEagle : HexaBattleSprite {
	
	public tk2dSprite eagle;
	public GameObject fxZone;

	public override void initSprite()
	{
		base.initSprite();

		walkable = true;

		fxZone.transform.position = new Vector3(fxZone.transform.position.x, fxZone.transform.position.y, BattleConfig.zHexaBG);
	}

	public override void moveTo(Vector3 dest, System.Action callback)
	{
		var nextPos = HexaTransform.tileToViewPort(dest) + Singleton<BattleData>.Instance.offsetMapPosition;

		// Moving left leaves the sprite unflipped; moving right, or not moving in x, flips it.
		if(transform.position.x > nextPos.x)
			eagle.FlipX = false;
		else
			eagle.FlipX = true;


		base.moveTo(dest, callback);
	}


	public override void show ()
	{
		base.show();
		
		gameObject.SetActive(true);
	}
	
	public override void hide ()
	{
		base.hide();
		
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Depth is forced to zero instead of being derived from the tile.
	/// </summary>
	public override void updateZSorting()
	{
		base.transform.position = new Vector3(transform.position.x, transform.position.y, 0f);
	}

}

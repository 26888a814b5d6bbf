/*
 * Holds a battle tile position and its viewport coordinates, with depth flattened to zero.
 */
using UnityEngine;

public class ControllersBattleTile
{

	public Vector3 tile;
	public Vector3 coords;

	public ControllersBattleTile(Vector3 _tile)
	{
		tile = _tile;

		coords = HexaTransform.tileToViewPort(tile);
		coords.z = 0;
	}

}

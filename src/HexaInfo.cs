/*
 * A battle sprite that shows and hides by switching its GameObject on and off, and holds a unit
 * reference and a tk2dSprite.
 */
using UnityEngine;

public class HexaInfo : HexaBattleSprite
{
	public 	HexaBattleUnit	character;
	public	tk2dSprite		sprite;
	
	public override void show()
	{
		gameObject.SetActive(true);
	}
	
	public override void hide()
	{
		gameObject.SetActive(false);
	}

	public override void updateZSorting()
	{
		transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
	}
}

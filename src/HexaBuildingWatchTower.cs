/*
 * Tower sprite shown with a given transparency and hidden by deactivating its GameObject.
 */
using UnityEngine;

public class HexaBuildingWatchTower : HexaBattleSprite
{
	public void show(float alpha)
	{
		tk2dSprite sprite = GetComponent<tk2dSprite>();
		sprite.color = new Color(1f,1f,1f,alpha);
		base.show ();
		gameObject.SetActive(true);
	}

	public override void hide ()
	{
		base.hide ();
		gameObject.SetActive(false);
	}
}

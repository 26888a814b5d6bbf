/*
 * Copy of a unit's current sprite frame, drawn with an adjustable alpha.
 */
using UnityEngine;

public class HexaMageGhost : HexaBattleSprite
{
	public HexaMageGhost ()
	{
	}

	public void changeGhost (HexaBattleUnit unit)
	{
		tk2dSprite tonto = unit.characterSprite.GetComponent<tk2dSprite> ();
		tk2dSprite mageGhost = GetComponent<tk2dSprite> ();

		// Copies the collection, frame and facing from the unit's character sprite, so the ghost
		// shows the same pose.
		mageGhost.Collection = tonto.Collection;
		mageGhost.spriteId = tonto.spriteId;
		mageGhost.FlipX = tonto.FlipX;
	}

	public void show (float alpha)
	{
		tk2dSprite sprite = GetComponent<tk2dSprite> ();
		sprite.color = new Color (1f, 1f, 1f, alpha);
		base.show ();
		gameObject.SetActive (true);
	}

	public override void hide ()
	{
		base.hide ();
		gameObject.SetActive (false);
	}
}

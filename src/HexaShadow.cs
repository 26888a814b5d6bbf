/*
 * Draws a round ground shadow under a linked battle sprite, choosing the sprite by style and
 * following the linked sprite's position and height.
 */
using UnityEngine;

public class HexaShadow : HexaBattleNode
{
	public Style 				currentStyle;
	public HexaBattleSprite		linkedSprite;
	
	public enum Style
    {
		None,
		Round,
		RoundSoft
	}
	
	public void setStyle(Style style)
	{
		if (style == currentStyle)
		{
			return;
		}
		currentStyle 			= style;
		
		linkedSprite.shadowStyle = style;
		
		string newSprite	= string.Empty;
		
		gameObject.SetActive(true);
		
		switch(style)
		{
			case Style.Round:			newSprite = "shadow-round";			break;
			case Style.RoundSoft:		newSprite = "shadow-round-soft";	break;
			// None deactivates the object and leaves newSprite empty, so no sprite is set.
			case Style.None:			gameObject.SetActive(false);		break;
		}
		
		if (newSprite != string.Empty)
		{
			tk2dSprite sprt				= GetComponent<tk2dSprite>();
			sprt.SetSprite(newSprite);
		}
	}
	
	public void updateShadow()
	{
		Vector3 pos 			= linkedSprite.gameObject.transform.position;
		pos.z					= BattleConfig.zShadow;
		transform.position		= pos;
		
		float baseScale			= 0.8f;
		float addedScale		= 0.1f;
		// Scale grows with the sprite's height offset: a shiftPos.y of 0 gives 0.8, and a
		// shiftPos.y of 2 gives 1.0.
		float currentScale		= baseScale + linkedSprite.shiftPos.y * addedScale;
		transform.localScale	= new Vector3(currentScale, currentScale, currentScale);
	}
	
	/// <summary>
	/// show and hide change only the alpha; the object stays active either way.
	/// </summary>
	public void show()
	{
		tk2dSprite sprt				= GetComponent<tk2dSprite>();
		sprt.color					= new Color(1, 1, 1, 1);
	}
	
	public void hide()
	{
		tk2dSprite sprt				= GetComponent<tk2dSprite>();
		sprt.color					= new Color(0, 0, 0, 0);
	}
}

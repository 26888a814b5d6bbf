/*
 * Positions a shadow sprite under a HexaCharacter. setStyle picks the sprite, copies the style to
 * the character and deactivates the shadow for None. updateShadow follows the character, offset by
 * shadowShiftY, with local z relative to its zPos and a fixed scale of 0.8.
 */
using UnityEngine;

public class HexaWorldShadow : HexaNode {
	public Style currentStyle;
	public HexaCharacter linkedSprite;

	public enum Style{
		None,
		Round,
		RoundSoft
	}

	public void setStyle(Style style){
		// A repeated style returns early, so it does not reactivate a hidden shadow.
		if (style == currentStyle)
			return;
		currentStyle = style;
		linkedSprite.shadowStyle = style;
		string spriteName = string.Empty;
		base.gameObject.SetActive (true);
		switch (style) {
		case Style.Round:
			spriteName = "shadow-round";
			break;
		case Style.RoundSoft:
			spriteName = "shadow-round-soft";
			break;
		case Style.None:
			base.gameObject.SetActive (false);
			break;
		default:
			break;
		}
		// None leaves the name empty, so the sprite is left unchanged.
		if (spriteName != string.Empty) {
			tk2dSprite sprite = base.GetComponent<tk2dSprite>();
			sprite.SetSprite(spriteName);	
		}
	}

	public void updateShadow(){
		Vector3 pos = linkedSprite.transform.position;
		pos.y += linkedSprite.shadowShiftY;
		base.transform.position = pos;
		base.transform.localPosition = new Vector3(base.transform.localPosition.x, base.transform.localPosition.y , zPos  - linkedSprite.zPos);
		float scal =  0.8f;
		float sx = scal;
		base.transform.localScale = new Vector3 (sx,sx,sx);
	}

	public void show(){
		base.gameObject.SetActive (true);
	}
	
	public void hide(){
		base.gameObject.SetActive (false);
	}
}

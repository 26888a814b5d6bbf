/*
 * Leave button of the merchant window: while it is enabled, it swaps its label's text and outline
 * colours on hover and release, and a click closes every window through the window manager.
 */
using UnityEngine;

public class UIMerchantBtnOk: Button {
	public UILabel label;

	// Interaction
	protected override void OnHover (bool isOver){
		base.OnHover (isOver);
		if(!isEnabled){
			return;
		}		
		if(isOver){
			// On hover the text turns white with a dark brown outline. Leaving hover restores
			// brown text with a white outline.
			label.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			label.effectColor = new Color(64/255.0f, 36/255.0f, 10/255.0f, 1.0f);
		}else{
			label.color = new Color(64/255.0f, 36/255.0f, 10/255.0f, 1.0f);
			label.effectColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		}
	}

	protected override void OnPress (bool isDown){
		base.OnPress (isDown);
		if(!isEnabled){
			return;
		}		
		if(!isDown){
			// Releasing restores the resting brown-on-white colours, wherever the pointer is.
			label.color = new Color(64/255.0f, 36/255.0f, 10/255.0f, 1.0f);
			label.effectColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		}
	}

	public override void OnClicked ()
	{
		base.OnClicked ();
	if(!isEnabled){
			return;
		}
		// The resting colours are reapplied before closing, so the label looks normal the next
		// time the window opens.
		label.color = new Color(64/255.0f, 36/255.0f, 10/255.0f, 1.0f);
		label.effectColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);

		// Close every windows
		Singleton<UIWindowManager>.Instance.closeAll ();
	}
}

/*
 * Wide button with the hover bump that also swaps its label text and outline colours on hover and
 * release, and uses the dialogue hover sound.
 */
using UnityEngine;

public class UIBtnWide:ButtonBump{
    public UILabel label;

	protected override void  hoverSound ()
	{
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_menu_hover_dialogue", gameObject);
	}
	
	protected override void OnHover(bool isOver)
	{
        base.OnHover(isOver);
		if(!isEnabled) return;
		updateTextColor(isOver);
	}
	
	public virtual void updateTextColor(bool isOver)
	{
		// Disabled gives grey text with a white outline; hovered gives white text with a dark
		// brown outline; otherwise the hovered colours are swapped.
		if(!isEnabled)
		{
			label.color = new Color(127f/255f,127f/255f,127f/255f,1);
			label.effectColor = new Color(1,1,1,1);
		}else if(isOver)
		{
			label.color = new Color(1,1,1,1);
			label.effectColor = new Color(64f/255f,36f/255f,10f/255f,1);
		}
		else 
		{
			label.color = new Color(64f/255f,36f/255f,10f/255f,1);
			label.effectColor = new Color(1,1,1,1);
		}
	}

	protected override void  OnPress (bool isDown)
	{
        base.OnPress(isDown);
		if(!isEnabled) return;
		if(!isDown)
		{
			label.color = new Color(64f/255f,36f/255f,10f/255f,1);
			label.effectColor = new Color(1,1,1,1);
		}
	}
}

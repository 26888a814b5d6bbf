/*
 * Options button that resets its target's color to white after every base hover change.
 */
using UnityEngine;

public class UIMenuIngameBtnOptions : UIBtnWide
{
	protected override void OnHover(bool isOver)
	{
		base.OnHover (isOver);

		target.color = new Color(1, 1, 1);
	}

	public override void OnClicked()
	{
		base.OnClicked();
	}
}

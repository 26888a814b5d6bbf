/*
 * Tutorial window buttons: after the base Button click handling, each one forwards to the UITuto
 * singleton to close the window or move one page back or forward.
 */
using UnityEngine;




public class UITutoClose : Button
{
	public override void OnClicked()
	{
		base.OnClicked();
		
		UnitySingletonPersistent<UITuto>.Instance.hide();

	}

}


public class UITutoNext : Button
{
	public override void OnClicked()
	{
		base.OnClicked();

		UnitySingletonPersistent<UITuto>.Instance.changePage(1);


	}
	
}


public class UITutoPrev : Button
{
	public override void OnClicked()
	{
		base.OnClicked();

		UnitySingletonPersistent<UITuto>.Instance.changePage(-1);


	}
	
}

/// <summary>
/// Declines profile deletion. It hides the confirmation on the current options window and shows the
/// option content again once the hide tween completes.
/// </summary>
public class BtnDeleteProfileNo : ButtonBump
{
	public override void OnClicked()
	{
		base.OnClicked();
		UIWindowOptions options = null;
		options = ((!GameConfig.inGame) ? Singleton<UIMenu>.Instance.windowOptions : UnitySingletonPersistent<UIGame>.Instance.windowOptions);
		options.windowDeleteProfile.hide(delegate
		{
			options.showOption();
		});
	}
}

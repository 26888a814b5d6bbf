/// <summary>
/// Uses every AchievementEngine default unchanged: name list, empty calls and in-game screen.
/// </summary>
public class AchievementGameCenterIOS : AchievementEngine
{
	public AchievementGameCenterIOS() : base() {
	}	
}

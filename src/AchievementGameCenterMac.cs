/// <summary>
/// Adds nothing to AchievementEngine, so all of its default behaviour applies unchanged.
/// </summary>
public class AchievementGameCenterMac : AchievementEngine
{
	public AchievementGameCenterMac() : base() {
	}	
}

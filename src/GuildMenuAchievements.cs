/*
 * Menu button that opens the achievement UI through the achievement library, and is disabled at
 * start when that library has no engine.
 */
using UnityEngine;

public class GuildMenuAchievements : UIBtnWide
{
	public override void Start () {
		if (Singleton<AchievementLibrary>.Instance.engine == null) {
			isEnabled = false;
		}
	}

	public override void OnClicked() {
		base.OnClicked();

		Singleton<AchievementLibrary>.Instance.showAchievementUI();
	}

}

using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void Job01_Start_boots_to_the_menu_level() {
		FirstScene.Load();

		Assert.True(Host.RunUntil(() => Host.LevelsLoaded.Contains("UIMenu"), 10f));
		Assert.Equal(new[] { "UIMenu", "UIGame", "UIBattle" }, Host.LevelsLoaded.ToArray());
		Assert.Equal(dataFolder, GameSave.rootPath);
		Assert.True(MetaGame.GetInstance().hasSpearmanA);
		// The new profile got its first persistent save.
		Assert.True(Singleton<GameSave>.Instance.hasPersistant());
		// The UI camera that the inventory drags its icons through is a camera.
		Assert.NotNull(UICamera.mainCamera);
	}
}

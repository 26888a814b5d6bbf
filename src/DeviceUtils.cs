using UnityEngine;

/// <summary>
/// Chooses between the touch and the mouse/keyboard controls. GameConfig.simulateControl overrides
/// the choice; with Simulate.None it follows the build type, then the platform.
/// </summary>
public static class DeviceUtils {

	/// <summary>
	/// Called every frame by Button.Update, so it only reads static fields.
	/// </summary>
	static public bool isTouch() {
		switch (GameConfig.simulateControl) {
			case GameConfig.Simulate.Touch:
				return true;
			case GameConfig.Simulate.MouseKeyBoard:
			case GameConfig.Simulate.Console:
				return false;
		}
		if (GameConfig.buildType == GameConfig.BUILD_TYPE.TOUCH || GameConfig.buildType == GameConfig.BUILD_TYPE.AMAZON_MOBILE) {
			return true;
		}
		return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
	}

	/// <summary>
	/// False on Android and iOS: GuildMenuQuit tests this first and the Android platform after.
	/// </summary>
	static public bool isDesktop() {
		switch (GameConfig.simulateControl) {
			case GameConfig.Simulate.MouseKeyBoard:
				return true;
			case GameConfig.Simulate.Touch:
			case GameConfig.Simulate.Console:
				return false;
		}
		if (isTouch()) {
			return false;
		}
		switch (GameConfig.buildType) {
			case GameConfig.BUILD_TYPE.STANDALONE:
			case GameConfig.BUILD_TYPE.STEAM:
			case GameConfig.BUILD_TYPE.MACAPPSTORE:
			case GameConfig.BUILD_TYPE.HUMBLE_BUNDLE:
				return true;
		}
		return Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.LinuxPlayer;
	}
}

// The host's part of the first scene, which Unity would load from the build: the boot objects and
// their wiring, kept with DontDestroyOnLoad as the scene keeps them.
using UnityEngine;

public static class FirstScene
{
	/// <summary>Creates the profile and player objects (LoadSave) and GameManager, with the UI camera
	/// (a Camera with its UICamera), panel, sprite and label it uses and the settings, platform and
	/// achievement managers that live across levels beside it.</summary>
	public static GameManager Load() {
		LoadSave();

		GameObject root = new GameObject("GameManager");
		Object.DontDestroyOnLoad(root);
		GameManager manager = root.AddComponent<GameManager>();
		root.AddComponent<GameConfig>();
		root.AddComponent<PlatformLibrary>();
		root.AddComponent<AchievementLibrary>();
		GameObject camera = Child(root, "Camera");
		camera.AddComponent<Camera>();
		manager.cameraUI = camera.AddComponent<UICamera>();
		manager.panel = Child(manager.cameraUI.gameObject, "Panel").AddComponent<UIPanel>();
		manager.background = Child(manager.panel.gameObject, "Background").AddComponent<UISprite>();
		manager.label = Child(manager.panel.gameObject, "Label").AddComponent<UILabel>();
		return manager;
	}

	/// <summary>The object named and tagged "Persistant" (MetaGame), the one named and tagged
	/// "Player" (Player, Army, Bag, WorldFloorStore, WorldTime), and GameSave holding both.</summary>
	public static GameSave LoadSave() {
		GameObject persistant = Root("Persistant");
		persistant.AddComponent<MetaGame>();

		GameObject player = Root("Player");
		player.AddComponent<Player>();
		player.AddComponent<Army>();
		player.AddComponent<Bag>();
		player.AddComponent<WorldFloorStore>();
		player.AddComponent<WorldTime>();

		GameSave save = new GameObject("GameSave").AddComponent<GameSave>();
		Object.DontDestroyOnLoad(save.gameObject);
		save.persistant = persistant;
		save.player = player;
		return save;
	}

	static GameObject Root(string name) {
		GameObject go = new GameObject(name);
		go.tag = name;
		Object.DontDestroyOnLoad(go);
		return go;
	}

	static GameObject Child(GameObject parent, string name) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}
}

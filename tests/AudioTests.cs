using UnityEngine;
using Xunit;

/// <summary>Job 39 (audio: AudioManager, AudioEmitter, AudioParam* through the FMOD stand-in).</summary>
public class AudioTests : GameTest
{
	[Fact]
	public void Job39_Title_music_and_the_buses_follow_the_profile_settings() {
		Tagged("Persistant").AddComponent<MetaGame>();
		GameConfig.setVolume(0.3f);
		GameConfig.setSoundFX(0.7f);
		AudioManager manager = Manager("music_title", "event:/music/title");
		GameObject guild = Tagged("Guild");

		// What GuildState's Begin does on the title screen (its UIGame/BattleUI scene part aside).
		manager.playStandalone("music_title", guild);
		// Passing each stored level back through its change method is what sets the bus faders.
		// The music and ambience buses are expected at 0.3, the effect buses at 0.7.
		GameConfig.changeVolume(GameConfig.getVolume());
		GameConfig.changeSoundFX(GameConfig.getSoundFX());

		FMOD.Studio.System system = FMOD_StudioSystem.instance.System;
		foreach (string bus in new[] { "bus:/MUSIC", "bus:/AMB", "bus:/SFX_VERB", "bus:/Reverb" })
			Assert.Equal(0.3f, system.buses[bus].faderLevel);
		foreach (string bus in new[] { "bus:/SFX", "bus:/SFX/UI", "bus:/SFX/SKILLS", "bus:/SFX/ATTACKS" })
			Assert.Equal(0.7f, system.buses[bus].faderLevel);
		AudioAsset title = manager.getAsset("music_title");
		Assert.True(title.isPlaying);
		Assert.Equal("event:/music/title", title.evt.path);
		Assert.True(title.evt.isPlaying);

		// Leaving for a saved game stops it (GuildState LoadGame), rewound and fading out.
		manager.stopStandAlone("music_title", guild);
		Assert.False(title.isPlaying);
		Assert.False(title.evt.isPlaying);
		Assert.Equal(FMOD.Studio.STOP_MODE.ALLOWFADEOUT, title.evt.lastStopMode);
	}

	[Fact]
	public void Job39_Rain_parameter_follows_the_weather_and_falls_silent_in_battle() {
		// With a standalone build the rain value reaches the event parameter; the touch-device
		// test leaves buildType as it is and expects the parameter to stay at 0.
		GameConfig.buildType = GameConfig.BUILD_TYPE.STANDALONE;
		Tagged("Player").AddComponent<WorldTime>();
		WorldMapState state = Tagged("ManagerWorldMap").AddComponent<WorldMapState>();
		state.currentState = WorldMapState.State.PlayerFocus;
		Manager("amb_world", "event:/amb/world", typeof(AudioParamRain));
		GameObject hero = new GameObject("Hero");
		AudioEmitter.Add(hero);
		AudioEmitter.Get(hero).addAsset("amb_world");
		AudioEmitter.Get(hero).play("amb_world");
		FMOD.Studio.EventInstance evt = AudioEmitter.Get(hero).getAsset("amb_world").evt;

		WorldTime.GetInstance().currentWeather = WorldTime.WeatherState.Rain;
		// 2.5 seconds is long enough for the rain tween to finish, so the parameter is exactly 1
		// and not close to it.
		Host.Run(2.5f);
		Assert.Equal(1f, evt.parameters["rain"].value);

		// The weather is still rain here; the battle state alone brings the target down to 0.
		state.currentState = WorldMapState.State.Battle;
		Host.Run(2.5f);
		Assert.Equal(0f, evt.parameters["rain"].value);

		state.currentState = WorldMapState.State.PlayerFocus;
		Host.Run(2.5f);
		Assert.Equal(1f, evt.parameters["rain"].value);

		WorldTime.GetInstance().currentWeather = WorldTime.WeatherState.Snow;
		Host.Run(1f);
		// Sampled one second into the change to snow, the value is mid-fade, strictly inside 0.01
		// to 0.99; after 2.5 seconds in all it has reached 0.
		float fading = evt.parameters["rain"].value;
		Host.Run(1.5f);
		Assert.InRange(fading, 0.01f, 0.99f);
		Assert.Equal(0f, evt.parameters["rain"].value);
		NoExceptions();
	}

	[Fact]
	public void Job39_Touch_devices_do_not_send_the_rain_value_and_unknown_sounds_are_ignored() {
		Tagged("Player").AddComponent<WorldTime>();
		Tagged("ManagerWorldMap").AddComponent<WorldMapState>().currentState = WorldMapState.State.PlayerFocus;
		AudioManager manager = Manager("amb_world", "event:/amb/world", typeof(AudioParamRain));
		GameObject hero = new GameObject("Hero");
		AudioEmitter.Add(hero);
		AudioEmitter.Get(hero).addAsset("amb_world");
		// A name the manager does not hold, added to the emitter and played standalone, must throw
		// nothing and leave no asset behind.
		AudioEmitter.Get(hero).addAsset("no_such_sound");
		AudioEmitter.Get(hero).play("amb_world");
		manager.playStandalone("no_such_sound");

		WorldTime.GetInstance().currentWeather = WorldTime.WeatherState.Rain;
		Host.Run(2.5f);

		AudioAsset copy = AudioEmitter.Get(hero).getAsset("amb_world");
		// The emitter works on its own copy of the manager's asset, so the rain component read
		// below is the copy's.
		Assert.NotSame(manager.getAsset("amb_world"), copy);
		Assert.Null(AudioEmitter.Get(hero).getAsset("no_such_sound"));
		// The tween reaches 1 on the copy's AudioParamRain, yet the event parameter stays 0: the
		// value is computed but not sent on this build type.
		Assert.Equal(1f, copy.GetComponent<AudioParamRain>().tweenValue1);
		Assert.Equal(0f, copy.evt.parameters["rain"].value);
		NoExceptions();
	}

	// ---- helpers ----

	/// <summary>The AudioManager with one asset child (as the Init scene holds them).</summary>
	static AudioManager Manager(string assetName, string path, params System.Type[] parameters) {
		GameObject root = new GameObject("AudioManager");
		// The root stays inactive while the asset child, its FMODAsset and its parameter
		// components are added. AudioManager's Awake therefore runs only at the SetActive(true)
		// below, once all of them are in place.
		root.SetActive(false);
		GameObject child = new GameObject(assetName);
		child.transform.parent = root.transform;
		AudioAsset asset = child.AddComponent<AudioAsset>();
		asset.asset = ScriptableObject.CreateInstance<FMODAsset>();
		asset.asset.name = assetName;
		asset.asset.path = path;
		asset.assetName = assetName;
		asset.needInCamera = false;
		foreach (System.Type parameter in parameters) child.AddComponent(parameter);
		AudioManager manager = root.AddComponent<AudioManager>();
		root.SetActive(true);
		return manager;
	}
}

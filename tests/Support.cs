using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one process-wide host: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Base of the tests: a fresh host and an empty data folder for each test.</summary>
public abstract class GameTest : IDisposable
{
	protected readonly string dataFolder;

	protected GameTest() {
		Host.Reset();
		dataFolder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dataFolder);
		Application.persistentDataPathOverride = dataFolder;
		UnityEngine.Random.seed = 1234;
		// Statics that a boot or a floor change leaves behind.
		GameConfig.firstLoad = true;
		GameSave.idCurrentFloor = 0;
	}

	public virtual void Dispose() {
		Host.Reset();
		try { Directory.Delete(dataFolder, true); } catch (IOException) { }
	}
}

/*
 * Starts FMOD unless sound is disabled, and turns sound off if the low-level binary fails to load.
 * It then waits one frame and additively loads the Init scene, or InitWide on smartphones.
 */
using FMOD.Studio;
using UnityEngine;
using System.Collections;

public class	FMODInit : Singleton<FMODInit> {
	public void	Start() {
		if (GameConfig.DISABLE_SOUND == false) {
			FMOD_StudioSystem.instance.gameObject.SetActive(true);
			if (UnityUtil.ForceLoadLowLevelBinary() == false)
				GameConfig.DISABLE_SOUND = true;
		}
		StartCoroutine(launch());
	}

	public IEnumerator	launch() {
		yield return 0;
		if (AssetUIStorePre.isSmartphone())
			Application.LoadLevelAdditive("InitWide");
		else
			Application.LoadLevelAdditive("Init");
	}
}

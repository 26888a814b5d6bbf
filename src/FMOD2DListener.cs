/*
 * FMOD listener that loads banks on enable only when loadBanks is set, and turns itself off when
 * sound is disabled. On every frame it places the listener at this object, with z fixed at 80.
 */
using FMOD.Studio;
using UnityEngine;

public class	FMOD2DListener : FMOD_Listener {
	public bool loadBanks;

	protected override void	OnEnable() {
		if (this.loadBanks)
			base.OnEnable();
	}

	void	Awake() {
		if (GameConfig.DISABLE_SOUND)
			this.enabled = false;
	}
	
	void Update () {
		ATTRIBUTES_3D attributes = UnityUtil.to3DAttributes(this.gameObject, null);
		attributes.position.z = 80;
		FMOD_StudioSystem.instance.System.setListenerAttributes (attributes);
	}
}

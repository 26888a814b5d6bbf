/*
 * Halves the particle start colours when the tile leaves the field of view and doubles them when
 * it returns. fovState makes repeated calls do nothing, so each halving is paired with one
 * doubling.
 */
using UnityEngine;

public class HexaSpriteContainerFX : MonoBehaviour {

	public HexaSprite hSprite;
	public bool fovState = true;

	public void inFOV() {
		if (fovState) {
			return;
		}
		fovState = true;
		ParticleSystem[] particleSystems = GetComponentsInChildren<ParticleSystem>();
		foreach (ParticleSystem x in particleSystems) {
			x.startColor = new Color(x.startColor.r*2, x.startColor.g*2, x.startColor.b*2, x.startColor.a*2);
		}
	}
	
	public void outFOV() {
		if (!fovState) {
			return;
		}
		fovState = false;
		ParticleSystem[] particleSystems = GetComponentsInChildren<ParticleSystem>();
		foreach (ParticleSystem x in particleSystems) {
			x.startColor = new Color(x.startColor.r/2, x.startColor.g/2, x.startColor.b/2, x.startColor.a/2);
		}
	}
}

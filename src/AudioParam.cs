/*
 * Base for components that drive one parameter on an AudioAsset's event. update is the shared
 * gate: subclasses call it first and skip their own work when it returns false.
 */
using UnityEngine;

public class	AudioParam : MonoBehaviour {
	[System.NonSerialized]
	protected AudioAsset	asset = null;
	
	public virtual void	init(AudioAsset asset_) {
		this.asset = asset_;
	}

	public virtual bool	update() {
		if (GameConfig.DISABLE_SOUND)
			return (false);
		if (this.asset == null)
			return (false);
		if (this.asset.isPlaying == false)
			return (false);
		// Only assets flagged needInCamera are gated on this object's position being in the world
		// camera's view.
		if (this.asset.needInCamera && WorldCamera.GetInstance().viewPoint(this.transform.position) == false)
			return (false);
		return (true);
	}
}

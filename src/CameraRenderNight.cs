/*
 * Camera night-effect base: activate and deactivate toggle the component's enabled flag, while
 * init, updateSettings and setNight do nothing.
 */
using UnityEngine;

public class CameraRenderNight : MonoBehaviour {
	
	public CameraRenderNight() {
	}
	
	public virtual void init() {
	}
	
	public virtual void activate() {
		this.enabled = true;
	}
	
	public virtual void deactivate() {
		this.enabled = false;
	}
	
	public virtual void updateSettings() {
	}
	
	public virtual void setNight( float night ) {
	}
}

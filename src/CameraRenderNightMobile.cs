/*
 * Darkens the view with a full-screen sprite overlay whose alpha follows the night value. The
 * overlay is visible only while the component is active. init sizes and hides it, updateSettings
 * sets its tint while keeping its alpha, and setNight sets its alpha at a throttled rate.
 */
using UnityEngine;

public class CameraRenderNightMobile : CameraRenderNight {
	public tk2dSprite bgWhite;
	private float lastTimeRefresh;
	
	public CameraRenderNightMobile() {
	}
	
	public override void init() {
		base.init();
		float fakeX = 1;
		if (tk2dSystem.CurrentPlatform == "2x") {
			fakeX = 2;
		}
		if (tk2dSystem.CurrentPlatform == "0.5x") {
			fakeX = 0.5f;
		}
		
		Camera c = this.GetComponent<Camera>();
		// The scale is the camera's pixel size divided by the platform factor, e.g. a 2048-pixel
		// width on the 2x platform gives 1024.
		bgWhite.transform.localScale = new Vector3( c.pixelWidth/fakeX, c.pixelHeight/fakeX, 1 );
		bgWhite.color = new Color( 0, 0, 0, 0 );
		bgWhite.gameObject.SetActive( false );
		
		this.lastTimeRefresh = 0;
	}
	
	public override void activate() {
		base.activate();
		bgWhite.gameObject.SetActive( true );
	}
	
	public override void deactivate() {
		base.deactivate();
		bgWhite.gameObject.SetActive( false );
	}
	
	public override void updateSettings() {
		bgWhite.color = new Color( 0, 12/255f, 37/255f, bgWhite.color.a );
	}
	
	public override void setNight( float night ) {
		// Calls within 0.1 s of the last accepted one are dropped, so the final value in a quick
		// burst may not be applied.
		if( Time.realtimeSinceStartup - this.lastTimeRefresh < 0.1f ) {
			return;
		}
		
		this.lastTimeRefresh = Time.realtimeSinceStartup;
		
		base.setNight( night );
		
		// night 0.5 gives an alpha of 0.2; night 1 gives 0.4.
		float alphaBg = Mathf.Lerp( 0, 0.4f, night );
		bgWhite.color = new Color( bgWhite.color.r, bgWhite.color.g, bgWhite.color.b, alphaBg );
	}
}

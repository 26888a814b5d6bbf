/*
 * Applies a color-grading image effect to the camera through a material built from curShader.
 * updateSettings loads fixed night grading values and sets amount to zero, and setNight then
 * drives only the _Amount parameter. Update pushes every grading field to the material each frame,
 * so changes made to those fields take effect on the next frame.
 */
using UnityEngine;

public class CameraRenderNightPC : CameraRenderNight {
	public Shader curShader;
	private Material curMaterial;
	
	public float brightnessAmount = 1.0f;
	public float saturationAmount = 1.0f;
	public float contrastAmount = 1.0f;
	public Vector4 shadows = new Vector4( 0, 0, 0, 0 );
	public Vector4 midtones = new Vector4( 0, 0, 0, 0 );
	public Vector4 hilights = new Vector4( 0, 0, 0, 0 );
	public float amount = 1.0f;
	
	private float nightBrightnessAmount = 0.73f;
	private float nightSaturationAmount = 0.27f;
	private float nightContrastAmount = 1.06f;
	private Vector4 nightShadows = new Vector4( -0.0f, -0.0f, 0.1f, 0.0f );
	private Vector4 nightMidtones = new Vector4( -0.0f, -0.0f, 0.1f, 0.0f );
	private Vector4 nightHilights = new Vector4( -0.0f, -0.0f, 0.1f, 0.0f );
	
	public CameraRenderNightPC() {
	}
	
	
	/// <summary>
	/// The material is created from curShader on first use, is hidden from the scene and from
	/// saving, and is reused after that.
	/// </summary>
	private Material material {
		get {
			if( this.curMaterial == null ) {
				this.curMaterial = new Material( this.curShader );
				this.curMaterial.hideFlags = HideFlags.HideAndDontSave;
			}
			return this.curMaterial;
		}
	}
	
	public override void init() {
		base.init();
	}
	
	public override void activate() {
		base.activate();
	}
	
	public override void deactivate() {
		base.deactivate();
	}
	
	public override void updateSettings() {
		this.brightnessAmount = this.nightBrightnessAmount;
		this.saturationAmount = this.nightSaturationAmount;
		this.contrastAmount = this.nightContrastAmount;
		this.shadows = this.nightShadows;
		this.midtones = this.nightMidtones;
		this.hilights = this.nightHilights;
		// amount starts at 0 here, and setNight later replaces it with the night value.
		this.amount = 0;
		
		this.material.SetFloat( "_SaturationAmount", this.saturationAmount );
		this.material.SetFloat( "_BrightnessAmount", this.brightnessAmount );
		this.material.SetFloat( "_ContrastAmount", this.contrastAmount );
		this.material.SetVector( "_Shadows", this.shadows );
		this.material.SetVector( "_Midtones", this.midtones );
		this.material.SetVector( "_Hilights", this.hilights );
		this.material.SetFloat( "_Amount", this.amount );
	}
	
	public override void setNight( float night ) {
		base.setNight( night );
		this.amount = night;
		this.material.SetFloat( "_Amount", night );
	}
	
	/// <summary>
	/// Without a shader the frame is copied unchanged; with one, it passes through the grading
	/// material.
	/// </summary>
	private void OnRenderImage( RenderTexture sourceTexture, RenderTexture destTexture ) {
		
		if( this.curShader != null ) {
			Graphics.Blit( sourceTexture, destTexture, this.material );
		}
		else {
			Graphics.Blit( sourceTexture, destTexture );
		}
	}
	
	/// <summary>
	/// This re-sends every field each frame, so a value written straight to the material without
	/// also updating its field is overwritten here.
	/// </summary>
	public void Update() {
		
		this.material.SetFloat( "_SaturationAmount", this.saturationAmount );
		this.material.SetFloat( "_BrightnessAmount", this.brightnessAmount );
		this.material.SetFloat( "_ContrastAmount", this.contrastAmount );
		this.material.SetVector( "_Shadows", this.shadows );
		this.material.SetVector( "_Midtones", this.midtones );
		this.material.SetVector( "_Hilights", this.hilights );
		this.material.SetFloat( "_Amount", this.amount );
	}
}

/*
 * Wall that blocks its tile and plays its sound while shown, stopping the sound when hidden or
 * deleted.
 */
using UnityEngine;

public class HexaBuildingWall : HexaBuilding
{
	public AudioAsset fxSound;
	public override void initSprite ()
	{
		base.initSprite ();
		walkable = false;
		AudioEmitter.Add (gameObject);
		// Registers the wall's sound on its own audio emitter and keeps a handle to it for show,
		// hide and delete.
		AudioEmitter.Get (gameObject).addAsset ("sfx_erus_wind_wall");
		fxSound = AudioEmitter.Get (gameObject).getAsset ("sfx_erus_wind_wall");
	}

	public void show(float alpha)
	{
		gameObject.SetActive (true);
		base.show ();
		// Playing only when idle keeps repeated show calls from restarting the sound.
		if (fxSound.isPlaying == false)
			fxSound.play ();
	}

	public override void hide ()
	{
		base.hide ();
		fxSound.stop ();
		gameObject.SetActive (false);
	}

	public override void delete ()
	{
		fxSound.stop ();
		base.delete ();
	}

}

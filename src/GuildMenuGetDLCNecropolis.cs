/*
 * Main-menu button offering the Necropolis DLC. check shows it with a pulse only when the full
 * game is owned, MetaGame allows the DLC and the DLC isn't owned yet. In every other case the
 * button stays hidden. Clicking it moves the guild to the GetDLCNecropolis state. The pulse is a
 * looping HOTween sequence kept in seqActivate.
 */
using UnityEngine;

using Holoville.HOTween;
using Holoville.HOTween.Core;

public class GuildMenuGetDLCNecropolis : UIBtnWide
{
	Sequence seqActivate;
	
	public override void Start() {
		base.Start();
		check();
	}
	
	public void check () {
		// Hiding the button first means every early return leaves it off; without the full game it
		// stays hidden whatever the DLC status is.
		gameObject.SetActive(false);
		
		if (!Singleton<PlatformLibrary>.Instance.engine.hasFullGame())
			return;
		
		if (MetaGame.GetInstance().canHaveDLCNecropolis() && !Singleton<PlatformLibrary>.Instance.engine.hasDLCNecropolis()) {
			gameObject.SetActive(true);
			startBump(1.02f);
		}
	}
	
	protected override void clickSound() {
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_menu_select", gameObject);
	}
	
	public override void OnClicked() {
		base.OnClicked();
		GuildState.GetInstance().changeState(GuildState.State.GetDLCNecropolis);
	}
	
	public void startBump (float scale) {
		// Killing the old sequence keeps repeated calls from stacking loops on the same transform.
		if (seqActivate != null)
			seqActivate.Kill();
		
		SequenceParms sequencesParms = new SequenceParms();
		
		//Loops and LoopType belong to SequenceParms, no TweenParms
		sequencesParms.Loops(-1, LoopType.Yoyo);
		
		//Creates a sequence using the sequence parms
		seqActivate = new Sequence(sequencesParms);
		
		TweenParms tweenParms = new TweenParms();
		// With scale 1.02 and infinite yoyo loops, localScale swings between its starting value
		// and 1.02 in 0.3 s halves.
		tweenParms.Prop("localScale", Vector3.one * scale);
		tweenParms.Ease(EaseType.EaseOutSine);
		
		seqActivate.Append(HOTween.To(transform, 0.3f, tweenParms));
		
		seqActivate.Play();
	}
	
	public void stopBump () {
		if (seqActivate != null)
			seqActivate.Kill();
		
		transform.localScale = Vector3.one;
	}
	
	/// <summary>
	/// Stops the endless sequence when the button is destroyed.
	/// </summary>
	void OnDestroy () {
		stopBump();
	}
}

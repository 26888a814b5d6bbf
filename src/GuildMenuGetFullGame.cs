/*
 * Main-menu button offering the full game. check shows it with a pulse only while the platform
 * reports the full game as not owned, and hides it otherwise. Clicking it moves the guild to the
 * GetFullGame state. The pulse is a looping HOTween sequence kept in seqActivate, which is killed
 * before a restart and on destroy.
 */
using UnityEngine;

using Holoville.HOTween;
using Holoville.HOTween.Core;

public class GuildMenuGetFullGame : UIBtnWide
{
	Sequence seqActivate;

	public override void Start() {
		base.Start();
		check();
	}

	public void check () {
		// Hiding the button first means an owned full game leaves it inactive through the early
		// return.
		gameObject.SetActive(false);

		if (Singleton<PlatformLibrary>.Instance.engine.hasFullGame())
			return;

		gameObject.SetActive(true);
		startBump(1.02f);
	}

	protected override void clickSound() {
		UnitySingletonPersistent<AudioManager>.Instance.playStandalone("sfx_ui_menu_select", gameObject);
	}

	public override void OnClicked() {
		base.OnClicked();
		GuildState.GetInstance().changeState(GuildState.State.GetFullGame);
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
		// With scale 1.02, the yoyo loop swings localScale between its starting value and 1.02,
		// each half taking 0.3 s.
		tweenParms.Prop("localScale", Vector3.one * scale);
		tweenParms.Ease(EaseType.EaseOutSine);

		seqActivate.Append(HOTween.To(transform, 0.3f, tweenParms));

		seqActivate.Play ();
	}
	
	public void stopBump () {
		if (seqActivate != null)
			seqActivate.Kill();

		transform.localScale = Vector3.one;
	}

	void OnDestroy () {
		stopBump();
	}
}

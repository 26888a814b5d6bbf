/*
 * An arrow on the world map that points toward one hex neighbour and, when clicked, hands itself
 * to WorldMapUI. setDirection chooses the sprite and a one-unit offset, tweenDest. show then,
 * unless read-only, activates the object and starts an endless back-and-forth tween from the
 * current local position toward that offset, so direction and position must be set before show.
 * hide kills that tween and deactivates the object.
 */
using UnityEngine;
using Holoville.HOTween;

public class HexaArrowDirection : HexaInteraction {

	public HexaTool.neighboorPos currentDirection;
	public Vector3 tweenDest = Vector3.zero;
	private Sequence seqActivate;
	public bool readOnly;

	/// <summary>
	/// Resets the tint to opaque white; a direction outside the six cases keeps the previous sprite
	/// and tweenDest.
	/// </summary>
	public void setDirection(HexaTool.neighboorPos direction) {
		currentDirection = direction;

		tk2dSprite iSprite = GetComponent<tk2dSprite>();
		iSprite.color = new Color(1, 1, 1, 1);

		switch (currentDirection) {
		case HexaTool.neighboorPos.Right:
			iSprite.SetSprite("ui-arrow-r");
			tweenDest = new Vector3(1, 0, 0);
			break;
		case HexaTool.neighboorPos.BottomLeft:
			iSprite.SetSprite("ui-arrow-tr");
			tweenDest = new Vector3(-1, -1, 0);
			break;
		case HexaTool.neighboorPos.BottomRight:
			iSprite.SetSprite("ui-arrow-tl");
			tweenDest = new Vector3(1, -1, 0);
			break;
		case HexaTool.neighboorPos.Left:
			iSprite.SetSprite("ui-arrow-l");
			tweenDest = new Vector3(-1, 0, 0);
			break;
		case HexaTool.neighboorPos.TopLeft:
			iSprite.SetSprite("ui-arrow-br");
			tweenDest = new Vector3(-1, 1, 0);
			break;
		case HexaTool.neighboorPos.TopRight:
			iSprite.SetSprite("ui-arrow-bl");
			tweenDest = new Vector3(1, 1, 0);
			break;
		}
	}

	public override void teleport(Vector3 dest) {
		base.teleport(dest);
		updateZSorting();
	}

	public void show(bool readOnly_) {
		base.show();
		readOnly = readOnly_;
		// Read-only arrows return before activation, so no bobbing tween is started.
		if (readOnly) {
			return;
		}
		gameObject.SetActive(true);
		initSequence();
	}

	private void initSequence() {
		/* Init sequence */
		if (seqActivate != null) {
			// Killing the old sequence keeps repeated show calls from stacking tweens on the same
			// transform.
			seqActivate.Kill();
		}

		/* Create lvlup sequence */
		SequenceParms parms = new SequenceParms()
			.Loops(-1, LoopType.Yoyo);
		seqActivate = new Sequence(parms);
		/* Activate previous */
		TweenParms tweenParms;
		// Yoyo with -1 loops plays forever. Example: at (5,2,0) facing Right, the arrow bobs
		// between (5,2,0) and (6,2,0), 0.3 s each way.
		tweenParms = new TweenParms()
			.Prop("localPosition", transform.localPosition+tweenDest)
				.Ease(EaseType.EaseInSine);
		seqActivate.Append(HOTween.To(transform, 0.3f, tweenParms));
		seqActivate.Play();
	}

	public override void hide() {
		base.hide();
		gameObject.SetActive(false);

		/* Stop last play */
		if (seqActivate != null) {
			seqActivate.Kill();
		}
	}

	/* Mouse up events */
	public override void onColliderClick() {
		// Later clicks are ignored while isClicked stays set.
		if (isClicked) {
			return;
		}
		isClicked = true;
		WorldMapUI.GetInstance().clickOnArrow(this);
	}

	/* Press events (touchdown, touchup) */
	protected override void press(bool isDown) {
		base.press(isDown);
		if (isDown) {
			// Shrinks to 0.9 scale in 0.05 s while pressed and returns to full scale on release.
			TweenScale.Begin(gameObject, 0.05F, Vector3.one * 0.9F);
		} else {
			TweenScale.Begin(gameObject, 0.05F, Vector3.one);
		}
	}

	public override bool rollover() {
		if (base.rollover()) {
			return true;
		}
		return false;
	}
	public override bool rollout() {
		if (base.rollout()) {
			return true;
		}
		return false;
	}

	public override void updateZSorting() {
		// Forces world z to 0 after each teleport, whatever depth the move left.
		transform.position = new Vector3(transform.position.x, transform.position.y, 0);
	}
}

/*
 * Base class for objects placed on hex tiles. It registers dynamic sprites with BattleData and
 * creates an optional shadow. It also keeps BattleData's record of blocking elements matched to
 * the sprite's tile when the sprite teleports, moves or is deleted. Only non-walkable sprites are
 * tracked there, so walkable must be set before a move. It adds a hook for an interaction menu, a
 * tweened moveTo with a completion callback, and alpha and scale blink effects, each kept in a
 * HOTween sequence with a flag that stops them stacking.
 */
using UnityEngine;
using Holoville.HOTween;
using System;

public class HexaBattleSprite : HexaBattleNode
{
	/// <summary>
	/// Options for the click menu, rebuilt on each showInteraction.
	/// </summary>
	public HexaTileOptionConfig interactionConfig;
	public bool interactive = false;
	protected Sequence seqBlink;
	/// <summary>
	/// True while seqBlink runs; guards both start and stop.
	/// </summary>
	protected bool blinkActive = false;
	protected Sequence seqBlinkScale;
	protected bool blinkScaleActive = false;
	/// <summary>
	/// Sprite scale captured in initSprite; the scale blink starts from it and returns to it.
	/// </summary>
	protected Vector3 blinkScaleStart = Vector3.zero;
	/// <summary>
	/// Non-walkable sprites occupy their tile in BattleData, so their moves are copied there.
	/// </summary>
	public bool walkable = true;
	public HexaShadow.Style shadowStyle;
	protected HexaShadow shadow;
	/// <summary>
	/// World units per second for moveTo.
	/// </summary>
	public float speed = 14.28f;
	/// <summary>
	/// Read in Awake, so it must be set before the object wakes, for example on the prefab.
	/// </summary>
	public bool isDynamic = true;
	public bool isVisible = false;

	/// <summary>
	/// Callback saved by moveTo and run by endMoveTo.
	/// </summary>
	public System.Action callbackMoveTo;

	public override void Awake ()
	{
		base.Awake ();
		if (isDynamic)
			BattleData.Instance.addDynamicSprite (this);
	}

	public override void initSprite ()
	{
		base.initSprite ();
		
		if (shadowStyle != HexaShadow.Style.None) {
			// The shadow is parented to the UI layer, not to this sprite. It is placed on the tile
			// here and refreshed through updateShadow each frame.
			GameObject go = GameObject.Instantiate (Library.Instance.prefabShadow) as GameObject;
			shadow = go.GetComponent<HexaShadow> ();
			go.transform.parent = UILayer.Instance.transform;
			shadow.teleport (tileCoord);
			shadow.linkedSprite = this;
			shadow.setStyle (shadowStyle);
		}
		tk2dSprite linkedTk2d = GetComponent<tk2dSprite> ();
		if (linkedTk2d != null)
			blinkScaleStart = linkedTk2d.scale;
	}

    public virtual void Update()
    {
		// The shadow exists only when a style is set, matching the check in initSprite.
		if (shadowStyle != HexaShadow.Style.None)
			shadow.updateShadow ();
    }

    public virtual bool canInteract()
    {
        if (!isInteractive())
            return false;
        // Interaction also requires the active unit to stand on an adjacent tile.
        if (!TileUtils.tileIsNextTo(UnitsManager.Instance.activeUnit.tileCoord, tileCoord))
            return false;
        return true;
    }

    public virtual bool isInteractive()
    {
        return interactive;
    }

    /// <summary>
    /// menu to show when we click on the element
    /// </summary>
    public virtual void showInteraction()
    {
        // Creates a fresh config for this tile; fillInteraction adds options to it before it is
        // displayed.
        interactionConfig = new HexaTileOptionConfig(tileCoord);
        fillInteraction();
        displayInteraction();
    }

    /// <summary>
    /// here you can add your interaction options
    /// </summary>
    public virtual void fillInteraction()
    {

    }

    void displayInteraction()
    {
        Library.Instance.prefabTileOptions.displayOptions(interactionConfig);
    }

    public override void teleport(Vector3 dest)
    {
        // Teleporting onto the same tile does nothing, so no move is recorded in BattleData.
        if (tileCoord == dest)
            return;
        // Saved before base.teleport changes the tile, so BattleData knows where the element came
        // from.
        Vector3 oldCoord = tileCoord;
        base.teleport(dest);
        if (!walkable)
            BattleData.Instance.moveElement(oldCoord, dest);
    }

    /// <summary>
    /// Moves to the specified destination, then perform the callback.
    /// </summary>
    /// <param name='dest'>
    /// Destination.
    /// </param>
    /// <param name='callback'>
    /// Callback.
    /// </param>
    public virtual void moveTo(Vector3 dest, System.Action callback)
    {
        callbackMoveTo = callback;

        Vector3 oldCoord = tileCoord;
        // The tile coordinate changes at once, before the tween, so game logic sees the
        // destination while the sprite is still travelling.
        tileCoord = dest;
        if (!walkable && oldCoord != dest)
            BattleData.Instance.moveElement(oldCoord, dest);
        Vector3 v = HexaTransform.tileToViewPort(tileCoord) + BattleData.Instance.offsetMapPosition;
        // Only x and y are tweened; depth is kept.
        v.z = transform.position.z;
        updateZSorting();

        TweenParms parms = new TweenParms();
        parms.Prop("position", v);
        parms.Ease(EaseType.Linear);
        parms.OnComplete(endMoveTo);

        // Duration grows with distance so the speed stays constant. For example, 7.14 units at
        // 14.28 takes 0.5 s.
        float time = Vector3.Distance(v, transform.position) / speed;
        HOTween.To(transform, time, parms);
    }

    public void endMoveTo()
    {
        // Depth is updated again on arrival, now that the position has changed.
        updateZSorting();          
        if (callbackMoveTo != null)
            callbackMoveTo();        
    }

    public virtual void show()
    {
        isVisible = true;
    }

    public virtual void hide()
    {
        isVisible = false;
    }

    public virtual void startBlink()
    {
        startBlink(-1);
    }

    public virtual void startBlink(int loop)
    {
        if (blinkActive == true)
            return;

        tk2dSprite linkedSprite = GetComponent<tk2dSprite>();
        // Starts from full opacity so the tween runs from alpha 1 to 0.5.
        linkedSprite.color = new Color(linkedSprite.color.r, linkedSprite.color.g, linkedSprite.color.b, 1); ;
        float blinkTime = 0.2f;

        SequenceParms seqParms = new SequenceParms();

        // A loop count of -1 runs forever. A finite count ends with stopBlink, which restores full
        // opacity and clears the flag.
        seqParms.Loops(loop, LoopType.Yoyo);
        if (loop != -1)
            seqParms.OnComplete(() => { stopBlink(); });

        seqBlink = new Sequence(seqParms);
        TweenParms parms = new TweenParms();
        // The target keeps the color and sets alpha to 0.5.
        parms.Prop("color", new Color(linkedSprite.color.r, linkedSprite.color.g, linkedSprite.color.b, 0.5f));
        parms.Ease(EaseType.Linear);
        seqBlink.Append(HOTween.To(linkedSprite, blinkTime, parms));
        seqBlink.Play();

        blinkActive = true;
    }

    public virtual void stopBlink()
    {
        if (blinkActive == false)
            return;

        // Killing the sequence stops the tween, and alpha is then set back to 1.
        seqBlink.Kill();
        tk2dSprite linkedSprite = GetComponent<tk2dSprite>();
        linkedSprite.color = new Color(linkedSprite.color.r, linkedSprite.color.g, linkedSprite.color.b, 1); ;
        blinkActive = false;
    }

    public virtual void startBlinkScale()
    {
        startBlinkScale(-1);
    }

    public virtual void startBlinkScale(int loop)
    {
        if (blinkScaleActive == true)
            return;

        tk2dSprite linkedSprite = GetComponent<tk2dSprite>();
        linkedSprite.color = new Color(linkedSprite.color.r, linkedSprite.color.g, linkedSprite.color.b, 1);
        // Resets to the captured scale so repeated blinks do not grow from an already enlarged
        // size.
        linkedSprite.scale = blinkScaleStart;
        float blinkTime = 0.2f;

        SequenceParms seqParms = new SequenceParms();

        seqParms.Loops(loop, LoopType.Yoyo);
        if (loop != -1)
            seqParms.OnComplete(() => { stopBlinkScale(); });

        seqBlinkScale = new Sequence(seqParms);
        TweenParms parms = new TweenParms();
        parms.Prop("color", new Color(linkedSprite.color.r, linkedSprite.color.g, linkedSprite.color.b, 0.5f));
        // Scale rises to 110% of the start scale while alpha falls to 0.5.
        parms.Prop("scale", blinkScaleStart * 1.1f);
        parms.Ease(EaseType.Linear);
        seqBlinkScale.Append(HOTween.To(linkedSprite, blinkTime, parms));
        seqBlinkScale.Play();

        blinkScaleActive = true;
    }

    public virtual void stopBlinkScale()
    {
        if (blinkScaleActive == false)
            return;

        seqBlinkScale.Kill();
        tk2dSprite linkedSprite = GetComponent<tk2dSprite>();
        linkedSprite.color = new Color(linkedSprite.color.r, linkedSprite.color.g, linkedSprite.color.b, 1);
        // Returns both scale and alpha to their resting values.
        linkedSprite.scale = blinkScaleStart;
        blinkScaleActive = false;
    }

    public virtual void delete()
    {
        // Removes the sprite from BattleData's dynamic list and from its tile entry before
        // destroying the GameObject.
        BattleData.Instance.deleteDynamicSprite(this);
        BattleData.Instance.deleteElement(tileCoord);
        if (gameObject != null)
            Destroy(gameObject);
    }


}

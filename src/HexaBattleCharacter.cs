/*
 * Drives a battle unit's tile-by-tile movement, its directional sprite animations with frame-event
 * callbacks, its half-transparent invisible state and its colour blink. A move fills moveQueue,
 * which is consumed from its tail: moveStep tweens or teleports to the tail tile, endMoveStep pops
 * it, and checkTile runs a tile check whose callback either steps again or schedules one of three
 * end methods chosen by knockBack and isForcedMove. The animator's event and completion hooks,
 * bound in Awake, consume the triggers dictionary and end callback that playAnimation stores.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HexaBattleCharacter : HexaBattleSprite
{

    /// <summary>
    /// Set by startMove and cleared only in endMove; while true, move and moveForced refuse new
    /// requests.
    /// </summary>
    public bool isMoving = false;
    /// <summary>
    /// Path still to walk; the next tile is always the last entry, read in moveStep and removed in
    /// endMoveStep.
    /// </summary>
    public List<TileAreaNode> moveQueue = new List<TileAreaNode>();
    /// <summary>
    /// Non-null only during a knockback move; it stops the facing change, forces the animated
    /// branch and routes the end to endMoveKnockBack.
    /// </summary>
    protected KnockBack knockBack;
    /// <summary>
    /// Set by moveForced; selects endMoveForced as the end step and keeps steps animated even
    /// outside the player's view.
    /// </summary>
    protected bool isForcedMove = false;
    protected Action forcedMoveCallback;
    /// <summary>
    /// Tile left by the latest animated step, used as the source when moving the occupancy entry in
    /// BattleData.
    /// </summary>
    public Vector3 lastTileMove;
    public HexaConfig.direction direction;
    public SkillMove skillMove;
    /* ANIMATION */
    public GameObject characterSprite;
    /// <summary>
    /// Bound in Awake from characterSprite; its event and completion hooks drive the trigger and
    /// end callbacks below.
    /// </summary>
    protected tk2dSpriteAnimator animator;
    /// <summary>
    /// Replaced by every playAnimation call and run by onAnimationEnd.
    /// </summary>
    protected System.Action targetEndAnimationCallback;
    /// <summary>
    /// Decided per step in moveStep: true defers updateZSorting until the tween ends, false applies
    /// it before the tween starts.
    /// </summary>
    private bool zSortAtEnd = true;
    /// <summary>
    /// Frame-event name to callback for the current animation; entries fired by a frame event are
    /// removed, and any left over run when the clip ends.
    /// </summary>
    protected Dictionary<string, System.Action> triggers = new Dictionary<string, System.Action>();

    #region INIT
    /// <summary>
    /// walkable false makes the unit occupy its tile; the animator hooks are bound here so later
    /// playAnimation calls get their trigger and end callbacks.
    /// </summary>
    override public void Awake()
    {
        base.Awake();
        this.knockBack = null;
        this.walkable = false;
        this.animator = characterSprite.GetComponent<tk2dSpriteAnimator>();
        this.animator.AnimationEventTriggered = this.onAnimationTrigger;
        this.animator.AnimationCompleted = this.onAnimationEnd;
    }

    override public void Start()
    {
        // Registers the emitter and the four footstep assets that checkTile plays and the end
        // methods stop through WorldConfig.getFootstep.
        AudioEmitter.Add(gameObject);
        AudioEmitter.Get(gameObject).addAsset("dirt");
        AudioEmitter.Get(gameObject).addAsset("forest");
        AudioEmitter.Get(gameObject).addAsset("snow");
        AudioEmitter.Get(gameObject).addAsset("wood");
        base.Start();
    }

    public virtual void reset()
    {
        AudioEmitter.Get(gameObject).stopAllSound();
    }

    override public void initSprite()
    {
        base.initSprite();
    }
    #endregion

    #region MOVE
    public virtual bool checkMove()
    {
        return true;
    }

    /// <summary>
    /// Shows the background tile being vacated and hides the one arrived on; the second lookup
    /// reads tileCoord as it stands after base.teleport.
    /// </summary>
    public override void teleport(Vector3 dest)
    {
        HexaBG tile = Singleton<Library>.Instance.getHexaBgTile(tileCoord);
        if(tile != null)
        {
            tile.show();
        }
        base.teleport(dest);
        tile = Singleton<Library>.Instance.getHexaBgTile(tileCoord);
        if (tile != null)
        {
            tile.hide();
        }
    }

    /// <summary>
    /// Returns false while a move runs or when getPath gives null or an empty list. The tail entry
    /// is dropped unwalked, so a three-entry path yields two steps.
    /// </summary>
    public virtual bool move(Vector3 dest)
    {
        if (this.isMoving)
        {
            return false;
        }
        moveQueue = skillMove.area.getPath(dest);
        // A missing or empty path means the destination cannot be reached.
        if (moveQueue != null && moveQueue.Count > 0)
        {
            moveQueue.RemoveAt(moveQueue.Count - 1);
            startMove();
            return true;
        } else
        {
            return false;
        }
    }

    /// <summary>
    /// Works on the caller's list itself and shortens it like move, but skips startMove, so no
    /// opportunity check runs and isMoving stays false.
    /// </summary>
    public virtual bool moveForced(List<TileAreaNode> path, Action callback, float delay)
    {
        if (this.isMoving)
        {
            return false;
        }
        moveQueue = path;
        if (moveQueue != null && moveQueue.Count > 0)
        {
            moveQueue.RemoveAt(moveQueue.Count - 1);
            isForcedMove = true;
            forcedMoveCallback = callback;
            // Invoke finds the method by name after delay seconds, so renaming moveStep breaks
            // this without a compile error.
            Invoke("moveStep", delay);
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Walks knockBack.path from its tail without dropping an entry and without startMove, so every
    /// entry is stepped and isMoving is untouched.
    /// </summary>
    public virtual void moveKnockBack(KnockBack _knockBack)
    {
        this.knockBack = _knockBack;
        moveQueue = knockBack.path;
        moveStep();
    }

    /// <summary>
    /// Shows the background tile under the start, then CheckOpportunity runs on the start tile; its
    /// callback steps or, when checkMove refuses, ends the move after 0.02 s. The cast requires
    /// this object to be a HexaBattleUnit.
    /// </summary>
    protected virtual void startMove()
    {
        isMoving = true;
        HexaBG tile = Singleton<Library>.Instance.getHexaBgTile(tileCoord);
        tile.show();
        new CheckOpportunity(this.tileCoord)
        {
            character = (HexaBattleUnit)this,
            callback = () =>
            {
                if (!checkMove())
                {
                    if (knockBack != null)
                    {
                        Invoke("endMoveKnockBack", 0.02f);
                    }
                    else if (isForcedMove)
                    {
                        Invoke("endMoveForced", 0.02f);
                    }
                    else
                    {
                        Invoke("endMove", 0.02f);
                    }
                }
                else
                {
                    moveStep();
                }
            }
        }.checkRun();
    }

    protected virtual void moveStep()
    {
        // An empty queue goes straight to endMoveStep so the tile check and end logic still run.
        if (this.moveQueue.Count == 0)
        {
            endMoveStep();
            return;
        }
        Vector3 newTileCoord = this.moveQueue[this.moveQueue.Count - 1].position;
        HexaConfig.direction direction = TileUtils.getDirection(this.tileCoord, newTileCoord);

        if (this.knockBack == null)
        {
            this.changeDirection(direction, false);
        }
        // When neither tile is in the player's field of view, an ordinary move jumps and ends the
        // step after 0.2 s; forced and knockback steps are always tweened.
        if (!Singleton<UnitsManager>.Instance.isInFOVPlayer(this.tileCoord) && !Singleton<UnitsManager>.Instance.isInFOVPlayer(newTileCoord) &&
           !this.isForcedMove && this.knockBack == null)
        {
            this.teleport(newTileCoord);
            Invoke("endMoveStep", 0.2f);
        }
        else
        {
            // Column parity decides when draw order updates: with x even, only a step to lower y
            // sorts now; with x odd, only a step to higher y sorts at the end. E.g. from (2,5) to
            // (3,4): even column, lower y, so zSortAtEnd is false.
            if (this.tileCoord.x % 2f == 0f)
            {
                this.zSortAtEnd = !(newTileCoord.y < this.tileCoord.y);
            }
            else
            {
                this.zSortAtEnd = (newTileCoord.y > this.tileCoord.y);
            }
            this.lastTileMove = new Vector3(this.tileCoord.x, this.tileCoord.y, 0);
            // tileCoord switches to the target before the tween, so the occupancy move and an
            // early z-sort use the new tile.
            this.tileCoord = newTileCoord;
            // A walkable unit, as set by invisible(true), has no occupancy entry, so nothing is
            // moved for it.
            if (!walkable)
            {
                Singleton<BattleData>.Instance.moveElement(this.lastTileMove, this.tileCoord);
            }
            if (!this.zSortAtEnd)
            {
                this.updateZSorting();
            }
            
            Vector3 tileToPosition = HexaTransform.tileToViewPort(this.tileCoord) + Singleton<BattleData>.Instance.offsetMapPosition;
            // Keeps the current z so only x and y are tweened.
            tileToPosition.z = this.transform.position.z;
            var parms = new Holoville.HOTween.TweenParms();
            parms.Prop("position", tileToPosition);
            parms.Ease(Holoville.HOTween.EaseType.Linear);
            parms.OnComplete(this.endMoveStep);
            // Duration is distance over speed, giving a constant pace; e.g. a distance of 2 at
            // speed 4 takes 0.5 s.
            float time = Vector3.Distance(tileToPosition, this.transform.position) / this.speed;
            Holoville.HOTween.HOTween.To(this.transform, time, parms);
        }
    }

    /// <summary>
    /// Pops the tile just reached and commits it through updateTileCoord before checkTile; the
    /// count guard covers the empty-queue call from moveStep.
    /// </summary>
    protected virtual void endMoveStep()
    {
        if (this.zSortAtEnd)
        {
            updateZSorting();
        }
        if (this.moveQueue.Count > 0)
        {
            this.updateTileCoord(this.moveQueue[this.moveQueue.Count - 1].position);
            this.moveQueue.RemoveAt(this.moveQueue.Count - 1);
        }
        this.checkTile();
    }

    /// <summary>
    /// The tile check's callback ends the move when the queue is empty or checkMove refuses,
    /// choosing knockback first, then forced, then normal end, as startMove does; otherwise it
    /// plays a footstep and steps again.
    /// </summary>
    protected virtual void checkTile()
    {
        new CheckTile(this.tileCoord)
        {
            isKnockback = knockBack != null,
            character = (HexaBattleUnit)this,
            callback = () =>
            {
                if (moveQueue.Count == 0 || !checkMove())
                {
                    if (knockBack != null)
                    {
                        Invoke("endMoveKnockBack", 0.02f);
                    }
                    else if (isForcedMove)
                    {
                        Invoke("endMoveForced", 0.02f);
                    }
                    else
                    {
                        Invoke("endMove", 0.02f);
                    }
                }
                else
                {
                    AudioEmitter.Get(gameObject).play(WorldConfig.getFootstep());
                    moveStep();
                }
            }
        }.check();
    }

    /// <summary>
    /// Re-hides the background tile under the final position, clears isMoving and notifies
    /// skillMove.
    /// </summary>
    protected virtual void endMove()
    {
        AudioEmitter.Get(gameObject).stop(WorldConfig.getFootstep());

        HexaBG tile = Singleton<Library>.Instance.getHexaBgTile(this.tileCoord);
        tile.hide();
        this.isMoving = false;
        skillMove.endMove();
    }

    /// <summary>
    /// Clears only the knockback state; footsteps and isMoving are left as they are.
    /// </summary>
    protected virtual void endMoveKnockBack()
    {
        this.knockBack.end();
        this.knockBack = null;
    }

    protected virtual void endMoveForced()
    {
        AudioEmitter.Get(gameObject).stop(WorldConfig.getFootstep());
        // isForcedMove is cleared before the callback runs.
        this.isForcedMove = false;
        if (this.forcedMoveCallback != null)
        {
            this.forcedMoveCallback();
        }
        forcedMoveCallback = null;
    }
    #endregion

    #region ANIMATION

    #region CHANGE DIRECTION
    /// <summary>
    /// Defaults the animation flag to true.
    /// </summary>
    public virtual void changeDirection(HexaConfig.direction target)
    {
        this.changeDirection(target, true);
    }

    /// <summary>
    /// Only records the facing here; the animation flag is not read in this class.
    /// </summary>
    public virtual void changeDirection(HexaConfig.direction target, bool animation)
    {
        this.direction = target;
    }
    #endregion

    #region PLAY ANIMATION
    public void playAnimation(string animationName, HexaConfig.direction dir)
    {
        this.playAnimation(animationName, dir, null, null);
    }

    public void playAnimation(string animationName, HexaConfig.direction dir, System.Action callbackEnd)
    {
        this.playAnimation(animationName, dir, null, callbackEnd);
    }

    /// <summary>
    /// The clip name is animationName plus a facing suffix; None adds no suffix and leaves FlipX
    /// as it was. BottomRight, Right and TopLeft are mirrored versions of the opposite side.
    /// </summary>
    public void playAnimation(string animationName, HexaConfig.direction dir, Dictionary<string, System.Action> triggersCallback, System.Action callbackEnd)
    {
        string dirStr = animationName;
        if (dir != HexaConfig.direction.None)
        {
            tk2dSprite tiledSprite = characterSprite.GetComponent<tk2dSprite>();
            // E.g. Right picks animationProfil and flips the sprite, while Left picks the same
            // suffix unflipped.
            if (dir == HexaConfig.direction.BottomRight || dir == HexaConfig.direction.Right || dir == HexaConfig.direction.TopLeft)
            {
                tiledSprite.FlipX = true;
            }
            else
            {
                tiledSprite.FlipX = false;
            }
            string dirStrTmp = HexaConfig.animationFace;
            if (dir == HexaConfig.direction.Left || dir == HexaConfig.direction.Right)
            {
                dirStrTmp = HexaConfig.animationProfil;
            }
            else if (dir == HexaConfig.direction.TopLeft || dir == HexaConfig.direction.TopRight)
            {
                dirStrTmp = HexaConfig.animationBack;
            }
            dirStr += dirStrTmp;
        }
        // The previous trigger set is replaced without being run.
        triggers = triggersCallback;
        targetEndAnimationCallback = callbackEnd;
        // A missing clip or inactive sprite fires every trigger and then the end callback at once,
        // so callers waiting on them still continue.
        if (animator.GetClipByName(dirStr) != null && characterSprite.activeSelf)
        {
            animator.Play(dirStr);
        }
        else
        {
            if (triggers != null)
            {
                foreach (KeyValuePair<string, System.Action> entry in triggers)
                {
                    entry.Value();
                }
            }
            triggers = null;
            if (callbackEnd != null)
            {
                callbackEnd();
            }
        }
    }
    #endregion

    #region TRIGGER SOUND
    /// <summary>
    /// A matching trigger runs once and is then removed; the second check is needed because the
    /// callback may clear or replace triggers, e.g. by starting another animation.
    /// </summary>
    protected virtual void onAnimationTrigger(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip, int frameNo)
    {
        tk2dSpriteAnimationFrame frame = clip.GetFrame(frameNo);
        if (triggers != null && triggers.Count > 0 && triggers.ContainsKey(frame.eventInfo))
        {
            triggers[frame.eventInfo]();
            if (triggers != null && triggers.ContainsKey(frame.eventInfo))
            {
                triggers.Remove(frame.eventInfo);
            }
        }
        // Any event name containing sound_ has its first six characters cut, so sound_hit plays
        // hit.
        if (frame.eventInfo.Contains("sound_"))
        {
            string sound = frame.eventInfo.Substring(6);
            GameConfig.DebugLogSound("Animation trigger sound : " + sound);
            playAnimationSound(sound);
        }
    }

    protected virtual void playAnimationSound(string sound)
    {
        UnitySingletonPersistent<AudioManager>.Instance.playStandalone(sound, gameObject);
    }
    #endregion

    #region END ANIMATION

    /// <summary>
    /// triggers is detached first so an end callback that starts another animation keeps its new
    /// triggers; triggers no frame event reached run after the end callback.
    /// </summary>
    private void onAnimationEnd(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
    {
        Dictionary<string, System.Action> pendingTriggers = triggers;
        triggers = null;
        if (targetEndAnimationCallback != null)
        {
            targetEndAnimationCallback();
        }
        if (pendingTriggers != null)
        {
            foreach (KeyValuePair<string, System.Action> entry in pendingTriggers)
            {
                entry.Value();
            }
        }
    }
    #endregion

    #endregion

    #region INVISIBLE
    /// <summary>
    /// Invisible units drop to half alpha, become walkable and leave BattleData occupancy; turning
    /// visible re-adds the entry. Calling twice with the same value repeats the delete or add.
    /// </summary>
    public virtual void invisible(bool invisible)
    {
        float alpha = 1f;
        if (invisible)
        {
            alpha = 0.5f;
            this.walkable = true;
            Singleton<BattleData>.Instance.deleteElement(this.tileCoord);
        }
        else
        {
            this.walkable = false;
            Singleton<BattleData>.Instance.addElement(this.tileCoord);
        }
        tk2dSprite sprite = this.characterSprite.GetComponent<tk2dSprite>();
        sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, alpha);
    }
    #endregion

    #region BLINK
    /// <summary>
    /// Ignored while a blink runs. Colour yoyos between white and mid grey over 0.2 s with alpha
    /// kept; loop -1 repeats forever with no completion hook, any other count ends in stopBlink.
    /// </summary>
    public override void startBlink(int loop)
    {
        if (this.blinkActive)
            return;

        tk2dSprite sprite = this.characterSprite.GetComponent<tk2dSprite>();
        sprite.color = new Color(1f, 1f, 1f, sprite.color.a);
        float timeAnim = 0.2f;
        var sequenceParms = new Holoville.HOTween.SequenceParms();
        sequenceParms.Loops(loop, Holoville.HOTween.LoopType.Yoyo);
        if (loop != -1)
        {
            sequenceParms.OnComplete(this.stopBlink);
        }
        this.seqBlink = new Holoville.HOTween.Sequence(sequenceParms);
        var parms = new Holoville.HOTween.TweenParms();
        parms.Prop("color", new Color(0.5f, 0.5f, 0.5f, sprite.color.a));
        parms.Ease(Holoville.HOTween.EaseType.Linear);
        this.seqBlink.Append(Holoville.HOTween.HOTween.To(sprite, timeAnim, parms));
        this.seqBlink.Play();
        this.blinkActive = true;
    }

    /// <summary>
    /// Kills the sequence and restores white, keeping alpha so the invisible state survives.
    /// </summary>
    public override void stopBlink()
    {
        if (!this.blinkActive)
            return;
        this.seqBlink.Kill();
        tk2dSprite sprite = this.characterSprite.GetComponent<tk2dSprite>();
        sprite.color = new Color(1f, 1f, 1f, sprite.color.a);
        this.blinkActive = false;
    }

    #endregion
}

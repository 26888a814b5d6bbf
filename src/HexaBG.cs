/*
 * Drives the highlight tile drawn under one hex. setType maps each Type value to a tk2d sprite
 * name, tint and scale, and saves the previous type so resetBG can return to it after a temporary
 * highlight. startBump and stopBump run and end a looping scale pulse through one HOTween sequence
 * kept in seqActivate. updateZSorting pins the tile to a fixed depth that initSprite takes from
 * BattleConfig. show and hide switch the whole GameObject on and off, and setType always calls
 * show, so any type change makes the tile active again.
 */
using UnityEngine;
using Holoville.HOTween;

public class HexaBG : HexaBattleSprite
{
    /// <summary>
    /// Highlight states a tile can take; setType gives each listed value one sprite and tint, and
    /// several values share the same look.
    /// </summary>
    public enum Type
    {
        None,
        Void,
        Move,
        Sprint,
        MovePath,
        SprintPath,
        SelectMove,
        SelectSprint,
        SelectWhite,
        SelectPurple,
        RollOverAttack,
        Attack,
		ShowAttack,
		TargetAttack,
		Buff,
        ArrowBL,
        ArrowBR,
        ArrowR,
        ArrowTR,
        ArrowTL,
        ArrowL,
        Aggro,
		OutlinePurple,
		OutlineBlue,
		FocusOrange,
		OutlineOrange,
		MoveBackStab,
    }

    /// <summary>
    /// Type currently drawn; setType compares against it to skip redundant redraws.
    /// </summary>
    public Type currentType;
	/// <summary>
	/// Type shown before the latest change, which resetBG restores.
	/// </summary>
	public Type oldType;
    /// <summary>
    /// Running pulse sequence, kept so a new bump or stopBump can kill it before another starts.
    /// </summary>
    Sequence seqActivate;

	/// <summary>
	/// Depth the tile is forced to by updateZSorting; initSprite fills it from
	/// BattleConfig.zHexaBG.
	/// </summary>
	public float overrideZPos = 0;

    /// <summary>
    /// Tracks whether show or hide was called last.
    /// </summary>
    public bool isShow = false;
    // Use this for initialization
    public override void Start()
    {
        base.Start();
    }	
	public override void initSprite ()
	{
		base.initSprite ();
		// Set before setType so the tile's depth is known from its first frame.
		overrideZPos = BattleConfig.zHexaBG;
		// Starts the tile invisible, since None uses a fully transparent tint.
		setType (Type.None);
	}
    /// <summary>
    /// Restores the type saved before the last setType. Example: setType(RollOverAttack) on a Move
    /// tile leaves oldType as Move. Here setType(Move) runs, and the final assignment then sets
    /// oldType to Move as well.
    /// </summary>
    public void resetBG()
    {
        // The pulse is stopped first so its scale tween does not keep running on the restored
        // highlight.
        stopBump();
		setType (oldType);
		oldType = currentType;
    }

    public void setType(Type type)
    {
        // Repeating the current type leaves the sprite, tint and scale untouched, including any
        // running pulse.
        if (type == currentType)
            return;

        // Activating first means None and Void also keep the GameObject active, only with a
        // transparent tint.
        show();
		oldType = currentType;

        tk2dSprite linkedSprite = GetComponent<tk2dSprite>();
        // Default scale for outline and arrow types; the select and roll-over cases overwrite it
        // with full size. A type with no case, such as Attack, keeps its previous sprite and tint
        // but still gets this scale.
        linkedSprite.scale = Vector3.one * 0.8f;
        switch (type)
        {
            case Type.None:
                linkedSprite.SetSprite("tile_select_white");
                // Alpha zero hides the tile while leaving it active.
                linkedSprite.color = new Color(0, 0, 0, 0);
                break;
            case Type.Void:
                linkedSprite.SetSprite("tile_select_white");
                linkedSprite.color = new Color(0, 0, 0, 0);
                break;
            case Type.SelectWhite:
                linkedSprite.SetSprite("tile_select_white");
                linkedSprite.color = new Color(1, 1, 1, 1);
                linkedSprite.scale = Vector3.one;
                break;
            case Type.SelectPurple:
                linkedSprite.SetSprite("tile_select_white");
                // The purple variant reuses the white select sprite and tints it.
                linkedSprite.color = new Color(0.8f, 0.23f, 0.666f, 1);
                linkedSprite.scale = Vector3.one;
                break;
            case Type.Move:
                linkedSprite.SetSprite("tile_outline_move_zone");
                linkedSprite.color = new Color(1, 1, 1, 1);
                break;
            case Type.MoveBackStab:
				linkedSprite.SetSprite("tile_outline_move_zone_backstab");
				linkedSprite.color = new Color(1, 1, 1, 1);
				break;
			case Type.MovePath:
                linkedSprite.SetSprite("tile_outline_move_zone_yellow");
                linkedSprite.color = new Color(1, 1, 1, 1);
                break;
            case Type.SelectMove:
                linkedSprite.SetSprite("tile_outline_move_zone_yellow");
                linkedSprite.color = new Color(1, 1, 1, 1);
                break;
            case Type.Sprint:
                linkedSprite.SetSprite("tile_outline_move_zone");
                linkedSprite.color = new Color(1, 1, 1, 1);
                break;
            case Type.SprintPath:
                linkedSprite.SetSprite("tile_outline_move_zone_yellow");
                linkedSprite.color = new Color(1, 1, 1, 1);
                break;
            case Type.SelectSprint:
                linkedSprite.SetSprite("tile_outline_move_zone_yellow");
                linkedSprite.color = new Color(1, 1, 1, 1);
                break;
            case Type.RollOverAttack:
                linkedSprite.SetSprite("tile_select_enemy");
                linkedSprite.color = new Color(1, 1, 1, 1);
                linkedSprite.scale = Vector3.one;
                break;            
            case Type.ShowAttack:
                linkedSprite.SetSprite("tile_outline_enemy");
                linkedSprite.color = new Color(1, 1, 1, 1);
                break;
            case Type.TargetAttack:
                linkedSprite.SetSprite("tile_outline_enemy");
                linkedSprite.color = new Color(1, 1, 1, 1);
                break;
            case Type.Buff:
                linkedSprite.SetSprite("tile_outline_utilitaire");
                linkedSprite.color = new Color(1, 1, 1, 1);
                break;
            case Type.ArrowBL:
                linkedSprite.SetSprite("tileArrowBL");
                linkedSprite.color = new Color(1, 1, 1, 1);
                break;
            case Type.ArrowBR:
                linkedSprite.SetSprite("tileArrowBR");
                linkedSprite.color = new Color(1, 1, 1, 1);
                break;
            case Type.ArrowR:
                linkedSprite.SetSprite("tileArrowR");
                linkedSprite.color = new Color(1, 1, 1, 1);
                break;
            case Type.ArrowTR:
                linkedSprite.SetSprite("tileArrowTR");
                linkedSprite.color = new Color(1, 1, 1, 1);
                break;
            case Type.ArrowTL:
                linkedSprite.SetSprite("tileArrowTL");
                linkedSprite.color = new Color(1, 1, 1, 1);
                break;
            case Type.ArrowL:
                linkedSprite.SetSprite("tileArrowL");
                linkedSprite.color = new Color(1, 1, 1, 1);
                break;
            case Type.Aggro:
                linkedSprite.SetSprite("tile_outline_aggro");
                linkedSprite.color = new Color(1, 1, 1, 1);
                break;
			case Type.OutlinePurple:
				linkedSprite.SetSprite("tile_outline_aggro");
				linkedSprite.color = new Color(1, 1, 1, 1);
				break;
			case Type.FocusOrange:
				linkedSprite.SetSprite("tile_outline_backstab");
				linkedSprite.color = new Color(1, 1, 1, 1);
				break;
			case Type.OutlineOrange:
				linkedSprite.SetSprite("tile_outline_backstab");
				linkedSprite.color = new Color(1, 1, 1, 1);
				break;
        }
        // Assigned after the switch so the early-return test above sees the type actually drawn.
        currentType = type;
    }

    /// <summary>
    /// Maps a hex direction to the arrow highlight pointing that way.
    /// </summary>
    public Type getTypeByDirection(HexaConfig.direction direction)
    {
        switch (direction)
        {
            case HexaConfig.direction.BottomLeft:
                return Type.ArrowBL;
            case HexaConfig.direction.BottomRight:
                return Type.ArrowBR;
            case HexaConfig.direction.TopLeft:
                return Type.ArrowTL;
            case HexaConfig.direction.TopRight:
                return Type.ArrowTR;
            case HexaConfig.direction.Left:
                return Type.ArrowL;
            case HexaConfig.direction.Right:
                return Type.ArrowR;
        }
        // Any direction not listed above falls back to the bottom-left arrow.
        return Type.ArrowBL;
    }

    public override void updateZSorting()
    {
        // Keeps x and y and replaces only z, so the tile stays at its background depth wherever it
        // is placed.
        transform.position = new Vector3(transform.position.x, transform.position.y, overrideZPos);
    }

    public override void show()
    {
		 isShow = true;
        // Activating or deactivating the whole GameObject starts or stops all its components, not
        // only the sprite.
        gameObject.SetActive(true);
    }

    public override void hide()
    {
		isShow = false;
        gameObject.SetActive(false);
    }

    public void startBump()
    {
        // The default pulse shrinks to 90% of full size.
        startBump(0.9f);
    }

    /// <summary>
    /// Pulses the sprite between full size and the given factor with no end; each half of the yoyo
    /// lasts 0.2 s. For example, a scale of 0.9 goes from 1.0 to 0.9 in 0.2 s and back in 0.2 s.
    /// </summary>
    public void startBump(float scale)
    {
        // Killing the existing sequence keeps a single pulse driving the scale.
        if (seqActivate != null)
            seqActivate.Kill();

        tk2dSprite linkedSprite = GetComponent<tk2dSprite>();
        // Starts from full size, not from the 0.8 set by setType, so the pulse range is always the
        // same.
        linkedSprite.scale = Vector3.one;

        SequenceParms seqParms = new SequenceParms();
        // A loop count of -1 means endless; Yoyo plays each loop forward and then backward.
        seqParms.Loops(-1, LoopType.Yoyo);

        seqActivate = new Sequence(seqParms);
        TweenParms parms = new TweenParms();
        parms.Prop("scale", Vector3.one * scale);
        parms.Ease(EaseType.EaseOutSine);
        seqActivate.Append(HOTween.To(linkedSprite, 0.2f, parms));
        seqActivate.Play();
    }

    public void stopBump()
    {
        tk2dSprite linkedSprite = GetComponent<tk2dSprite>();

        if (seqActivate != null)
            seqActivate.Kill();

        // Leaves the sprite at full size, not at the 0.8 that some types use in setType.
        linkedSprite.scale = Vector3.one;
    }


}

/*
 * Draws the base tile under a battle unit and the arrows around it. Update keeps it under the unit
 * at the socle depth. display switches its sprite between team outline, enemy outline, utility
 * outline and lock according to Style, and starts or stops a looping scale bump. refreshArrows
 * shows aggro and back-stab arrows toward tiles not held by living allies. The bump is tracked by
 * isBumping and seqActivate, and 0.8 is the resting sprite scale shared by reset, changeTileTeam
 * and stopBump.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;

public class HexaUIUnitSocle : HexaBattleNode
{
	public enum Style
	{
		None,
		Attackable,
		Disable,
        Focus,
        Utility
	}
	
	public Style				currentStyle;
	public Style				oldStyle;
	public HexaBattleUnit		character;
	public GameObject						socle;
	public enum SocleType
	{
		Blue,
		Red,
		Gold,
        Grey
	}
	public SocleType						currentSocleType;
	
	public GameObject						arrowLAggro;
	public GameObject						arrowRAggro;
	public GameObject						arrowBLAggro;
	public GameObject						arrowBRAggro;
	public GameObject						arrowTLAggro;
	public GameObject						arrowTRAggro;
	public GameObject						arrowLBack;
	public GameObject						arrowRBack;
	public GameObject						arrowBLBack;
	public GameObject						arrowBRBack;
	public GameObject						arrowTLBack;
	public GameObject						arrowTRBack;
	
	public override void Awake()
	{
		base.Awake();
        // An empty sequence created here lets reset call Kill before any bump has ever run.
        seqActivate = new Sequence();
	}
	
	public override void Start()
	{
		base.Start();
		 
		// Every arrow starts hidden; refreshArrows then turns on the ones that apply.
		arrowBLAggro.SetActive(false);
		arrowBRAggro.SetActive(false);
		arrowTLAggro.SetActive(false);
		arrowTRAggro.SetActive(false);
		arrowRAggro.SetActive(false);
		arrowLAggro.SetActive(false);
		arrowLBack.SetActive(false);
		arrowRBack.SetActive(false);
		arrowTLBack.SetActive(false);
		arrowTRBack.SetActive(false);
		arrowBLBack.SetActive(false);
		arrowBRBack.SetActive(false);
		
		refreshArrows();
	}
	
	public void Update()
	{
		transform.position = new Vector3(character.gameObject.transform.position.x, character.gameObject.transform.position.y, BattleConfig.zSocle) - character.shiftPos;
	}
	
	public void reset()
	{
		reset(true);
	}
	
	public void reset(bool life)
	{
		// The sequence is killed before stopBump runs. stopBump still does its work because
		// isBumping is still set, so it puts the scale back to 0.8 and clears the flag.
		seqActivate.Kill();
		
		tk2dSprite						sprt;
			
		sprt							= socle.GetComponent<tk2dSprite>();
		sprt.scale						= Vector3.one * 0.8f;
		
		currentStyle					= Style.None;
		
		stopBump();
		// Reapplying the stored team restores the team sprite over any style sprite.
		changeTileTeam(currentSocleType);
		
	}
	
	/// <summary>
	/// display saves the previous style, so setOldStyle toggles between two styles. After None,
	/// Attackable, Utility, oldStyle is Attackable; setOldStyle then shows Attackable and leaves
	/// oldStyle as Utility.
	/// </summary>
	public void setOldStyle()													{display(oldStyle);}
	public void display(Style style)
	{
		tk2dSprite						sprt;

		sprt							= socle.GetComponent<tk2dSprite>();
		
		// Disable returns before the bookkeeping at the end, so currentStyle and oldStyle keep
		// their earlier values.
		if (style == Style.Disable)
		{
            stopBump();
            if (canShow())
            {
                sprt.color = new Color(1, 1, 1, 1);
                string type = "tile_lock_ally";
                sprt.SetSprite(type);
            }
            return;
		}
		
		
		if (style == Style.Utility)
		{
            startBump();
			
            if (canShow())
            {
                sprt.color					= new Color(1, 1, 1, 1);
                string type					= "tile_outline_utilitaire";
                sprt.SetSprite(type);
            }
		}
		
		if (style == Style.Attackable)
		{
            startBump();
			
            // The team sprite is applied first and is then replaced by the enemy outline.
            changeTileTeam(currentSocleType);
            if (canShow())
            {
                sprt.color					= new Color(1, 1, 1, 1);
                string type					= "tile_outline_enemy";
                sprt.SetSprite(type);
            }
		}
				
		// Focus only starts the bump; the sprite is left unchanged.
		if (style == Style.Focus)
		{
			
			startBump();
		}
		
		if (style == Style.None)
		{
            stopBump();
            changeTileTeam(currentSocleType);
            
		}
		
		oldStyle							= currentStyle;
		currentStyle						= style;
	}
	
	public void changeTileTeam(SocleType type)			{changeTileTeam(type, false);}
	public void changeTileTeam(SocleType type, bool force)
	{
		// The type is stored before the canShow check, so a later call such as reset reapplies it
		// even if nothing is drawn now.
		currentSocleType 						= type;
		
		if (!canShow() && !force)				{return;}
		
		tk2dSprite						sprt	= socle.GetComponent<tk2dSprite>();
		string							tileSprite	= "tile_lock_ally";


		// Gold has no case, so it keeps the default lock sprite and the current color.
		switch(type)
		{
			case SocleType.Red:
			tileSprite 			= "tile_outline_enemy";
			sprt.color 					= new Color(1, 1, 1, 1);
			break;

			case SocleType.Blue:
			tileSprite 			= "tile_outline_ally";
			sprt.color 					= new Color(1, 1, 1, 1);
			break;
            
            case SocleType.Grey:
			tileSprite 			= "tile_lock_ally";
			sprt.color 					= new Color(1, 1, 1, 1);
			break;
		}

		sprt.scale						= Vector3.one * 0.8f;
		sprt.SetSprite(tileSprite);
	}
	
	
	public void showTileTeam()
	{
		if (!canShow())
		{
			return;
		}
		
		tk2dSprite sprt				= socle.GetComponent<tk2dSprite>();
		// Only the alpha is restored; the color set by changeTileTeam or display stays.
		sprt.color 					= new Color(sprt.color.r, sprt.color.g, sprt.color.b, 1.0f);
	}
	
	public void hideTileTeam()
	{
		// reset clears the style and bump and reapplies the team sprite before the alpha is set to
		// 0.
		reset();
		tk2dSprite sprt				= socle.GetComponent<tk2dSprite>();
		sprt.color 					= new Color(sprt.color.r, sprt.color.g, sprt.color.b, 0.0f);
	}
	
	private Sequence 		seqActivate;
	public bool				isBumping;
	
	/// <summary>
	/// While a bump is running, further calls return, so it is neither restarted nor rescaled. With
	/// the default 0.9, the sprite pulses between 1 and 0.9 every 0.2 s, forever, on the
	/// tk2dSprite's scale rather than the transform's.
	/// </summary>
	public void startBump()		{startBump(0.9f);}
	public void startBump(float scale)
	{
		if (isBumping)	{return;}
		
		if (seqActivate != null)
		{
			seqActivate.Kill();
		}
		
		tk2dSprite				sprt	= socle.GetComponent<tk2dSprite>();
		sprt.scale				= Vector3.one;
		
		SequenceParms 		sequenceParms 	= new SequenceParms();
		sequenceParms.Loops(-1, LoopType.Yoyo);
		seqActivate 						= new Sequence(sequenceParms);
		
		TweenParms	parms					= new TweenParms();
		parms.Prop("scale", Vector3.one * scale);
        parms.Ease(EaseType.EaseOutSine);
		seqActivate.Append(HOTween.To(sprt, 0.2f, parms));
		
		seqActivate.Play();
		isBumping							= true;
	}
	
	public void stopBump()
	{
		// With no bump running, stopBump changes nothing, including the scale.
		if (!isBumping)				{return;}
		
		if (seqActivate != null)				{seqActivate.Kill();}
		
		tk2dSprite				sprt	= socle.GetComponent<tk2dSprite>();
		sprt.scale						= Vector3.one * 0.8f;
		
		isBumping							= false;
	}
	
	public void hideArrow()
	{
		arrowBLAggro.SetActive(false);
		arrowBRAggro.SetActive(false);
		arrowTLAggro.SetActive(false);
		arrowTRAggro.SetActive(false);
		arrowRAggro.SetActive(false);
		arrowLAggro.SetActive(false);
		arrowLBack.SetActive(false);
		arrowRBack.SetActive(false);
		arrowTLBack.SetActive(false);
		arrowTRBack.SetActive(false);
		arrowBLBack.SetActive(false);
		arrowBRBack.SetActive(false);
	}
	
	public void refreshArrows()				{refreshArrows(false);}
	public void refreshArrows(bool force)
	{
		hideArrow();
		
		// Invisible units show no arrows; hideArrow above has already cleared them.
		if (BuffManager.Instance.isInvisible(character))
		{
			return;
		}

		// Arrows are shown only when forced or when it is not this unit's team's turn.
		if (force || TurnManager.Instance.currentTurn != character.team)
		{
			List<Vector3>		aggroTiles	= character.aggroTiles();
			foreach(Vector3 aggroTile in aggroTiles)
			{
				HexaBattleUnit unit	= UnitsManager.getCharacterAtTileNotDead(aggroTile);
				// Tiles holding a living ally are skipped; empty tiles and tiles with enemies get
				// an arrow pointing toward them.
				if (unit != null && unit.team.isAlly(character.team))	{continue;}
				
				HexaConfig.direction direction = TileUtils.getDirection(character.tileCoord, aggroTile);
				GameObject go	= getArrow(direction, false);
				go.SetActive(true);
			}
			
			List<Vector3>		backStabTiles	= character.backStabTiles();
			foreach(Vector3 backStabTile in backStabTiles)
			{
				HexaBattleUnit unit	= UnitsManager.getCharacterAtTileNotDead(backStabTile);
				if (unit != null && unit.team.isAlly(character.team))	{continue;}

				HexaConfig.direction direction = TileUtils.getDirection(character.tileCoord, backStabTile);
				// Back-stab tiles use the back arrow set for the same direction.
				GameObject go	= getArrow(direction, true);
				go.SetActive(true);
			}
		}
	}

	public bool canShow ()
	{
		return true;
	}
	
	/// <summary>
	/// Maps one of six hex directions to the matching back or aggro arrow; any other value returns
	/// null.
	/// </summary>
	public GameObject getArrow(HexaConfig.direction direction, bool back)
	{
		GameObject result		= null;
		switch(direction)
		{
			case HexaConfig.direction.BottomLeft:	if (back) 	{result = arrowBLBack;}	else 	{result = arrowBLAggro;}		break;
			case HexaConfig.direction.BottomRight:	if (back) 	{result = arrowBRBack;}	else 	{result = arrowBRAggro;}		break;
			case HexaConfig.direction.TopLeft:		if (back) 	{result = arrowTLBack;}	else 	{result = arrowTLAggro;}		break;
			case HexaConfig.direction.TopRight:		if (back) 	{result = arrowTRBack;}	else 	{result = arrowTRAggro;}		break;
			case HexaConfig.direction.Left:			if (back) 	{result = arrowLBack;}	else 	{result = arrowLAggro;}			break;
			case HexaConfig.direction.Right:		if (back) 	{result = arrowRBack;}	else 	{result = arrowRAggro;}			break;
		}
		return result;
	}
	
	/// <summary>
	/// Only aggro arrows bump. Each loops between scale 1 and 1.5 every 0.2 s until stopBumpArrow
	/// kills the six aggro tweens and resets them to scale 1.
	/// </summary>
	public void startBumpArrow(HexaConfig.direction direction)
	{
		GameObject go	= getArrow(direction, false);
		
		HOTween.Kill(go.transform);
		
		go.transform.localScale				= Vector3.one;
		TweenParms parms				= new TweenParms();
		parms.Prop("localScale", Vector3.one * 1.5f);
		parms.Ease(EaseType.EaseOutSine);
		parms.Loops(-1, LoopType.Yoyo);
		HOTween.To (go.transform, 0.2f, parms);
	}
	
	public void stopBumpArrow()
	{
		HOTween.Kill(arrowBLAggro.transform);
		HOTween.Kill(arrowBRAggro.transform);
		HOTween.Kill(arrowLAggro.transform);
		HOTween.Kill(arrowRAggro.transform);
		HOTween.Kill(arrowTLAggro.transform);
		HOTween.Kill(arrowTRAggro.transform);
		
		arrowBLAggro.transform.localScale	= Vector3.one;
		arrowBRAggro.transform.localScale	= Vector3.one;
		arrowLAggro.transform.localScale	= Vector3.one;
		arrowRAggro.transform.localScale	= Vector3.one;
		arrowTLAggro.transform.localScale	= Vector3.one;
		arrowTRAggro.transform.localScale	= Vector3.one;
		
	}
}

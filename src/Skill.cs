/*
 * Base class for unit skills. It tracks cooldowns, use limits and action-point cost, decides
 * whether a skill can be used, and drives the tile roll-over and click flow for skills that target
 * the battlefield. initSkill must run before the roll-over is shown or hidden, since it creates
 * the roll-over sprite. beginTurn, focus and end recompute canUse through checkUse, while use only
 * reads it.
 */
using Holoville.HOTween;
using Holoville.HOTween.Core;
using UnityEngine;
using System;

[Serializable]
public class Skill {
	[NonSerialized][DoNotSerialize] public HexaBattleUnit character;
	public SkillLibrary.SKILL skillID;
	/// <summary>
	/// nbTurnCouldown is the cooldown set once the per-turn limit is reached. nbTurnStartCouldown
	/// is the value at battle start. nbTurnCurrentCouldown counts the turns left and blocks use
	/// while above 0.
	/// </summary>
	[NonSerialized][DoNotSerialize] public int nbTurnCouldown;
	[NonSerialized][DoNotSerialize] public int nbTurnStartCouldown;
	[NonSerialized][DoNotSerialize] public int nbTurnCurrentCouldown;
	
	/// <summary>
	/// With the 100000 default, a skill would need that many uses to reach the turn or battle limit
	/// in checkUse.
	/// </summary>
	[NonSerialized][DoNotSerialize] public int nbMaxUseTurn = 100000;
	[NonSerialized][DoNotSerialize] public int nbMaxUseBattle = 100000;
	
	[NonSerialized][DoNotSerialize] public int nbCurrentUseTurn;
	[NonSerialized][DoNotSerialize] public int nbCurrentUseBattle;
	
	[NonSerialized][DoNotSerialize] public int nbPACost;
	
	[NonSerialized][DoNotSerialize] public bool unfocusUnit;
	
	[NonSerialized][DoNotSerialize] protected bool UIDisplayed;
	[NonSerialized][DoNotSerialize] public bool canUse = true;
	[NonSerialized][DoNotSerialize] public bool canCancelSkill = true;
	[NonSerialized][DoNotSerialize] protected bool isInUse;
	
	[NonSerialized][DoNotSerialize] public bool needRollOverTouch = true;

	[DoNotSerialize] public bool isSkill;
	
	[NonSerialized][DoNotSerialize] public bool mustInteractWithBattle;
	
	/// <summary>
	/// Tile selected for confirmation in update; Vector3.zero means none is selected.
	/// </summary>
	[NonSerialized][DoNotSerialize] public Vector3 activeTile;
	[NonSerialized][DoNotSerialize] public bool isPassive;
	
	[NonSerialized][DoNotSerialize] protected  HexaBG rollOverTouch;
	[NonSerialized][DoNotSerialize] protected Color rollOverTouchColor = new Color( 1, 1, 1, 1);
	[NonSerialized][DoNotSerialize] protected bool authorizeCooldown = true;
	
	public int skillLevel = 1;
	
	[NonSerialized][DoNotSerialize] public bool isSpecial;
	
	
	
	public Skill() {
		nbTurnCouldown = 0;
		nbTurnStartCouldown = 0;
		nbTurnCurrentCouldown = 0;
		
		nbMaxUseTurn = 100000;
		nbMaxUseBattle = 100000;
		
		nbCurrentUseTurn = 0;
		nbCurrentUseBattle = 0;
		
		unfocusUnit = false;
		
		UIDisplayed = false;
		
		canUse = true;
		
		isInUse = false;
		
		isSkill = false;
		
		mustInteractWithBattle = false;
		
		nbPACost = 1;
		
		isPassive = false;
	}
	
	
	/// <summary>
	/// Resets the per-turn use count and starts the cooldown at nbTurnStartCouldown;
	/// nbCurrentUseBattle is left as it is.
	/// </summary>
	public virtual void initSkill() {
		UIDisplayed = false;
		
		
		nbCurrentUseTurn = 0;
		
		canUse = true;
		nbTurnCurrentCouldown = nbTurnStartCouldown;
		
		if ( isSpecial ) {
			SkillManager.GetInstance().addSpecialSkill( this );
		}

		if ( !needRollOverTouch ) {
			return;
		}

		// Builds the white selection tile under the UI layer at socle depth, drawn with sorting
		// order 30 in rollOverTouchColor.
		GameObject entryTouch = (GameObject)UnityEngine.Object.Instantiate(Library.GetInstance().prefabTileBG);
		rollOverTouch = entryTouch.GetComponent<HexaBG>();
		entryTouch.transform.parent = UILayer.GetInstance().transform;
		rollOverTouch.initSprite();
		rollOverTouch.setType( HexaBG.Type.SelectWhite );
		rollOverTouch.overrideZPos = BattleConfig.zSocle;
		
		tk2dSprite rollOverTouchSprite = entryTouch.GetComponent<tk2dSprite>();
		rollOverTouchSprite.SortingOrder = 30 ;
		
		rollOverTouchSprite.color = rollOverTouchColor;
	}
	
	public virtual void initSpawn() {
		
	}
	
	/// <summary>
	/// Example: a cooldown of 2 becomes 1 this turn and 0 the next, when checkUse can allow use
	/// again if PA and limits permit.
	/// </summary>
	public virtual void beginTurn() {
		if ( nbTurnCurrentCouldown > 0 ) nbTurnCurrentCouldown--;
		
		nbCurrentUseTurn = 0;
		
		canUse = checkUse();
	}
	
	public virtual void endTurn() {
		
	}
	
	public virtual void dead() {
		
	}
	
	public virtual bool focus() {
		// Vector3.forward differs from Vector3.zero, so on desktop the first update frame over a
		// disallowed tile hides any leftover roll-over.
		activeTile = Vector3.forward;
		canUse = checkUse();
		
		return canUse;
	}
	
	public virtual void unfocus() {
		UnitySingletonPersistent<UINotification>.Instance.clean();
	}
	
	public virtual void selected() {
		// A skill that needs no battlefield target is used at once for a team without control.
		// Otherwise the notification is shown, which checkNotif limits to teams with control.
		if ( !mustInteractWithBattle ) {
			if ( !character.team.hasControl ) {
				autoUse();
				return;
			}
		}
		showNotif();
	}
	
	public virtual bool checkNotif() {
		if ( !character.team.hasControl ) {
			return false;
		}
		return true;
	}
	
	public virtual void showNotif() {
		if ( !checkNotif() ) return;
		getNotification();
	}
	
	public virtual void getNotification() {
		
	}
	
	
	
	public virtual void endMoveStep ( HexaBattleUnit unit ) {
		
	}
	
	
	public virtual void endMove ( HexaBattleUnit unit ) {
		
	}
	
	
	public virtual void unitDead ( HexaBattleUnit unit ) {
		
	}
	
	public virtual void unselected() {
		hideRollOverTouch();
	}
	
	public virtual void unitDead() {
		if ( isSpecial ) {
			SkillManager.GetInstance().removeSpecialSkill( this );
		}
	}
	
	/// <summary>
	/// canUse is read here, not recomputed, so it must already be current from beginTurn, focus or
	/// end.
	/// </summary>
	public virtual bool use() {

		if ( !canUse ) {
			return false;
		}
		hideRollOverTouch();
		nbCurrentUseTurn++;
		nbCurrentUseBattle++;
		
		if ( useAction() ) character.nbAction ++;
		
		// Example: an nbTurnCouldown of 2 and a reduction of 1 leave 1 turn of cooldown once the
		// per-turn limit is hit.
		if ( nbCurrentUseTurn >= nbMaxUseTurn ) {
			nbTurnCurrentCouldown = nbTurnCouldown - getCooldown();
		}
		// The cost paid is nbPACost; checkPA tests getNbPACost, which returns the same value
		// unless it is overridden.
		if ( needPA() ) applyCost();
		
		return true;
	}
	
	public int getCooldown() {
		int cooldownBonus = BuffManager.GetInstance().getReducCooldown( character );
		// When cooldowns are not authorized, the reduction is 0, so the full nbTurnCouldown
		// applies.
		if ( !authorizeCooldown ) cooldownBonus = 0;
		
		return cooldownBonus;
	}
	
	public virtual void useSkill () {
		use();
	}
	
	public virtual bool useAction () {
		return true;
	}
	
	public virtual bool needPA () {
		// For skills, BuffManager.skillNoPa can waive the PA cost; both checkPA and use go through
		// this.
		if ( isSkill && BuffManager.GetInstance().skillNoPa( character ) ) return false;
		return true;
	}
	
	public virtual void applyCost () {
		character.battlePACurrent -= nbPACost;
	}
	
	public virtual bool gainXP() {
		return true;
	}
	
	public virtual bool autoUse() {
		if ( !use() ) return false;
		return true;
	}
	
	public bool hasUse() {
		if ( nbCurrentUseTurn >= 1 ) return true;
		
		return false;
	}
	
	public virtual void start() {
		isInUse = true;
	}
	
	public virtual void end() {
		isInUse = false;
		canUse = checkUse();
	}
	
	public virtual void afterAttack() {
		
	}
	
	public virtual bool showUI() {
		
		if ( !canUse ) {
			return false;
		}
		
		if ( UnitsManager.GetInstance().activeUnit != character ) {
			return false;
		}
		
		
		UIDisplayed = true;
		return true;
	}
	
	public virtual bool hideUI() {
		if ( !UIDisplayed ) return false;
		
		hideRollOverTouch();
		
		UIDisplayed = false;
		
		return true;
	}
	
	/// <summary>
	/// Reads the hovered tile each frame and returns false when checkUpdate blocks it. On desktop,
	/// hovering selects the tile and a left-click release on it calls onClick. On touch, a release
	/// with camera movement under 0.2 selects the tile, a second release on the same tile calls
	/// onClick, and a press on another tile clears the selection.
	/// </summary>
	public virtual bool update() {
		
		Vector3 dest = BattleInteraction.GetInstance().rollOverTile;
		
		if ( !checkUpdate( dest ) ) {

			return false;
		}
		
		if ( isAllowedUpdate( dest ) ) {

			if ( DeviceUtils.isDesktop() ) {
				showRollOver( dest );
				showRollOverTouch( dest );
				
				activeTile = dest;
			}
			
			if ( activeTile == dest ) {
				if ( BattleInteraction.GetInstance().hasLeftClicUp() ) {
					hideRollOver();
					hideRollOverTouch();
					
					activeTile = Vector3.zero;
					
					onClick( dest );
					
					return true;
				}
			} else {
				if ( BattleInteraction.GetInstance().hasLeftClicDown() ) {
					hideRollOver();
					hideRollOverTouch();
					
					activeTile = Vector3.zero;
				}
			}

			if ( DeviceUtils.isTouch() ) {
				if ( BattleInteraction.GetInstance().hasLeftClicUp() && WorldCamera.GetInstance().touchMoveDistance < 0.2f ) {
					showRollOver( dest );
					activeTile = dest;
					showRollOverTouch( dest );
				
				}
			}
		} else {
			if ( DeviceUtils.isDesktop() ) {
				if ( activeTile != Vector3.zero ) {
					hideRollOver();
					hideRollOverTouch();
				}
				activeTile = Vector3.zero;
			}
			
		}
		
		return true;
	}

	public virtual bool checkUpdate( Vector3 dest ) {
		if ( !canUse ) {
			return false;
		}

		if ( !TurnManager.GetInstance().hasControl() ) {
			return false;
		}

		if ( UICamera.hoveredObject ) {
			return false;
		}
		
		if ( isSkill ) {
			if ( BattleState.GetInstance().currentState != BattleState.State.UnitSkillSelected ) {
				return false;
			}
			
			if ( SkillManager.GetInstance().activeSkill != this ) {
				return false;
			}
		}
		
		if ( Library.GetInstance().prefabTileOptions.isHover ) {
			return false;
		}
		
		if ( BattleUI.GetInstance().uiAction.btnBag.isDisplay ) {
			return false;
		}
		
		
		// Skips repeat work while the pointer stays on the selected tile without a release.
		if ( dest == activeTile && !BattleInteraction.GetInstance().hasLeftClicUp() ) {
			return false;
		}
		// A drag of more than 1 counts as camera movement, not a tap.
		if ( WorldCamera.GetInstance().getTouchMoveDistance() > 1 ) return false;

		// Skills that do not interact with the battlefield never take tile input here.
		if ( !mustInteractWithBattle ) {
			return false;
		}
		return true;
	}

	public virtual bool isAllowedUpdate( Vector3 dest ) {
		return true;
	}
	
	
	public virtual void showRollOver( Vector3 tile ) {
		//show line of effect
	}
	
	public virtual void showRollOverTouch( Vector3 tile ) {
		if ( !needRollOverTouch ) {
			return;
		}
		
		rollOverTouch.show();
		rollOverTouch.startBlinkScale();
		rollOverTouch.teleport( tile );
	}
	
	public virtual void hideRollOver() {
		hideRollOverTouch();
	}
	
	public virtual void hideRollOverTouch() {
		if ( !needRollOverTouch ) {
			return;
		}
		
		rollOverTouch.stopBlinkScale();
		rollOverTouch.hide();
	}
	
	public virtual bool onClick( Vector3 dest ) {
		return true;
	}
	
	/// <summary>
	/// Checks run in order: level 0, PA, cooldown, then the turn and battle use limits.
	/// </summary>
	public virtual bool checkUse() {
		if ( skillLevel == 0 ) {
			return false;
		}
		if ( !checkPA() ) {
			return false;
		}
		if ( nbTurnCurrentCouldown > 0 ) {
			return false;
		}
		if ( nbCurrentUseTurn >= nbMaxUseTurn ) {
			return false;
		}
		if ( nbCurrentUseBattle >= nbMaxUseBattle ) {
			return false;
		}
		
		return true;
		
	}
	
	public virtual bool checkPA() {
		if ( needPA() && character.battlePACurrent < getNbPACost() ) {
			return false;
		}
		return true;
	}

	public virtual int getNbPACost() {
		return nbPACost;
	}
	
	public virtual bool isUsefull() {
		return true;
	}
	
	public virtual string getName() {
		return SkillLibrary.getName( skillID );
	}
	
	public virtual string getDescription() {
		return SkillLibrary.getDescription( skillID );
	}

	public virtual string getIcon() {
		return SkillLibrary.getIcon( skillID );
	}
	
	public virtual string getIconSelected() {
		// The selected and locked icons reuse the base icon name with a suffix.
		return SkillLibrary.getIcon( skillID ) + "_select";
	}
	
	public virtual string getIconLock() {
		return SkillLibrary.getIcon( skillID ) + "_lock";
	}
	
	public virtual string getDescription(int level) {
		return getDescription();
	}
}

/*
 * Marks the linked unit invisible while the buff is active, and reacts when another unit finishes
 * a move on its tile. use shows the unit as invisible. endMoveStep picks a free tile and forces
 * the hidden unit through a two-step move. delete plays a smoke puff when the player can see the
 * tile, then makes the unit visible again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class BuffInvisible : Buff {
	public BuffInvisible() {
		
	}
	
	public BuffInvisible( HexaBattleUnit linkedUnit ) : base( linkedUnit ) {
		duration = -1;
		buffName = TextManager.GetText( "ui_invisible" );
		invisible = true;
		isOnce = true;
		replacedIfOnce = true;
	}

	public override bool use( Action callback = null ) {
		if ( !base.use( callback ) ) {
			return false;
		}
			
		character.invisible( true );
		
		if ( callback != null ) callback();
		
		return true;
			
	}
	 
	public override void endMoveStep( HexaBattleUnit unit ) {
		base.endMoveStep( unit );
		
		// Only other units' moves matter, and only while BuffManager still reports the character
		// as invisible.
		if ( unit == character ) return;
		
		if ( !BuffManager.GetInstance().isInvisible( character ) ) return;
		
		// Reacts only when the mover has no steps left and has stopped on the hidden unit's tile.
		if ( unit.moveQueue.Count == 0 && unit.tileCoord == character.tileCoord ) {
			Vector3 tile = unit.lastTileMove;
			bool found = false;
			if ( TileUtils.tileIsNextTo( character.tileCoord, unit.lastTileMove ) ) found = true;
			
			// The mover's previous tile is used unless it is next to the hidden unit or held by a
			// living unit. In that case the first free, walkable tile within range 4 is taken, and
			// if none is found the previous tile stays.
			if ( found || UnitsManager.getCharacterAtTileNotDead( unit.lastTileMove) != null ) {
				TileArea ta = new TileArea();
				ta.startTile = character.tileCoord;
				ta.walkable = TileArea.Walkable.WalkableCharacterNotObstacle;
				ta.areaRange = 4;
				ta.refresh();
				
				foreach( TileAreaNode t in ta.allowedTiles ) {
					if ( UnitsManager.getCharacterAtTileNotDead( t.position ) != null ) continue;
					if ( !TileUtils.isWalkable(t.position) ) continue;
					tile = t.position;
					break;
				}
			}
			List<TileAreaNode> moveQueue = new List<TileAreaNode>();
			moveQueue.Add( new TileAreaNode( tile ) );
			moveQueue.Add( new TileAreaNode( character.tileCoord ) );
			
			Action f = null;
			
			// For an allied mover, the battle state is held in UnitSkillUsing until the forced
			// move ends, when endMoving switches it to UnitFocusMove.
			if ( character.team.isAlly( unit.team ) ) {
				BattleState.GetInstance().changeState( BattleState.State.UnitSkillUsing );
				f = endMoving;
				
			}
			character.moveForced(moveQueue, f, 0.0f );
		}
	}
	
	public void endMoving() {
		BattleState.GetInstance().changeState( BattleState.State.UnitFocusMove );
	}
	
	public override void delete() {
		base.delete();
		
		if ( UnitsManager.GetInstance().isInFOVPlayer( character.tileCoord ) ) {
			new HexaFX( HexaFX.Type.SmokePuff, character.transform.position, null );
		}
		character.invisible( false );
	}
	
	public static BuffInvisible create( HexaBattleUnit character ) {
		
		BuffInvisible buff = new BuffInvisible( character );
		
		return buff;
	}
	
}

/*
 * Hidden event with zero radius that dispatches automatically. addUnitGroup attaches an enemy
 * group and adds the fight option with an optional callback. By default it also adds the group's
 * own actions, bound to this event.
 */
using UnityEngine;
using Holoville.HOTween;

public class EventHidden : HexaEvent {
	public int indexDebug = -1;
	
	public EventHidden() {
		this.currentType = HexaEvent.TYPE.HIDDEN;
		this.radius = 0;
		this.autoDispatch = true;
	}
	
	public virtual EventHidden init() {
		return this;
	}
	
	public override void kill() {
		this.setActive( false );
		this.cancel();
	}
	
	public void addUnitGroup( UnitGroup group, EventAction callback = null, bool otherAction = true ) {
		this.battleUnitGroup = group;
			
		this.addOption( this.actFight );
		if( callback != null ) {
			this.actFight.setCallbackAction( callback );
		}
		
		if( otherAction ) {
			foreach( EventAction action in this.battleUnitGroup.getActions() ) {
				action.setEvent( this );
				this.addOption( action );
			}
		}
	}
}

/*
 * Draws an arrow around the hero that points toward a quest's destination. setQuest stores the
 * quest, sets the icon and computes an initial destination. LateUpdate resolves the destination
 * again each frame. It hides the indicator when the destination tile is on screen; otherwise it
 * rotates the arrow and places the indicator on a circle around the hero. Vector3.one serves as
 * the "no target" result.
 */
using UnityEngine;

public class HexaQuestIndicator : MonoBehaviour {
	public GameObject arrow;
	public WorldFloorQuest quest;
	public Vector3 destination;

	public tk2dSprite iconIndicator;

	public int indicatorTag;
	public void setQuest(WorldFloorQuest evtQuest){
		quest = evtQuest;

		if(quest.evt is EventQuest){
			iconIndicator.SetSprite(quest.evt.iconIndicator);
		}
		destination = HexaTransform.tileToViewPort(getDestinationTile());
	}

	public Vector3 getDestinationTile(){
		
		
		// On the same floor the target is the destination event. Otherwise it is the vortex event
		// for floor 30 when one exists, or else the current quest's exit.
		if(WorldFloorStore.GetInstance().getFloorCurrent().floorID == quest.destination.floorID){
			if(quest.evtDestination == null){
				return Vector3.one;
			}
			else
				return quest.evtDestination.position;
		}else{
			//Find the way to Necropolis
			if(quest.destination.floorID == 30){
				HexaEvent vortex = EventStore.GetInstance().getVortexNecropolisEvent();
				if(vortex!= null){
					return vortex.position;
				}
			}
			
			return WorldFloorStore.GetInstance().currentQuest.exit.position;
		}
	}

	public void LateUpdate(){
		Vector3 destinationPos = getDestinationTile();
		// With no target, the indicator keeps its last placement.
		if(destinationPos == Vector3.one){
			return;
		}
		destination = HexaTransform.tileToViewPort(destinationPos);
		
		
		HexaSprite tileThis = TileStore.GetInstance().getHexaSpriteByCoords(getDestinationTile());
		
		// A visible destination tile hides the indicator by scaling it to zero.
		if ( tileThis != null && !tileThis.isOutOfView && !tileThis.isScroll) {
			transform.localScale = Vector3.zero;	
			return;
		}else{
			transform.localScale = Vector3.one;	
		}
		
		
		Vector3 start = WorldMap.GetInstance().hero.transform.position;
		start.z = 0;
		Vector3 endPosition = destination;
		endPosition.z = 0;
		Vector3 delta = endPosition - start;
		Vector3 reference = Vector3.right;
		// Vector3.Angle returns 0 to 180 degrees without a sign. The sign is flipped when the
		// target is below the hero: a delta of (0,-5) gives 90, which becomes -90.
		float rotation = Vector3.Angle (delta, reference);
		
		if (endPosition.y < start.y) {
			rotation = rotation * -1;
		}
		
		arrow.transform.eulerAngles = new Vector3 (0, 0, rotation);
		float tabRotDeg = rotation * Mathf.Deg2Rad;
		
		// tabRotDeg holds radians. With radius 10 and rotation 90, the indicator sits at (hero.x,
		// hero.y+10).
		float posX = getRadius() * Mathf.Cos (tabRotDeg) + WorldMap.GetInstance().hero.transform.position.x;
		float posY = getRadius() * Mathf.Sin (tabRotDeg) + WorldMap.GetInstance().hero.transform.position.y;
		
		transform.position = new Vector3 (posX, posY, WorldMapUI.GetInstance().transform.position.z);
	}

	public float getRadius(){
		float radius = 10;
		int cpt = 0;
		// Counts earlier indicators in the list that share this x/y destination. Each one shrinks
		// the radius by 3, so the third such indicator sits at 10-6=4.
		foreach (HexaQuestIndicator indicatorQuest in WorldMapQuest.GetInstance().indicators){
			if(indicatorQuest == this){
				break;
			}else{
				if(indicatorQuest.destination.x == destination.x && indicatorQuest.destination.y == destination.y){
					cpt++;
				}
			}
		}
		return radius - (cpt * 3);
	}
}

/*
 * Map NPC event. On load it builds a container under its tile's UI that holds the NPC prefab and a
 * selection base, then shows or hides it according to the tile's visibility. rush checks whether
 * the hero is inside a road area around the NPC; if so, it walks the characters along the road and
 * starts the fight when the last one arrives. NPCs inside a building defer kill to that building
 * and get no map visuals. kill also removes the NPC from the quest step enemy lists and from the
 * event store.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;


public class EventNPC : HexaEvent {
	public string					name = string.Empty;
	public string					portrait = string.Empty;
	
	public bool						respondToKnockDoor = true;
	public bool						youShallNotPass = true;
	
	public EventLibrary.NPC			npc;
	
	public int						ambush;
	public HexaTool.neighboorPos	direction;
	
	public bool						respawnNight = true;
	
	/// <summary>
	/// Holds the tile the NPC rushed from; hide returns the NPC there while a rush is flagged.
	/// </summary>
	public SerializableVector3		initRushPosition = Vector3.zero;
	
	[System.NonSerialized][DoNotSerialize]
	public GameObject goContainer;
	
	[System.NonSerialized][DoNotSerialize]
	public GameObject goNPC;
	
	[System.NonSerialized][DoNotSerialize]
	public GameObject goSelected;
	
	public bool randomCrossroad = true;
	public bool spawnOnRoad = true;
	
	[System.NonSerialized] 
	private Sequence	seqActivate;
	
	public bool canRush;
	
	public bool	isInBuilding;
	public EventHouse building;
	
	public bool					changePositionOnNewDay;

	[System.NonSerialized][DoNotSerialize]
	public GameObject goSocle;
	
	public EventNPC() {
		this.currentType = HexaEvent.TYPE.NPC;
		this.allTileset = true;
		this.autoDispatch = false;
		this.radius = 1;
		this.spawnOnRoad = true;
	}
	
	public override void create() {
		base.create();
	}
	
	/// <summary>
	/// On a road tile, bottom-left is preferred, then bottom-right, else a random road neighbour.
	/// Off the road, the NPC faces the start position of the tileset that contains pos.
	/// </summary>
	public void chooseDirection( Vector3 pos ) {
		if( this.isInBuilding ) {
			return;
		}
		
		if( this.getTile( pos ).isRoad() == true && this.getTile( pos ).roadNeighboors.Count > 0 ) {
			if( this.getTile( pos ).roadNeighboors.Contains( HexaTool.neighboorPos.BottomLeft ) ) {
				this.direction = HexaTool.neighboorPos.BottomLeft;
			}
			else if( this.getTile( pos ).roadNeighboors.Contains( HexaTool.neighboorPos.BottomRight ) ) {
				this.direction = HexaTool.neighboorPos.BottomRight;
			}
			else {
				this.direction = this.getTile( pos ).roadNeighboors[ this.getRandom( 0, this.getTile( pos ).roadNeighboors.Count ) ];
			}
		}
		else {
			HexaTileset tileset = TilesetStore.GetInstance().getHexaTileset( pos, true );
			this.direction = HexaTool.getDirection( pos, tileset.startPos );
		}
	}
	
	public override void load() {
		base.load();
		// Inactive NPCs, NPCs inside a building and NPCs whose npc value is 0 get no visuals, so
		// goContainer and goNPC stay null for them.
		if( this.active == false ) {
			return;
		}
		
		if( this.isInBuilding ) {
			return;
		}
		
		if( this.npc == 0 ) {
			return;
		}
		
		this.chooseDirection( this.position );
		
		this.goContainer = new GameObject();
		this.goContainer.name = "eventContainer";
		this.goContainer.transform.parent = this.getSprite().containerUI.transform;
		this.goContainer.transform.localPosition = Vector3.zero;
		
		GameObject prefabNPC = EventLibrary.GetInstance().getPrefabNPC( this.npc );
		
		Debug.LogWarning( npc );
		
		this.goNPC = Object.Instantiate( prefabNPC ) as GameObject;
		// changeDirection uses goNPC and the direction chosen above, so it must run after both are
		// set.
		this.changeDirection( this.direction );
		this.goNPC.transform.parent = this.goContainer.transform;
		this.goNPC.transform.localPosition = prefabNPC.transform.localPosition;
		
		GameObject prefabSocle = this.getSocle();
		this.goSelected = Object.Instantiate( prefabSocle ) as GameObject;
		this.goSelected.transform.parent = this.goContainer.transform;
		this.goSelected.transform.localPosition = new Vector3( 0, 0, prefabSocle.transform.localPosition.z );
		
		// A tile with no sprite is treated as out of view, and the NPC stays hidden.
		HexaSprite hs = this.getSpriteReadOnly();
		if( hs != null && hs.isOutOfView == false ) {
			this.show();
		}
		else {
			this.hide();
		}
	}
	
	/// <summary>
	/// Inactive children are included, so every character sprite is initialised, placed on the
	/// NPC's tile and turned, even while hidden.
	/// </summary>
	public void changeDirection( HexaTool.neighboorPos dir ) {
		foreach( HexaCharacter hc in this.goNPC.GetComponentsInChildren<HexaCharacter>( true ) ) {
			hc.initSprite();
			hc.tileCoord = this.position;
			hc.changeDirection( dir );
		}
	}
	
	public virtual GameObject getSocle() {
		return EventLibrary.GetInstance().prefabSocleSelected;
	}
	
	public override void focus() {
	}
	
	public override void blur() {
	}
	
	public override void show() {
		if( this.goContainer != null ) {
			this.goContainer.SetActive( true );
		}
	}
	
	/// <summary>
	/// Hiding during a rush snaps the NPC back to the tile it rushed from and clears the rush and
	/// ambush flags, so a later rush can start.
	/// </summary>
	public override void hide() {
		if( this.actFight.hasRush ) {
			this.changePosition( this.initRushPosition );
			this.actFight.hasRush = false;
			this.battleAmbush = false;
		}
		
		if( this.goContainer != null ) {
			this.goContainer.SetActive( false );
		}
	}
	
	public override void setActive( bool act ) {
		if( act ) {
			HexaSprite hs = this.getSpriteReadOnly();
			// Like load, setActive(true) only shows the NPC when a sprite exists.
			if( hs != null && hs.isOutOfView == false ) {
				this.show();
			}
		}
		else {
			this.hide();
		}
		
		base.setActive( act );
	}
	
	public override void newDay() {
		base.newDay();
		
		// Relocation is skipped while the current tile is visible and not scrolled.
		if( this.changePositionOnNewDay ) {
			HexaSprite hs = this.getSprite(); 
			if( hs.isScroll == false && hs.isOutOfView == false ) {
				return;
			}
			
			QuestPatternStep nextStep = WorldFloorStore.GetInstance().currentQuest.getAvailableStep();
			if( nextStep != null ) {
				this.updatePosition( nextStep );
			}
				
			// check outOfView
			hs = this.getSprite();
			if( hs.isOutOfView || hs.isScroll ) {
				this.hide();
			}
			else {
				this.show();
			}
		}
	}
	
	/// <summary>
	/// Removes this NPC from the first quest step that lists it, moves it to the start of the given
	/// step's tileset, turns it to face its new direction, and registers it with that step.
	/// </summary>
	public void updatePosition( QuestPatternStep step ) {
		// remove old position
		foreach( QuestPatternStep item in WorldFloorStore.GetInstance().currentQuest.steps ) {
			if( item.hEventEnemy.Contains( this ) ) {
				item.hEventEnemy.Remove( this );
				break;
			}
		}
		
		HexaTileset ht = TilesetStore.GetInstance().getHexaTilesetByQuestStep( step );
	
		this.setPosition( ht.startPos, this.radius );
		this.changePosition( this.position );
		
		this.chooseDirection( this.position );
		
		foreach( HexaCharacter hc in this.goNPC.GetComponentsInChildren<HexaCharacter>( true ) ) {
			hc.changeDirection( this.direction );
		}
		step.hEventEnemy.Add( this );
	}
	
	public override void changePosition( Vector3 pos ) {
		base.changePosition( pos );
			
		this.goContainer.transform.parent = this.getSprite( pos ).containerUI.transform;
		this.goContainer.transform.localPosition = Vector3.zero;
		
		foreach( HexaCharacter hc in this.goNPC.GetComponentsInChildren<HexaCharacter>( true ) ) {
			hc.tileCoord = pos;
		}
	}
	
	/// <summary>
	/// Unlike changePosition, this keeps each character's world position while reparenting the
	/// container, so the characters stay where their path ended instead of jumping to the new
	/// tile's origin.
	/// </summary>
	public void endRush( Vector3 pos ) {
		base.changePosition( pos );		
			
		List<Vector3> tabPos = new List<Vector3>();
		foreach( HexaCharacter hc in this.goNPC.GetComponentsInChildren<HexaCharacter>( true ) ) {
			tabPos.Add( hc.transform.position );
		}
		
		this.goContainer.transform.parent = this.getSprite( pos ).containerUI.transform;
		this.goContainer.transform.localPosition = Vector3.zero;
		
		// Pairs the saved positions by index, so it relies on GetComponentsInChildren returning
		// the characters in the same order both times.
		int i = 0;
		foreach( HexaCharacter hc in this.goNPC.GetComponentsInChildren<HexaCharacter>( true ) ) {
			hc.transform.position = tabPos[ i ];
			hc.tileCoord = pos;
			i++;
		}
	}
	
	/// <summary>
	/// Returns true and starts the rush when the hero stands on a reachable tile of the road area.
	/// Returns false if a rush is already flagged or the hero is out of reach.
	/// </summary>
	public bool rush() {
		if( this.actFight.hasRush ) {
			return false;
		}
		
		HexaTileRoadArea roadArea = new HexaTileRoadArea();
		roadArea.startPos = this.position;
		roadArea.startDirection = this.direction;
		roadArea.areaRange = this.battleAmbush ? 3 : 3;
		roadArea.refresh();
		
		foreach( HexaTileRoadAreaNode node in roadArea.allowedTiles ) {
			if( WorldMap.GetInstance().hero.tileCoord == node.position ) {
				WorldMapState.GetInstance().changeState( WorldMapState.State.EnemyRush );
				HexaInformation hi = WorldMapUI.GetInstance().getInformationByEvent( this );
				hi.showExclamation( 0.4f, delegate() {
					this.goSelected.gameObject.SetActive( false );
					// Detaching from the tile container lets the characters move in world space;
					// endRush attaches it to a tile again.
					this.goContainer.transform.parent = WorldContainer.GetInstance().transform;
					
					List<HexaCharacter> components = new List<HexaCharacter>();
					components.AddRange( new List<HexaCharacter>( this.goNPC.GetComponentsInChildren<HexaCharacter>( true ) ) );
					
					int i = 0;
					// Every character walks the road path to the node before the hero's tile. Only
					// the last one gets the callback that restores the base, records the start
					// tile, moves the event there and begins the fight.
					foreach( HexaCharacter hc in components ) {
						if( i == components.Count-1 ) {
							hc.callbackEndMovePath = delegate() {
								this.goSelected.gameObject.SetActive( true );
								// Recorded before endRush moves the event, so hide can return the
								// NPC to the tile it started from.
								this.initRushPosition = this.position;
								this.endRush( node.parent.position );
								this.actFight.execute();
							};
						}
						else {
							hc.callbackEndMovePath = null;
						}
						
						hc.movePath( roadArea.getPath( node.parent ) );
						i++;
					}
				});
				// The flag is set right away, before the exclamation delay ends, so a second call
				// cannot start another rush in the meantime.
				this.actFight.hasRush = true;
				return true;
			}
		}
		return false;
	}
	
	public override void dispatch() {
		base.dispatch();
		
		WorldMapState.GetInstance().currentCharacter = this;
	}
	
	public override void endFightWin() {
		base.endFightWin();
		if( this.isInBuilding ) {
			this.building.visited = true;
		}
		this.terminate();
	}
	
	public override void terminate() {
		base.terminate();
		if( this.isInBuilding ) {
			return;
		}
		
		this.kill();
	}
	
	public override void kill() {
		if( this.isInBuilding ) {
			this.building.kill();
			return;
		}
		
		// Map NPCs bring their tile sprite to the foreground and hide their visuals before being
		// unregistered.
		this.getSprite().showInForeground();
		
		this.setActive( false );
		
		foreach( QuestPatternStep step in WorldFloorStore.GetInstance().currentQuest.steps ) {
			bool isFound = false;
			
			for( int y = 0; y < step.hEventEnemy.Count; y++ ) {
				EventNPC item = step.hEventEnemy[ y ];
				
				// Matches by position, not identity: the first enemy on the same tile, in the
				// first step that has one, is removed.
				if( (Vector3)item.position == this.position ) {
					isFound = true;
					step.hEventEnemy.Remove( item );
					break;
				}
			}
			
			if( isFound ) {
				break;
			}
		}
		
		EventStore.GetInstance().events.Remove( this );
	}
}

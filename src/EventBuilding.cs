/*
 * Building event on the hex map that, while not yet visited, places a base sprite on its tile's UI
 * container. focus starts an endless pulsing scale on that base. blur stops the pulse and resets
 * the scale. dispatch records this building as the world map's current building.
 */
using UnityEngine;
using Holoville.HOTween;

public class EventBuilding : HexaEvent {
	protected EventLibrary.BUILDING 	building;
	protected TilesetLibrary.TILESET	tilesetPrefered;
	
	public int		nbEntry;
	
	[System.NonSerialized][DoNotSerialize]
	public GameObject goSocle;
	
	[System.NonSerialized][DoNotSerialize]
	private Sequence	seqActivate;
	
	public EventBuilding() {
		this.currentType = HexaEvent.TYPE.BUILDING;
		this.radius = 1;
	}
	
	public virtual EventLibrary.BUILDING getBuilding() {
		return this.building;
	}
	
	public virtual TilesetLibrary.TILESET getTileset() {
		return this.tilesetPrefered;
	}
	
	public override void load() {
		base.load();
		
		foreach( Vector3 pos in this.dispatchTiles ) {
			// A base is instantiated for each dispatch tile, and goSocle holds the last one
			// created, which is the one focus and blur animate.
			if( !this.visited ) {
				GameObject prefabSocle = EventLibrary.GetInstance().prefabSocleBatiment;
				this.goSocle = Object.Instantiate( prefabSocle ) as GameObject;
				this.goSocle.transform.parent = TileStore.GetInstance().getHexaSpriteByCoords( pos ).containerUI.transform;
				this.goSocle.transform.localPosition = new Vector3( 0, 0, prefabSocle.transform.localPosition.z );
				
				this.resetFOVAlpha( this.goSocle, pos );
			}
		}
	}
	
	public override void dispatch() {
		base.dispatch();
		
		WorldMapState.GetInstance().currentBuilding = this;
	}
	
	public override void focus() {
		if( this.goSocle == null ) {
			return;
		}
		
		// Stopping any previous pulse first keeps only one sequence running on the base.
		this.blur();
		
		// create tween
		// scale socle		
		this.goSocle.transform.localScale = Vector3.one;
		
		SequenceParms seqParms = new SequenceParms();
		// Infinite yoyo loops shrink the base to 0.9 over 0.3 s and then grow it back, again and
		// again.
		seqParms.Loops( -1, LoopType.Yoyo );
		
		this.seqActivate = new Sequence( seqParms );
		this.seqActivate.Append
		(
			HOTween.To( this.goSocle.transform, 0.3f, new TweenParms()
				.Prop( "localScale", Vector3.one*0.9f )
				.Ease( EaseType.EaseOutSine )
			)
		);
		this.seqActivate.Play();
	}
	
	public override void blur() {
		if( this.goSocle == null ) {
			return;
		}
		
		// The sequence is null until focus has run once.
		if( this.seqActivate != null ) {
			this.seqActivate.Kill();;
		}
		this.goSocle.transform.localScale = Vector3.one;
	}
}

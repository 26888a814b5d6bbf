/*
 * Builds a generic tavern event and fills it with the people found inside. It may add a mercenary,
 * then always adds an innkeeper and a waitress, a merchant when the Necropolis DLC is present, and
 * one sub-tavern picked at random from the shared static list. The building is derived from the
 * current floor type, and the title follows from it. beforeEnter removes the mercenary once the
 * army is full, and load reshows mercenary info for a restored tavern.
 */
using System;
using System.Collections.Generic;


[Serializable]
public class EventTavernGeneric:EventTavern
{
	[NonSerialized]
	[DoNotSerialize]
	public  static List<Type> events;

	static EventTavernGeneric(){
		List<Type> list = new List<Type>();
		list.Add(typeof(EventTavernGeneric1));
		list.Add(typeof(EventTavernGeneric2));
		list.Add(typeof(EventTavernGeneric3));
		list.Add(typeof(EventTavernGeneric4));
		list.Add(typeof(EventTavernGeneric5));
		list.Add(typeof(EventTavernGeneric6));
		list.Add(typeof(EventTavernGeneric7));
		list.Add(typeof(EventTavernGeneric8));
		list.Add(typeof(EventTavernGeneric9));

		events = list;
	}

	[System.Runtime.Serialization.OptionalField()]
	public	bool hasMercenary;

	public EventTavernGeneric ()
	{
		eventID =EventLibrary.EVT_ID.TAVERN_GENERIC;
		battleTileset = TilesetLibrary.TILESET.INTERIOR;
		this.canHaveFight= false;

		// The constructor adds the DLC sub-tavern to the shared list. The Contains check stops
		// each new tavern from appending it again.
		if(Singleton<PlatformLibrary>.Instance.engine.hasDLCNecropolis() && !events.Contains(typeof(EventTavernGeneric10))) {
			events.Add(typeof(EventTavernGeneric10));
		}
	}

	public override void beforeEnter ()
	{
		base.beforeEnter ();
		// Five units is the army cap, matching the units.Count<5 test in init. A full army has no
		// use for the mercenary.
		if(Army.GetInstance ().units.Count>=5) {
			foreach (EventHouse e in this.eventsInside) {
				if(e is EventTavernMercenary) {
					this.eventsInside.Remove(e);
					// Leaving the loop right after Remove is required, because continuing a
					// foreach over a list it changed throws.
					break;
				}
			}
		}
	}

	public override void dispatch ()
	{
		// Reapplies the mercenary removal before the base dispatch, so a unit hired since init is
		// taken into account.
		this.beforeEnter ();
		base.dispatch ();
	}

	public override EventHouse init ()
	{
		base.init ();
		if(WorldFloorStore.GetInstance ().getFloorCurrent().hasMercenary&&Army.GetInstance ().getHireableUnits().Count>0&&Army.GetInstance ().units.Count<5) {

			this.eventsInside.Add(new EventTavernMercenary().setTavern(this).init());
			// Persisted, as an optional field, so load can reshow the mercenary after
			// deserialization.
			this.hasMercenary=true;
		}
		this.eventsInside.Add (new EventTavernInnKeeper ().setTavern (this).init ());
		this.eventsInside.Add(new EventTavernWaitress().setTavern(this).init());

		if(Singleton<PlatformLibrary>.Instance.engine.hasDLCNecropolis()) {
			this.eventsInside.Add(new EventTavernMerchantSpe().setTavern(this).init());
		}

		// Every type in events must derive from EventSubTavern, or this cast throws.
		EventSubTavern subTavern = (EventSubTavern)Activator.CreateInstance(EventTavernGeneric.events[RandomConfig.Range(0, EventTavernGeneric.events.Count)]); 
		this.eventsInside.Add(subTavern.setTavern(this).init());	
		return this;
	}
	
	public override void load ()
	{
		base.load ();
		if(this.hasMercenary) {
			// Only taverns that had a mercenary at init reshow it.
			WorldMapUI.GetInstance().getInformationByEvent(this).showMercenary();
		}
	}
	
	public override EventLibrary.BUILDING getBuilding ()
	{

		switch(WorldFloorStore.GetInstance().getFloorCurrentType()){
		case GameConfig.FloorType.Campaign:
			this.building= EventLibrary.BUILDING.INN_PIG;
			break;
		case GameConfig.FloorType.Town:
			this.building= EventLibrary.BUILDING.INN_DIRTYDOG;
			break;
		case GameConfig.FloorType.Mountain:
			this.building= EventLibrary.BUILDING.INN_TRAVELER;
			break;
		case GameConfig.FloorType.Ruin:
		// Ruin and Castle floors share one inn. Floor types not listed here leave building
		// unchanged.
		case GameConfig.FloorType.Castle:
			this.building= EventLibrary.BUILDING.INN_DEADEND;
			break;
		case GameConfig.FloorType.Necropolis:
			this.building= EventLibrary.BUILDING.INN_TAVERN_GRAVE;
			break;
		}
		return base.getBuilding();
	}
	
	public override TilesetLibrary.TILESET getTileset ()
	{
		switch(this.getBuilding()) {
		case EventLibrary.BUILDING.INN_PIG:

			break;
		case EventLibrary.BUILDING.INN_DIRTYDOG:

			break;
		case EventLibrary.BUILDING.INN_TRAVELER:

			break;
		case EventLibrary.BUILDING.INN_DEADEND:

			break;
		}
		return base.getTileset ();
	}

	public override string getTitle ()
	{
		// Calls getBuilding so the title matches the current floor. For a Town floor, building
		// becomes INN_DIRTYDOG and the dirtydog title is used.
		switch(getBuilding()) {
		case EventLibrary.BUILDING.INN_PIG:
			this.title= TextManager.GetText ("event_title_innpig");
			break;
		case EventLibrary.BUILDING.INN_DIRTYDOG:
			
			this.title= TextManager.GetText ("event_title_inndirtydog");
			break;
		case EventLibrary.BUILDING.INN_TRAVELER:
			
			this.title= TextManager.GetText ("event_title_inntraveler");
			break;
		case EventLibrary.BUILDING.INN_DEADEND:
			
			this.title= TextManager.GetText ("event_title_inndeadend");
			break;
		case EventLibrary.BUILDING.INN_TAVERN_GRAVE:
			
			this.title= TextManager.GetText ("event_title_inngravedigger");
			break;
		}
		return base.getTitle ();
	}


	public override string txtIntro ()
	{
		// The intro text is the same for every building type.
		return TextManager.GetText ("event_gentavern_intro");
	}
	public override string txtIntroRain(){
		return TextManager.GetText ("event_gentavern_introrain");
	}
	public override string txtIntroNight(){
		return TextManager.GetText ("event_gentavern_intronight");
	}
}

/*
 * A marketplace building that holds several sub-events. The constructor fixes its ID, building,
 * town tilesets and title, and rules out fights and quests. init fills eventsInside with four
 * distinct sub-events drawn at random. Each sub-event is linked back to this market, so leaving
 * one returns the player here.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

[Serializable]
public class EventMarketplace : EventMarket {
	/// <summary>
	/// Lists all 11 sub-event types, filled once by the static constructor. init builds its own two
	/// pools rather than reading this list.
	/// </summary>
	[NonSerialized][DoNotSerialize]
	public static List<Type> events;
	
	public EventMarketplace() {
		eventID = EventLibrary.EVT_ID.CIVILIAN_MARKETPLACE;
		building = EventLibrary.BUILDING.MARKETPLACE;
		battleTileset = TilesetLibrary.TILESET.TOWN;
		title = TextManager.GetText("event_marketplace_title");
		
		tilesetPrefered = TilesetLibrary.TILESET.TOWNMARKET;
		
		canHaveFight = false;
		canHaveQuest = false;
	}
	
	static EventMarketplace() {
		List<Type> temp = new List<Type>();
		temp.Add(typeof(EventMarketplace1));
		temp.Add(typeof(EventMarketplace2));
		temp.Add(typeof(EventMarketplace3));
		temp.Add(typeof(EventMarketplace4));
		temp.Add(typeof(EventMarketplace5));
		temp.Add(typeof(EventMarketplace6));
		temp.Add(typeof(EventMarketplace7));
		temp.Add(typeof(EventMarketplace8));
		temp.Add(typeof(EventMarketplace9));
		temp.Add(typeof(EventMarketplace10));
		temp.Add(typeof(EventMarketplace11));
		
		events = temp;
	}
	
	/// <summary>
	/// Draws one sub-event from types 1 to 5 and three from types 6 to 11. Taking indices 1 to 3 of
	/// the shuffled second pool still gives three distinct random types; for example, a shuffle of
	/// 9,6,11,7,8,10 yields 6, 11 and 7.
	/// </summary>
	public override EventHouse init() {
		base.init();
		
		
		List<Type> alea = new List<Type>();
		alea.Add(typeof(EventMarketplace1));
		alea.Add(typeof(EventMarketplace2));
		alea.Add(typeof(EventMarketplace3));
		alea.Add(typeof(EventMarketplace4));
		alea.Add(typeof(EventMarketplace5));
		alea.Shuffle();
		List<Type> alea2 = new List<Type>();
		alea2.Add(typeof(EventMarketplace6));
		alea2.Add(typeof(EventMarketplace7));
		alea2.Add(typeof(EventMarketplace8));
		alea2.Add(typeof(EventMarketplace9));
		alea2.Add(typeof(EventMarketplace10));
		alea2.Add(typeof(EventMarketplace11));
		alea2.Shuffle();
		
		// Activator needs a public parameterless constructor, and the cast below needs every drawn
		// type to derive from EventSubMarketplace.
		EventHouse temp = Activator.CreateInstance(alea[0]) as EventHouse;
		EventHouse temp2 = Activator.CreateInstance(alea2[1]) as EventHouse;
		EventHouse temp3 = Activator.CreateInstance(alea2[2]) as EventHouse;
		EventHouse temp4 = Activator.CreateInstance(alea2[3]) as EventHouse;
		
		// setMarket runs before each sub-event's init, so the back-link exists before the
		// sub-event builds its options.
		eventsInside.Add(((EventSubMarketplace)temp).setMarket(this).init());
		eventsInside.Add(((EventSubMarketplace)temp2).setMarket(this).init());
		eventsInside.Add(((EventSubMarketplace)temp3).setMarket(this).init());
		eventsInside.Add(((EventSubMarketplace)temp4).setMarket(this).init());
		
		return this;
	}

	#region implement abstract methods
	
	public override string txtIntro() {
		return TextManager.GetText("event_marketplace_intro");
	}
	
	/// <summary>
	/// The rain and night intros reuse the plain entry text.
	/// </summary>
	public override string txtIntroRain() {
		return txtEnter();
	}
	
	public override string txtIntroNight() {
		return txtEnter();
	}
	
	#endregion
}

using UnityEngine;
using System.Runtime.Serialization;

/// <summary>
/// Base class for choices offered at a map event. Subclasses fill in name and timing in init and
/// run in execute.
/// </summary>
public class EventAction
{
	public HexaEvent evtLinked;
	// Require to add his name in EventBuilding
	[OptionalField] public bool requireNameAdded = false;

	// this an battle
	public bool isBattle = false;

	// this is a gameplay action
	public bool isGameplay = false;

	// name
	string name_ = string.Empty;
	public string name
	{
		get { return name_; }
		set { name_ = value; }
	}

	// item required to execute the event
	public Item itemRequired;

	// unit required to execute the event
	public BattleConfig.UnitType requiredUnit = BattleConfig.UnitType.None;

	// item Quantity required 
	[OptionalField] public int itemRequiredQt = 1;

	// Time to pass to execute this action
	public int elapseMinutes = -1;

	// Time multiplier to execute this action
	public float timeMultiplier = 1.0f;

	// Hide the event if its visited
	public bool needVisited = true;
	
	// Check If the item is needed
	[OptionalField] public bool checkItem = true;

	// Event linked
	public EventAction setEvent (HexaEvent value)
	{
		evtLinked = value;
		return this;
	}
	public EventAction setNeedVisited (bool value)
	{
		needVisited = value;
		return this;
	}
	public EventAction setCheckItem (bool value)
	{
		checkItem = value;
		return this;
	}

	// Initial data
	public virtual void init ()
	{
		
	}
	
	// Config data
	public virtual void create ()
	{
		
	}
	
	/// <summary>
	/// Hides the choice when it needs a unit type the army has no available unit of.
	/// </summary>
	public virtual bool canShowChoice ()
	{
		if (requiredUnit != BattleConfig.UnitType.None && Army.GetInstance ().getUnitAvailable (requiredUnit) == null) {
			return false;
		}
		
		return true;
	}

	// Configure item Item required
	public virtual EventAction setItemRequired (Item item)
	{
		itemRequired = item;
		itemRequiredQt = item.quantity;
		return this;
	}

	// Get HexaEvent 
	public HexaEvent getEvent ()
	{
		if (evtLinked == null) {
			return getHouse ();
		}
		return evtLinked;
	}

	// Get EventHouse 
	public EventHouse getHouse ()
	{
		// A direct cast, which throws if the current building is not an EventHouse.
		return (EventHouse)WorldMapState.GetInstance ().currentBuilding;
	}

	// Get EventCharacter 
	public EventNPC getNPC ()
	{
		return WorldMapState.GetInstance ().currentCharacter;
	}

	// Get EventEnemy 
	public EventEnemy getEnemy ()
	{
		return (EventEnemy)getNPC ();
	}

	// Display the action
	public virtual void display ()
	{
		
	}

	// Execute the action
	public virtual void execute ()
	{

	}

	// Item qty
	public virtual int getItemRequiredQt ()
	{
		return itemRequiredQt;
	}

	// Set event visited
	public void setEventVisited ()
	{
		// Actions built with setNeedVisited(false) leave the event reusable.
		if (!needVisited) {
			return;
		}
		getEvent ().visited = true;
		getEvent().autoDispatch = false;
		// Clears the options so none are offered again, and removes a building's pedestal object.
		getEvent ().options.Clear ();
		if (getEvent () is EventBuilding) {
			GameObject.Destroy (((EventBuilding)getEvent ()).goSocle);
		}
	}


	// Victory of the action
	public virtual void win ()
	{
		
	}
}

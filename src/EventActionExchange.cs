using UnityEngine;
using System;
using System.Runtime.Serialization;

[Serializable]
public class EventActionExchange : EventAction
{
	// Reward
	[OptionalField] public EventLoot reward;
	
	// Reward text to display
	public virtual string txtReward()
	{
		return string.Empty;
	}
	
	// Initial data
	public override void init ()
	{
		name = TextManager.GetText ("event_choice_exchange");
	}
	
	// item Quantity required 
	public EventActionExchange setItemRequired (Item item)
	{
		return (EventActionExchange)base.setItemRequired (item);
	}

	// Remise du prix a la victoire de combat
	public EventActionExchange setReward (EventLoot value)
	{
		if (value != null) {
			value.generate ();
		}
		reward = value;		
		return this;
	}
	
	// Execute the action
	public override void execute ()
	{
		setEventVisited ();
		UIEventConfig uiEventConfig = new UIEventConfig (getHouse ());
		
		// Remove item required to enter
		if (itemRequired != null && itemRequired.id != ItemLibrary.ITEM.EMPTY) {
			Item item = Bag.GetInventory ().get(itemRequired.id);
			Bag.GetInventory ().consume(item, itemRequired.quantity);
		}
		
		// Add reward if it exists
		if (reward != null) {
			reward.makeItems ();
			reward.show ();

			// The take-all choice exists only when there is a reward to take.
			uiEventConfig.addChoice (TextManager.GetText ("event_choice_takeall"), actTakeLoot);
		}
		uiEventConfig.addOptCancelEvt ();
		uiEventConfig.txtDescription = txtReward ();
		UIGame.Instance.display (uiEventConfig);
	}
	
	/// <summary>
	/// Clears reward so a second take cannot hand out the same loot again.
	/// </summary>
	public virtual void actTakeLoot ()
	{
		reward.takeAll ();
		reward = null;
		getHouse ().cancel ();
	}
}

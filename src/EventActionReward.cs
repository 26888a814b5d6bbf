/*
 * Shows the outcome dialog after a won battle: it takes the linked enemy's success text, generates
 * and shows any loot, then kills the enemy. The dialog ends with either a take-all choice or a
 * leave choice, never both.
 */
using UnityEngine;

[System.Serializable]
public class EventActionReward : EventAction
{
	public EventEnemy evtLinked;
	
	public EventLoot loot;
	
	public int dropBooster = 1;
	
	public EventActionReward() {}
	
	public override void init() {	}
	
	public override void execute()
	{
		show();
	}
	
	public void show()
	{
		UIEventConfig eventConfig = new UIEventConfig(evtLinked);
		eventConfig.txtDescription = evtLinked.txtBattleSuccess();
		
		bool addCancel = true;
		
		if (loot != null)
		{
			loot.makeItems();
			loot.show();
			
			if (!loot.isEmpty())
			{
				// Non-empty loot replaces the leave choice. Taking the loot clears it and then
				// cancels the linked event.
				eventConfig.addChoice(TextManager.GetText("event_choice_takeall"),actTakeLoot);
				addCancel = false;
			}
		}
		
		evtLinked.kill();
		
		if (addCancel)
		{
			eventConfig.addChoice(TextManager.GetText("event_choice_leave"),evtLinked.cancel);
		}
		
		UIGame.Instance.display(eventConfig);	
	}
	
	public void actTakeLoot()
	{
		loot.takeAll();
		loot = null;
		evtLinked.cancel();	
	}
}

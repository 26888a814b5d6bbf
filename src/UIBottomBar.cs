/*
 * Drives the world-map bottom bar: setState shows or hides the bar for the map state, then passes
 * the same state to the map and team buttons. It refreshes the clock after every state. The gold
 * and day labels read the Bag and WorldTime singletons, so they keep old values until updateGold
 * or updateTime runs again.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class UIBottomBar : MonoBehaviour
{
	//buttons
	public UIBottomBtn btnMap;
	public BtnTeam btnTeam;
	
	//gold container
	public GameObject goldContainer;
	public UILabel gold;
	//time container
	public GameObject dayContainer;
	
	public GameObject dayNotificationContainer;
	public UILabel dayNotification;
	public GameObject needle;
	public UILabel day;
	
	//var
	public static bool blockClick = false;
	
	public void setState(WorldMapState.State state)
	{
		switch (state) {
		
		
		case WorldMapState.State.InitGame:
			dayNotificationContainer.transform.localScale = Vector3.zero;
			gameObject.SetActive(true);
			updateTime();
			updateGold();
			break;
		case WorldMapState.State.EndMap:
			gameObject.SetActive(false);
			break;	
		case WorldMapState.State.BattleStart:
			gameObject.SetActive(false);
			break;	
		case WorldMapState.State.BattleEnded:
			gameObject.SetActive(true);
			break;	
		}
		
		btnMap.setState(state);
		btnTeam.setState(state);
		
		updateTime();
	}

	public void closeAll()
	{
		btnMap.closed();
		btnTeam.closed();
	}

	public void notifyNewDay()
	{
		string text = TextManager.GetText("event_quest_new_day");
		UINotification.add(text,10);
	}
	
	public void updateGold()
	{
		gold.text = Bag.GetInventory().gold.quantity.ToString();
	}
	
	
	public void updateTime()
	{
		day.text = StringUtils.Format(TextManager.GetText("ui_nb_day"),WorldTime.GetInstance().nbDays,WorldTime.GetInstance().currentTime/60);
		// Maps currentTime linearly to degrees, with 1440 giving a full turn, and tweens the
		// needle to 180 minus that angle as an absolute z rotation. For example, 720 gives 180 and
		// a z angle of 0, and 360 gives 90 and a z angle of 90.
		float newScale = WorldTime.GetInstance().currentTime*360f/1440f;
		float neededle = 180 - newScale;
		HOTween.To(needle.transform, 0.25f, new TweenParms().Prop("rotation", new Vector3(0,0,neededle), false).Ease(EaseType.Linear));
	}
}

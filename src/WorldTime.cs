/*
 * Holds the game clock, day count, weather and exhaust gauge, and saves or loads them as a binary
 * file in the player's save folder. Time advances through addMinutes, which rolls the day over at
 * 1440 minutes and notifies the UI and the events. It also ages the inventory, blends the camera's
 * night value and ticks the weather timer. The stepped addMinutes overload splits an advance into
 * tweened steps chained through resumeAddMinutes. The getGlobal methods sum stat bonuses from held
 * unique items and from the exhaust level.
 */
using UnityEngine;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Holoville.HOTween;


[System.Serializable]
public class WorldTime : MonoBehaviour {
	public enum DayState {
		MORNING,
		DAY,
		EVENING,
		NIGHT
	}
	
	public DayState 		currentDayState;
	/// <summary>
	/// Minutes into the current day; initTime starts it at WorldConfig.startTime hours.
	/// </summary>
	public int				currentTime;
	public int				nbDays;
	
	public enum WeatherState{
		None,
		Rain,
		Snow
	}
	
	public WeatherState		currentWeather;
	public int				weatherMinutesLeft;
	
	public float			FOVpercent;
	public float			tweenTime;
	public int				nbCurrentStep;
	
	public System.Action	callbackEndSave = null;
	public int				nbMinutesSave;
	public int 				nbStepSave;
	public float			timeSave;
	public System.Action	callbackStepSave = null;
	public bool				breakAddMinutes = false;
	
	public float			percentExhaust = 100f;
	
	public WorldTime() {
	}
	
	public void save() {
		WorldTimeIOS ios = new WorldTimeIOS( this );
		
		BinaryFormatter bf = new BinaryFormatter();
		// Each save overwrites worldtime.txt, and loadSave reads the same path back.
		FileStream file = File.Create(Singleton<GameSave>.Instance.getPathPlayer()+"/worldtime.txt");
		bf.Serialize(file, ios);
		file.Close();
		Debug.Log("Save WorldTime");
	}
	
	public void loadSave() {
		
		BinaryFormatter bf = new BinaryFormatter();
		FileStream file = File.Open( Singleton<GameSave>.Instance.getPathPlayer()+"/worldtime.txt", FileMode.Open);
		
		WorldTimeIOS ios = (WorldTimeIOS)bf.Deserialize( file );
		file.Close();
		ios.load( this );
		
		Debug.Log("Load WorldTime");
	}
	
	public static WorldTime GetInstance() {
		return GameObject.FindGameObjectWithTag("Player").GetComponent<WorldTime>();
	}
	
	public void initTime() {
		this.currentTime = WorldConfig.startTime*60;
		this.nbDays = 1;
		this.setNight( 0 );
		this.currentWeather = WeatherState.None;
		this.setWeather();
		this.updateUI();
		
		this.percentExhaust = 100;
		this.updateExhaust( this.percentExhaust );
	}
	
	public void load() {
		// Adding 0 leaves the restored gauge unchanged but refreshes its display.
		this.updateExhaust( 0 );
		this.setWeather();
		this.setNight(0);
	}
	
	public bool isDay() {
		// Counts as day while FOVpercent is at most 0.25; setNight sets it to 0 in the morning and
		// day states and to 1 in the evening and night states.
		if( this.FOVpercent <= 0.25f ) {
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Each call adds nbMinutes right away and starts a tween of tweenTime to 1 over time seconds;
	/// the tween's completion re-enters through resumeAddMinutes. After nbStep steps, the end
	/// callback runs once and the state resets. E.g. nbMinutes 30 with nbStep 4 adds 120 minutes in
	/// four steps.
	/// </summary>
	public void addMinutes( int nbMinutes, int nbStep, float time, System.Action callback, System.Action callbackStep ) {
		if( this.nbCurrentStep >= nbStep ) {
			this.nbCurrentStep = 0;
			this.breakAddMinutes = false;
			this.callbackStepSave = null;
			
			if( this.callbackEndSave != null ) {
				this.callbackEndSave();
				this.callbackEndSave = null;
			}
			return;
		}
		
		// From the second step on, the step callback runs first and may set breakAddMinutes to
		// stop the chain. In that case the counters are not reset and no end callback runs.
		if( this.nbCurrentStep != 0 ) {
			if( this.callbackStepSave != null ) {
				this.callbackStepSave();
			}
			if( this.breakAddMinutes ) {
				return;
			}
		}
		
		// Arguments are saved on the first step only, because resumeAddMinutes replays them with
		// null callbacks.
		if( this.nbCurrentStep == 0 ) {
			this.nbMinutesSave = nbMinutes;
			this.nbStepSave = nbStep;
			this.timeSave = time;
			this.breakAddMinutes = false;
			if( callback != null ) {
				this.callbackEndSave = callback;
			}
			if( callbackStep != null ) {
				this.callbackStepSave = callbackStep;
			}
		}
		
		this.tweenTime = 0;
		
		HOTween.To( this, time, new TweenParms()
			.Prop( "tweenTime", 1f )
			.Ease( EaseType.Linear )
			.OnComplete( new Holoville.HOTween.Core.TweenDelegate.TweenCallback(this.resumeAddMinutes) )
		);
		this.nbCurrentStep++;
		
		addMinutes( nbMinutes, time );
	}
	
	public void resumeAddMinutes() {
		this.addMinutes( this.nbMinutesSave, this.nbStepSave, this.timeSave, null, null );
	}
	
	public void addMinutes( int nbMinutes) {
		this.addMinutes( nbMinutes, 0.5f );
	}

	/*
	 * add minutes to the world
	 */
	public void addMinutes( int nbMinutes, float time ) {
		
		this.currentTime += nbMinutes;
			
		// The rollover subtracts one day once, e.g. 1410 plus 90 gives 1500, which becomes 60, and
		// nbDays goes up by one.
		if( this.currentTime >= 60*24 ) {
			this.currentTime = this.currentTime - 60*24;
			this.nbDays++;
			UnitySingletonPersistent<UIGame>.Instance.bottomBar.notifyNewDay();
			UnitySingletonPersistent<UIGame>.Instance.topBar.dialogKing.newDay();
			EventStore.GetInstance().newDay();
		}
		
		Bag.GetInventory().addMinutes( nbMinutes );
		// The tween time passed on sets how long the camera takes to blend to the new night value.
		setNight(time);
		this.decreaseWeather( nbMinutes );
		this.updateUI();
	}
	
	/*
	 * update exhaust gauge of the player
	 * exhaust : percent of the gauge
	 */
	public void updateExhaust( float exhaust ) {
		// exhaust is a delta and the result is clamped to 0 through 100, e.g. 30 plus a delta of
		// -50 gives 0. The gauge receives the delta, not the new total.
		this.percentExhaust += exhaust;
		
		if( this.percentExhaust < 0 ) {
			this.percentExhaust = 0;
		}
		
		if( this.percentExhaust > 100 ) {
			this.percentExhaust = 100;
		}
		
		UnitySingletonPersistent<UIGame>.Instance.topBar.gaugeExhaust.refresh( exhaust );
	}

	/// <summary>
	/// Returns the first step, checked from 1 to 4, whose threshold percent does not exceed; above
	/// the last threshold it still returns 4.
	/// </summary>
	public int getExhaustStep( float percent ) {
		if( percent <= WorldConfig.exhaustStep1 ) {
			return 1;
		}
		if( percent <= WorldConfig.exhaustStep2 ) {
			return 2;
		}
		if( percent <= WorldConfig.exhaustStep3 ) {
			return 3;
		}
		if( percent <= WorldConfig.exhaustStep4 ) {
			return 4;
		}
		return 4;
	}
	
	/*
	 * update ui clock
	 */
	private void updateUI() {
		EventStore.GetInstance().updateTime();
			
		UnitySingletonPersistent<UIGame>.Instance.bottomBar.updateTime();
	}
	
	/*
	 * return the time of the config file
	 */
	public static float getTime( DayState state ) {
		switch( state ) {
			case DayState.DAY : return WorldConfig.timeDay;
			case DayState.EVENING : return WorldConfig.timeEvening;
			case DayState.MORNING : return WorldConfig.timeMorning;
			case DayState.NIGHT : return WorldConfig.timeNight;
		}
		return 0;
	}
	
	/*
	 * handle the shader fog to manage the day night cycle
	 */
	public void setNight( float time ) {
		// Later checks override earlier ones where ranges touch, e.g. a time equal to timeDay
		// matches morning and then day, ending as DAY. night is 0 for morning and day and 1 for
		// evening and night, and it keeps the camera's current value if no range matches.
		float eve = WorldConfig.timeEvening;
		float nig = WorldConfig.timeNight;
		float mor = WorldConfig.timeMorning;
		float day = WorldConfig.timeDay;
		
		float night = WorldCamera.GetInstance().night;
		
		if( currentTime > mor && currentTime <= day ) {
			night = 0;
			currentDayState = DayState.MORNING;
		}
		
		if( currentTime >= day && currentTime <= eve ) {
			night = 0;
			currentDayState = DayState.DAY;
		}
		
		if( currentTime > eve && currentTime <= nig ) {
			night = 1;
			currentDayState = DayState.EVENING;
		}
		
		if( currentTime >= nig || currentTime <= mor ) {
			night = 1;
			currentDayState = DayState.NIGHT;
		}
		
		FOVpercent = night;
		
		// FOVpercent keeps the real value, but on Necropolis floors the camera blend is forced to
		// 0.
		if( WorldFloorStore.GetInstance().getFloorCurrentType() == GameConfig.FloorType.Necropolis ) {
			night = 0;
		}
		
		WorldCamera.GetInstance().setTweenNight( night, time, null );
	}

	/*
	 * decrease weather validity
	 */
	private void decreaseWeather( int nbMinutes ) {
		// If the timer expires while weather is active, the weather is cleared and a clear spell
		// of 240 to 480 minutes is set. Whenever the timer is at or below zero, chooseWeather may
		// start new weather.
		if( this.weatherMinutesLeft > 0 ) {
			this.weatherMinutesLeft -= nbMinutes;
			if( this.weatherMinutesLeft <= 0 && this.currentWeather != WeatherState.None ) {
				this.currentWeather = WeatherState.None;
				this.weatherMinutesLeft = RandomConfig.Range( 240, 480 );
				this.setWeather();
			}
		}
		
		if( this.weatherMinutesLeft <= 0 ) {
			this.chooseWeather();
		}
	}

	/*
	 * decide if the rain starts to fall.
	 */
	private void chooseWeather() {
		if( this.weatherMinutesLeft > 0 ) {
			return;
		}
		
		// Weather starts only when RandomConfig.Range(0, 6) returns 0. Otherwise the timer stays
		// at or below zero and the roll repeats on the next time advance.
		if( RandomConfig.Range( 0, 6 ) != 0 ) {
			return;
		}
		
		this.weatherMinutesLeft = RandomConfig.Range( 360, 600 );
		WeatherState randomWeather = WeatherState.None;
		
		if( WorldFloorStore.GetInstance().getFloorCurrentType() == GameConfig.FloorType.Mountain ) {
			randomWeather = WeatherState.Snow;
		}
		else if( WorldFloorStore.GetInstance().getFloorCurrentType() == GameConfig.FloorType.Necropolis ) {
			// On Necropolis floors the timer is still set, but the weather stays None.
			randomWeather = WeatherState.None;
		}
		else {
			randomWeather = WeatherState.Rain;
		}
		
		this.currentWeather = randomWeather;
		this.setWeather();
	}

	/*
	 * enable or disable snow/rain particle
	 */
	public void setWeather() {
		// Both effects are stopped first, so at most one of them plays.
		WorldCamera.GetInstance().rain.Stop();
		WorldCamera.GetInstance().snow.Stop();
		
		switch( this.currentWeather ) {
			case WeatherState.None:
				break;
			case WeatherState.Rain:
				WorldCamera.GetInstance().rain.Play();
				break;
			case WeatherState.Snow:
				WorldCamera.GetInstance().snow.Play();
				break;
		}
	}

	/*
	 * return the max life from traps effect
	 */
	public int getGlobalLifeMaxModifier() {
		int r = 0;
		
		if( Bag.GetInventory() != null ) {
			Item itemTrap = Bag.GetInventory().get( ItemLibrary.ITEM.UNIQUE_HEARTFRAG );
			// An item with id 0 counts as not held.
			if( itemTrap != null && itemTrap.id != 0 ) {
				r += WorldConfig.heartFragLife;
			}
		}
		
		return r;
	}

	public int getGlobalStrengthModifier() {
		int r = 0;
		
		if( Bag.GetInventory() != null ) {
			Item itemTrap = Bag.GetInventory().get( ItemLibrary.ITEM.UNIQUE_AMULET_STRENGTH );
			if( itemTrap != null && itemTrap.id != 0 ) {
				r += WorldConfig.amuletStrength;
			}
		}
		
		r += this.getExhaustStrengthModifier();
		
		return r;
	}
	
	public int getGlobalDodgeModifier() {
		int r = 0;
		
		if( Bag.GetInventory() != null ) {
			Item itemTrap = Bag.GetInventory().get( ItemLibrary.ITEM.UNIQUE_HORSESHOE );
			if( itemTrap != null && itemTrap.id != 0 ) {
				r += WorldConfig.horseshoe;
			}
		}
		
		return r;
	}
	
	public int getGlobalCriticalModifier() {
		int r = 0;
		
		if( Bag.GetInventory() != null ) {
			Item itemTrap = Bag.GetInventory().get( ItemLibrary.ITEM.UNIQUE_FOUR_LEAF_CLOVER );
			if( itemTrap != null && itemTrap.id != 0 ) {
				r += WorldConfig.fourleafclover;
			}
		}
		
		return r;
	}
	
	public int getGlobalAccuracyModifier() {
		int r = 0;
		
		r += this.getExhaustAccuracyModifier();
		
		return r;
	}

	/// <summary>
	/// Only step 4 adds accuracy, at +5.
	/// </summary>
	public int getExhaustAccuracyModifier() {
		int exhaustStep = this.getExhaustStep( this.percentExhaust );
		
		if( exhaustStep == 1 ) {
			return 0;
		}
		if( exhaustStep == 2 ) {
			return 0;
		}
		if( exhaustStep == 3 ) {
			return 0;
		}
		if( exhaustStep == 4 ) {
			return 5;
		}
		return 0;
	}
	
	/// <summary>
	/// Steps 1 and 2 lower strength by 2 and by 1.
	/// </summary>
	public int getExhaustStrengthModifier() {
		int exhaustStep = this.getExhaustStep( this.percentExhaust );
		
		if( exhaustStep == 1 ) {
			return -2;
		}
		if( exhaustStep == 2 ) {
			return -1;
		}
		if( exhaustStep == 3 ) {
			return 0;
		}
		if( exhaustStep == 4 ) {
			return 0;
		}
		
		return 0;
	}
}

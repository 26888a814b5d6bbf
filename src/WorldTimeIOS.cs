/// <summary>
/// Serializable copy of world time: day state, clock, day count, exhaustion, weather and its
/// remaining minutes, view percent, tween time, step and save counters, and the break flag. They
/// are taken from a WorldTime and written back by load.
/// </summary>
[System.Serializable]
public class WorldTimeIOS
{
    public WorldTime.DayState currentDayState;
    public int currentTime;
    public int nbDays;

    /// <summary>
    /// The constructor overwrites the 100 initializer, and BinaryFormatter does not run it when
    /// rebuilding the object, so saved data always carries the live value.
    /// </summary>
    public float percentExhaust = 100;

    public WorldTime.WeatherState currentWeather;

    public int weatherMinutesLeft;

    public float FOVpercent;
    public float tweenTime;

    public int nbCurrentStep;
    public int nbMinutesSave;
    public int nbStepSave;
    public float timeSave;

    public bool breakAddMinutes;

    public WorldTimeIOS(WorldTime go)
    {
        currentDayState = go.currentDayState;
        currentTime = go.currentTime;
        nbDays = go.nbDays;

        percentExhaust = go.percentExhaust;

        currentWeather = go.currentWeather;
        weatherMinutesLeft = go.weatherMinutesLeft;

        FOVpercent = go.FOVpercent;
        tweenTime = go.tweenTime;

        nbCurrentStep = go.nbCurrentStep;
        nbMinutesSave = go.nbMinutesSave;
        nbStepSave = go.nbStepSave;
        timeSave = go.timeSave;

        breakAddMinutes = go.breakAddMinutes;
    }

    public void load(WorldTime go)
    {
        go.currentDayState = currentDayState;
        go.currentTime = currentTime;
        go.nbDays = nbDays;

        go.percentExhaust = percentExhaust;

        go.currentWeather = currentWeather;
        go.weatherMinutesLeft = weatherMinutesLeft;

        go.FOVpercent = FOVpercent;
        go.tweenTime = tweenTime;

        go.nbCurrentStep = nbCurrentStep;
        go.nbMinutesSave = nbMinutesSave;
        go.nbStepSave = nbStepSave;
        go.timeSave = timeSave;

        go.breakAddMinutes = breakAddMinutes;
    }
}

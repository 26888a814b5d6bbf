/*
 * Player profile kept across runs: achievement progress counters, unlock and boss-defeat flags,
 * and the two volume levels. The add methods each record one kind of progress and unlock an
 * achievement through the AchievementLibrary singleton when a fixed count is reached. GetInstance
 * finds the component on the object tagged "Persistant" and adds it there if it is missing. save
 * writes a ProfileSettingsIOS snapshot to "profilesettings.txt" with BinaryFormatter, and load
 * reads that file back and hands the result to the snapshot's load method.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using System.IO;
using System.Collections.Generic;

public class ProfileSettings : MonoBehaviour
{
	public bool isFirstTimePlay = false;
	
	public int monoliths;
	
	public int chestsUnlocked;
	
	[OptionalField]
	public bool hardUnlocked;

	public bool hasReadTutoBattle = true;
	
	[OptionalField]
	public bool hasDefeatLordWolf;
	
	[OptionalField]
	public bool hasDefeatLordBarbarian;
	
	[OptionalField]
	public bool hasDefeatBlackKnight;
	
	[OptionalField]
	public bool hasDefeatShear;
	
	[OptionalField]
	public bool hasDefeatBarka;
	
	[OptionalField]
	public bool hasDefeatNemesis;
	
	/// <summary>
	/// These lists hold the distinct quest types, building types, tavern game types and achievement
	/// names already counted toward achievements.
	/// </summary>
	public List<string> questsCommon = new List<string>();
	public List<string> buildingsEpic = new List<string>();
	public List<string> tavernGames = new List<string>();
	
	public List<string> achievements = new List<string>();

	[OptionalField]
	public float soundMusic = 1f;
	
	[OptionalField]
	public float soundFX = 1f;
	
	/// <summary>
	/// File.Create replaces any existing profile file, so each save writes the whole profile again
	/// from a fresh ProfileSettingsIOS snapshot.
	/// </summary>
	public void save(){
		ProfileSettingsIOS profil = new ProfileSettingsIOS(this);
        
        var binaryFormatter = new BinaryFormatter ();
        FileStream file = File.Create(Singleton<GameConfig>.Instance.getPersistantPath()+"/profilesettings.txt");
        
        binaryFormatter.Serialize(file, profil);
        
        file.Close();
        
        Debug.Log ("Save ProfileSettings");
    }
	
	/// <summary>
	/// FileMode.Open throws if "profilesettings.txt" does not exist yet, so this must only run once
	/// a save has been made.
	/// </summary>
	public void load(){
        var binaryFormatter = new BinaryFormatter ();
        FileStream file = File.Open(Singleton<GameConfig>.Instance.getPersistantPath()+"/profilesettings.txt", FileMode.Open);

        ProfileSettingsIOS data = (ProfileSettingsIOS)binaryFormatter.Deserialize(file);
        file.Close();
        data.load(this);
        
        Debug.Log ("Load ProfileSettings");
	}
	
	/// <summary>
	/// A missing component is added to the "Persistant" object and OnCreate is called once on it,
	/// so callers always get a component. If no object has that tag, go is null and this throws.
	/// </summary>
	public static ProfileSettings GetInstance(){
		GameObject go = GameObject.FindGameObjectWithTag("Persistant");
		ProfileSettings ret = go.GetComponent<ProfileSettings>();
		if(ret == null){
			ret = go.AddComponent<ProfileSettings>();
			ret.OnCreate();
		}
		return ret;
	}

	public void OnCreate(){
		
	}
    
    public bool isAchUnlocked(string achievement_) {
        
        if(achievements.Contains(achievement_)){
            return true;
        }
        
        return false;
    }
    
    /// <summary>
    /// Returns true only when the name is newly added; a name already in the list leaves the list
    /// unchanged and returns false.
    /// </summary>
    public bool addAch(string achievement_) {
        
        if(isAchUnlocked(achievement_)){
            return false;
        }
        
        achievements.Add(achievement_);
        return true;
    }

    /// <summary>
    /// The count stops at 6, so "ACH_THE_CURIOUS" is unlocked once, on the call that goes from 5 to
    /// 6; every later call returns false.
    /// </summary>
    public bool addMonolith() {
        if (monoliths == 6) {
            return false;
        }
        monoliths++;
        if (monoliths == 6) {
			Singleton<AchievementLibrary>.Instance.unlock("ACH_THE_CURIOUS");
        }
        return true;
    }
    
    /// <summary>
    /// There is no duplicate check, so the same type can be counted twice. The achievement fires
    /// only on the call that makes the count exactly 4; the 5th and later additions do not fire it
    /// again.
    /// </summary>
    public bool addBuildingUnique(string type) {
		buildingsEpic.Add(type);
        int nb = buildingsEpic.Count;
        if (nb == 4) {
			Singleton<AchievementLibrary>.Instance.unlock("ACH_THE_EXPLORER");
        }
        return true;
    }
    
    /// <summary>
    /// Only distinct types are counted; the achievement fires when the 9th distinct type is added.
    /// </summary>
    public bool addTavernGame(string type) {
        if (tavernGames.Contains(type)) {
            return false;
        }
        Debug.LogWarning("Achievement : Tavern type : " + type);
		tavernGames.Add(type);
        if (tavernGames.Count == 9) {
			Singleton<AchievementLibrary>.Instance.unlock("ACH_THE_PLAYER");
        }
        return true;
    }
    
    /// <summary>
    /// The same cap pattern as addMonolith: "ACH_THE_ROBBER" fires on the 15th chest, and later
    /// calls return false without counting.
    /// </summary>
    public bool addChest() {
        if (chestsUnlocked == 15) {
            return false;
        }
        chestsUnlocked++;
        if (chestsUnlocked == 15) {
			Singleton<AchievementLibrary>.Instance.unlock("ACH_THE_ROBBER");
        }
        return true;
    }
    
    /// <summary>
    /// Only distinct quest types are counted; the achievement fires when the 8th distinct type is
    /// added.
    /// </summary>
    public bool addQuestCommon(string type) {
        if (questsCommon.Contains(type)) {
            return false;
        }
        Debug.LogWarning("Achievement : Quest type : " + type);
		questsCommon.Add(type);
        if (questsCommon.Count == 8) {

			Singleton<AchievementLibrary>.Instance.unlock("ACH_THE_PHILANTHROPIST");
        }
        return true;
    }
    
    /// <summary>
    /// Clears only the six boss-defeat flags; counters, lists and hardUnlocked are kept.
    /// </summary>
    public void resetBoss() {
        hasDefeatLordWolf = false;
        hasDefeatLordBarbarian = false;
        hasDefeatBlackKnight = false;
        hasDefeatShear = false;
        hasDefeatBarka = false;
        hasDefeatNemesis = false;
    }
}

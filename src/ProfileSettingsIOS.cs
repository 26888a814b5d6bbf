/*
 * Holds a plain data copy of the profile fields of ProfileSettings. The constructor snapshots a
 * ProfileSettings instance field by field, and load writes the same fields back onto a given
 * instance. Progress counters, lists of unlocked names, story boss flags and two volume levels
 * move together this way. Both methods must list the same fields, or a value is captured but never
 * restored.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class ProfileSettingsIOS
{
	//Profile related things
	public bool isFirstTimePlay ;
		public bool hasReadTutoBattle = true ;

	public int monoliths ;
	public int chestsUnlocked;
	public List<String> questsCommon = new List<string>();
	public List<String> buildingsEpic = new List<string>();
	public List<String> tavernGames = new List<string>();
	public List<String> achievements = new List<string>();
	
	//Story Mode related buildings
	public bool hardUnlocked;
	public bool hasDefeatLordWolf ;
	public bool hasDefeatLordBarbarian ;
	public bool hasDefeatBlackKnight ;
	public bool hasDefeatShear ;
	public bool hasDefeatBarka ;
	public bool hasDefeatNemesis ;
	
	public float soundMusic= 1; //range between 0..1
	public float soundFX =1 ;
	
	
	
	/// <summary>
	/// Lists are assigned by reference, so this copy and the source share the same List objects
	/// until one side replaces them.
	/// </summary>
	public ProfileSettingsIOS(ProfileSettings go){
			isFirstTimePlay= go.isFirstTimePlay ;
			hasReadTutoBattle= go.hasReadTutoBattle ; 
			monoliths= go.monoliths ;
			chestsUnlocked= go.chestsUnlocked;
			questsCommon= go.questsCommon ;
			buildingsEpic= go.buildingsEpic ;
			tavernGames= go.tavernGames ;
			achievements= go.achievements ;

		//Story Mode related buildings
			hardUnlocked= go.hardUnlocked ;
			hasDefeatLordWolf= go.hasDefeatLordWolf ; 
			hasDefeatLordBarbarian= go.hasDefeatLordBarbarian ;
			hasDefeatBlackKnight= go.hasDefeatBlackKnight ; 
			hasDefeatShear= go.hasDefeatShear ; 
			hasDefeatBarka= go.hasDefeatBarka ; 
			hasDefeatNemesis= go.hasDefeatNemesis ; 
			
			soundMusic= go.soundMusic ;
			soundFX = go.soundFX ;

	}

	/// <summary>
	/// Overwrites each listed field on go, so changes made to go since the snapshot are lost, and
	/// go receives this object's own list instances.
	/// </summary>
	public void load(ProfileSettings go){
		go.isFirstTimePlay= isFirstTimePlay ;
		go.hasReadTutoBattle= hasReadTutoBattle ; 
		go.monoliths= monoliths ;
		go.chestsUnlocked= chestsUnlocked ;
		go.questsCommon= questsCommon ;
		go.buildingsEpic= buildingsEpic ;
		go.tavernGames= tavernGames ;
		go.achievements= achievements ;
		
		//Story Mode related buildings
		go.hardUnlocked= hardUnlocked ;
		go.hasDefeatLordWolf= hasDefeatLordWolf ; 
		go.hasDefeatLordBarbarian= hasDefeatLordBarbarian ;
		go.hasDefeatBlackKnight= hasDefeatBlackKnight ; 
		go.hasDefeatShear= hasDefeatShear ; 
		go.hasDefeatBarka= hasDefeatBarka ; 
		go.hasDefeatNemesis= hasDefeatNemesis ; 
		
		go.soundMusic= soundMusic ;
		go.soundFX = soundFX ;
		
	}

}

/*
 * Holds UI prefab references and loads sprite collections for the current floor on demand.
 * loadTextures first calls unloadTextures, so after it runs only the generic collection and at
 * most one floor collection are loaded. unloadTextures releases each non-null collection, nulls
 * its field and then asks Unity to free unused assets. loadFontIngameTexture swaps in a sprite
 * collection and font data only for the Korean, Japanese and Chinese locale codes it lists. Every
 * asset name here is built from tk2dSystem.CurrentPlatform, so that must be set before any load.
 */
using UnityEngine;

public class AssetUIStore : Singleton<AssetUIStore> {

    
	public GameObject prefabItemDescription; 
	
	public GameObject prefabSkillGuardModDescription;
	
	public GameObject prefabWindowOptionPC;
	public GameObject prefabWindowOptionTouch;
	
	public GameObject prefabUIFXItemUse;
	public GameObject prefabUIFXLevelUpStuff;
	public GameObject prefabUIFXRuneEquiped;
	
	//texture
	public tk2dSpriteCollectionData genericData;
	public tk2dSpriteCollectionData campaignData;
	public tk2dSpriteCollectionData townData;
	public tk2dSpriteCollectionData mountainData;
	public tk2dSpriteCollectionData ruinData;
	public tk2dSpriteCollectionData necropolisData;
	
	public tk2dSpriteCollectionData fontInGameData;
	public tk2dFontData fontLoadedInGameData;

	/// <summary>
	/// Only the four listed codes reach the load. Any other string, including null, leaves
	/// fontInGameData and fontLoadedInGameData unchanged.
	/// </summary>
	public void loadFontIngameTexture(string language)
	{
		if ((language == "ko_KR") || (language == "ja_JP") || (language == "zh_CHS") || (language == "zh_CHT"))
		{
			fontInGameData = (tk2dSpriteCollectionData) tk2dSystem.LoadResourceByName<tk2dSpriteCollectionData>("font_" + language + "_SpriteCollection");
						
			fontInGameData.ReloadTextures();

			
			// The prefab path is built from GameManager.getLanguage() and the platform suffix. For
			// example, "ja_JP" on platform "2x" gives "font/ja_JP/Badger-20-white-ja_JP data@2x".
			string path = "font/" + GameManager.getLanguage() + "/Badger-20-white-" + GameManager.getLanguage() + " data@" + tk2dSystem.CurrentPlatform;
			GameObject fontPrefab = (GameObject) Resources.Load(path);
			fontLoadedInGameData = fontPrefab.GetComponent<tk2dFontData>();

		}
	}
	
	public void loadTextures(GameConfig.FloorType floor)
	{
	 	// Unloading first releases the previous floor's collection, so switching floors does not
	 	// keep two floor atlases resident.
	 	unloadTextures();
		
		// The generic collection is loaded for every floor type.
		this.genericData = (tk2dSpriteCollectionData) tk2dSystem.LoadResourceByName<tk2dSpriteCollectionData>("genericSpriteCollection");
		this.genericData.ReloadTextures();
		
		

		// A floor type that is not listed in the switch loads only the generic collection.
		switch (floor)
		{
			case GameConfig.FloorType.Campaign :
				this.campaignData = (tk2dSpriteCollectionData) tk2dSystem.LoadResourceByName<tk2dSpriteCollectionData>("campaignSpriteCollection");
				this.campaignData.ReloadTextures();
				break;
			case GameConfig.FloorType.Town:
				this.townData = (tk2dSpriteCollectionData) tk2dSystem.LoadResourceByName<tk2dSpriteCollectionData>("townSpriteCollection");
				this.townData.ReloadTextures();
				break;
			case GameConfig.FloorType.Mountain :
				this.mountainData = (tk2dSpriteCollectionData) tk2dSystem.LoadResourceByName<tk2dSpriteCollectionData>("snowSpriteCollection");
				this.mountainData.ReloadTextures();
				break;
			// Ruin, Castle and Dev share the ruin collection, stored in ruinData.
			case GameConfig.FloorType.Ruin :
			case GameConfig.FloorType.Castle :
			case GameConfig.FloorType.Dev:
				this.ruinData = (tk2dSpriteCollectionData) tk2dSystem.LoadResourceByName<tk2dSpriteCollectionData>("ruinSpriteCollection");
				this.ruinData.ReloadTextures();
				break;		
			case GameConfig.FloorType.Necropolis :
				this.necropolisData = (tk2dSpriteCollectionData) tk2dSystem.LoadResourceByName<tk2dSpriteCollectionData>("necropolisSpriteCollection");
				this.necropolisData.ReloadTextures();
				break;			
		}
		
	}

	public void unloadTextures()
	{
		// Each field is nulled after unloading, so a second call skips it and the next load starts
		// from empty fields.
		if(this.genericData != null)
		{
			this.genericData.UnloadTextures();	
			this.genericData = null;
		}
		
		if(this.campaignData != null)
		{
			this.campaignData.UnloadTextures();	
			this.campaignData = null;
		}

		if(this.townData != null)
		{
			this.townData.UnloadTextures();
			this.townData = null;
		}
		
	 	if(this.mountainData != null)
		{
			this.mountainData.UnloadTextures();
			this.mountainData = null;
		}
		
		if(this.ruinData != null)
		{
			this.ruinData.UnloadTextures();
			this.ruinData = null;
		}
	 	
		if(this.necropolisData != null)
		{
			this.necropolisData.UnloadTextures();
			this.necropolisData = null;
		}
		
		// call Resources.UnloadUnusedAssets to actually unload resources from memory
		Resources.UnloadUnusedAssets ();
	}
}

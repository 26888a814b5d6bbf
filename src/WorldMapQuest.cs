/*
 * Keeps the list of quest indicators. createIndicator instantiates the prefab under WorldMapUI and
 * appends it to `indicators`, and getRadius depends on that order. InitGame creates one indicator
 * per current quest, addQuest adds one, and deleteQuest removes and destroys the first match.
 */
using UnityEngine;
using System.Collections.Generic;

public class WorldMapQuest: MonoBehaviour {
	public GameObject prefabUIQuestIndicator;
	public List<HexaQuestIndicator> indicators = new List<HexaQuestIndicator>();
	public static WorldMapQuest GetInstance(){
		// Looks up the object tagged WorldMapUI on every call.
		return GameObject.FindGameObjectWithTag("WorldMapUI").GetComponent<WorldMapQuest> ();
	}


	public void setState(WorldMapState.State state){
		switch (state) {
		case WorldMapState.State.InitGame:
			foreach(WorldFloorQuest quest in WorldFloorStore.GetInstance().currentQuests){
				HexaQuestIndicator ind = createIndicator();
				ind.setQuest(quest);
			}

			break;
		}
	}

	public HexaQuestIndicator getQuestIndicator(WorldFloorQuest worldQuest){
		foreach(HexaQuestIndicator indicator in indicators){
			if(indicator.quest == worldQuest){
				return indicator;
			}
		}
		// Returns null when no indicator holds this quest.
		return null;
	}

	public void addQuest(WorldFloorQuest worldQuest){		
		HexaQuestIndicator quest = createIndicator();
		quest.setQuest(worldQuest);
	}

	public void deleteQuest(WorldFloorQuest worldQuest){		
		foreach(HexaQuestIndicator indicator in indicators){
			if(worldQuest == indicator.quest){
				indicators.Remove(indicator);
				Destroy(indicator.gameObject);
				// Breaking right after Remove avoids continuing a foreach over a modified list,
				// which would throw; only the first match is removed.
				break;
			}
		}
	}

	public HexaQuestIndicator createIndicator(){
		GameObject go = Instantiate(prefabUIQuestIndicator) as GameObject;
		HexaQuestIndicator quest = go.GetComponent<HexaQuestIndicator>();
		go.transform.parent = WorldMapUI.GetInstance().transform;
		indicators.Add(quest);
		return quest;
	}
}

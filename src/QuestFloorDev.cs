/*
 * Configures a small test floor on top of the ruin floor. It uses a map spanning 2 to 5 with two
 * blocked cells, offers one tavern and one blacksmith, keeps no enemies on the map, and places
 * scripted dev events on the first two free steps, with a dev boss at the exit. setup unlocks an
 * achievement every time it runs. initEvents, setBuildings, setCastlesPos and setNecropolisPos are
 * overridden with empty bodies and do not call the base versions.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class QuestFloorDev : QuestFloorRuin
{
	public QuestFloorDev ()
	{

	}

	public override void setFixedEvents ()
	{
		base.setFixedEvents ();
		startEvents.Add(new EventTavernGeneric().init());
	}

	public override void setup ()
	{
		base.setup ();
		Singleton<AchievementLibrary>.Instance.unlock("ACH_THE_MATRIX");

		floorType = GameConfig.FloorType.Dev;

		mapBottom = 2;
		mapTop = 5;
		mapLeft = 2;
		mapRight = 5;

		blockedTotal = 2;
		
		nbTriesToAvoidBlockedMax = 0;
		nbTriesToAvoidNeighboorsMax = 0;
		
		buildingTotal = 0;
		
		this.availableTileset.Add(TilesetLibrary.TILESET.RUINFOREST);
		
		buildingsAvailable.Clear();
		
		QuestBuildingSettings quest = new QuestBuildingSettings ();
		quest.eventsID.Add (EventLibrary.EVT_ID.TAVERN_GENERIC);
		quest.nbPerFloor = 1;
		
		buildingsAvailable.Add(quest);
		
		quest = new QuestBuildingSettings ();
		quest.eventsID.Add (EventLibrary.EVT_ID.BLACKSMITH);
		quest.nbPerFloor = 1;
		
		buildingsAvailable.Add(quest);
	
		nbEnemiesInFloorOnMap = 0;
		enemiesAvailableOnMap.Clear();
		enemiesAvailableOnMap.Add(typeof(EventFightWolves).ToString());	
	}

	public override void initEvents ()
	{


	}

	public override void setBuildings ()
	{
	}

	public override void setEvents ()
	{
		QuestPatternStep startStep = getStartPosStep();
		// startEvents is shared rather than copied, so the blacksmith event is also added to
		// startEvents.
		startStep.hEvents = startEvents;
		startStep.hEvents.Add(new EventBlacksmithGeneric().init());
		
		List<QuestPatternStep> availableStep = getAvailableStepsInitWithoutStartAndEnd();
		
		// Counts free steps: the first gets Dev2 and Dev4, the second gets Dev1 and Dev3, and any
		// others get nothing.
		int i = 0;
		
		foreach(QuestPatternStep step in availableStep)
		{
			
			if(i == 1)
			{
				step.hEvents.Add(new EventDev1().choose().init());
				step.hEvents.Add(new EventDev3().choose().init());
			}
			if(i == 0)
			{
				step.hEvents.Add(new EventDev2().choose().init());
				step.hEvents.Add(new EventDev4().choose().init());
			}
			i++;
		}
		
		QuestPatternStep endStep = getEndPosStep();
		endStep.hEvents.Add(getExitEvent());
		
		endStep.hEventEnemy.Add(new EventNPCDevBoss());
    }

	public override void setCastlesPos ()
	{

	}

	public override void setNecropolisPos ()
	{

	}
	
		/// <summary>
		/// Steps that are neither start nor end and hold no events yet.
		/// </summary>
		public List<QuestPatternStep> getAvailableStepsInitWithoutStartAndEnd()
	{
		List<QuestPatternStep> availableStep = new List<QuestPatternStep>();
		
		foreach(QuestPatternStep step in steps)
		{
			if(step.isStartStep)
			{
				continue;
			}
			if(step.isEndStep)
			{
				continue;	
			}
			if(step.hEvents.Count>0)
			{
				continue;	
			}
			availableStep.Add(step);
		}
		
		return availableStep;
	}
}

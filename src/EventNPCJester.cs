/*
 * Runs a rock-paper-scissors match against the jester for a gold stake; the first side to reach
 * three points wins, and draws score nothing. dispatchOpt1 offers a play action that requires 2
 * gold. Playing consumes the stake and replaces the options with rock, paper and scissors actions.
 * Each of these sets its move code (0, 1 or 2) and runs the shared round logic. That logic draws a
 * random jester move, updates the score fields kept on the EventNPCJester instance, and either
 * shows the three moves again or ends the match. A player win pays 6 gold and unlocks an
 * achievement; either ending resets both scores to 0.
 */
using UnityEngine;

[System.Serializable]
public class EventNPCJester : EventNPCInteractive
{
	/// <summary>
	/// The scores live on the event rather than on an action because every round creates new move
	/// actions. They carry over between rounds and are reset to 0 only when one side wins.
	/// </summary>
	public int scorePlayer = 0;
	public int scoreJester = 0;

	public EventNPCJester()
	{
		this.title = TextManager.GetText("npc_jester_name");
		this.spawnOnRoad = false;
		this.offsetYLabel = 4f;
		this.npc = EventLibrary.NPC.JESTER;
		this.radius = 0;
		this.portrait = "portrait_jester";
	}
	
	public override string txtIntro()
	{
		return TextManager.GetText("event_jester_intro");
	}
	
	public override string txtOpt1()
	{
		return TextManager.GetText("event_jester_opt1");
	}
	
	public override void load()
	{
		base.load();
		
		foreach(Vector3 offset in this.dispatchTiles)
		{
			GameObject prefab = EventLibrary.GetInstance().prefabSocleBatiment;
			
			this.goSocle = GameObject.Instantiate(prefab) as GameObject;
			
			this.goSocle.transform.parent = TileStore.GetInstance().getHexaSpriteByCoords(offset).containerUI.transform;
			this.goSocle.transform.localPosition = new Vector3(0f, 0f, prefab.transform.localPosition.z);
		}
	}
	
	public override GameObject getSocle()
	{
		return EventLibrary.GetInstance().prefabSocleSelectedNpc;
	}
	
	public override void dispatchOpt1()
	{
		UIEventConfig config = new UIEventConfig(this);
		
		options.Clear();
		// The 2-gold stake is stored as the required item. EventActionPlay.execute consumes it;
		// nothing is consumed here.
		this.addOption(new EventActionPlay().setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.GOLD, 2)).setCheckItem(false));
		config.addChoices();
		config.txtDescription = this.txtOpt1();
		UnitySingletonPersistent<UIGame>.Instance.display(config);
	}
	
	[System.Serializable]
	public class EventActionPlay : EventAction
	{
		public EventActionPlay()
		{
			
		}
		
		public override void init()
		{
			base.init();
			this.name = TextManager.GetText("event_choice_play");
		}
		
		public override void execute()
		{
			// Consumes the stake each time play is chosen. With the 2 gold set in dispatchOpt1,
			// two gold leave the bag.
			if(itemRequired != null && this.itemRequired.id != ItemLibrary.ITEM.EMPTY)
			{
				Item item = Bag.GetInventory().get(this.itemRequired.id);
				Bag.GetInventory().consume(item, this.itemRequired.quantity);
			}

			UIEventConfig config = new UIEventConfig(this.getEvent());
			this.getEvent().options.Clear();
			// New move actions are created for every round. Each one gets its move code only when
			// executed, so no state carries over on the actions themselves.
			this.getEvent().addOption(new EventActionRock());
			this.getEvent().addOption(new EventActionPaper());
			this.getEvent().addOption(new EventActionScissors());
			config.txtDescription = TextManager.GetText("event_jester_opt1a");
			config.addChoices(false);
			UnitySingletonPersistent<UIGame>.Instance.display(config);
			
		}
	}
	
	[System.Serializable]
	public class EventActionShiFuMi : EventAction
	{
		/// <summary>
		/// The player's move code: 0 for rock, 1 for paper, 2 for scissors. A subclass sets it
		/// before calling this execute, and it uses the same encoding as rng.
		/// </summary>
		public int choice;
		
		public EventActionShiFuMi()
		{
			
		}
		
		public override void init()
		{
			base.init();
		}
		
		public override void execute()
		{
			// le jester joue
			int rng = RandomConfig.Range (0, 3);
			string jesterChoice = string.Empty;
			// rng follows the same 0/1/2 encoding as choice; the else branch covers 2.
			if(rng == 0)
			{
				jesterChoice = TextManager.GetText("event_choice_shifumi_rock");
			}
			else if(rng == 1)
			{
				jesterChoice = TextManager.GetText("event_choice_shifumi_paper");
			}
			else
			{
				jesterChoice = TextManager.GetText("event_choice_shifumi_scissors");
			}


			// egalite, on recommence
			if(choice == rng)
			{
				// On a tie neither score changes. The three moves are offered again, and the text
				// shows the jester's move and the current scores.
				UIEventConfig config = new UIEventConfig(this.getEvent());
				this.getEvent().options.Clear();
				this.getEvent().addOption(new EventActionRock());
				this.getEvent().addOption(new EventActionPaper());
				this.getEvent().addOption(new EventActionScissors());
				config.txtDescription = StringUtils.Format(TextManager.GetText("event_jester_opt1c"), jesterChoice, ((EventNPCJester)this.getEvent()).scorePlayer , ((EventNPCJester)this.getEvent()).scoreJester);
				config.addChoices(false);
				UnitySingletonPersistent<UIGame>.Instance.display(config);

			}
			// player win
			else if((choice == 0 && rng == 2) || (choice == 1 && rng == 0) || (choice == 2 && rng == 1))
			{
				((EventNPCJester)this.getEvent()).scorePlayer++;
				
				// Win rule: rock beats scissors (0 vs 2), paper beats rock (1 vs 0), scissors beat
				// paper (2 vs 1). The score has just been incremented, so a player on 2 points who
				// wins this round reaches 3 and the match ends.
				if(((EventNPCJester)this.getEvent()).scorePlayer >= 3)
				{
					this.playerWin();
				}
				else
				{
				
					UIEventConfig config = new UIEventConfig(this.getEvent());
					this.getEvent().options.Clear();
					this.getEvent().addOption(new EventActionRock());
					this.getEvent().addOption(new EventActionPaper());
					this.getEvent().addOption(new EventActionScissors());
					// The format arguments are the jester's move, then the player's score, then
					// the jester's score.
					config.txtDescription = StringUtils.Format(TextManager.GetText("event_jester_opt1d"), jesterChoice, ((EventNPCJester)this.getEvent()).scorePlayer , ((EventNPCJester)this.getEvent()).scoreJester);
					config.addChoices(false);
					UnitySingletonPersistent<UIGame>.Instance.display(config);
				}
				
			}
			// jester win
			else if((rng == 0 && choice == 2) || (rng == 1 && choice == 0) || (rng == 2 && choice == 1))
			{
				((EventNPCJester)this.getEvent()).scoreJester++;
				
				// This mirrors the player's rule; with three moves, every non-tie falls into one
				// of the two win branches. At 3 jester points the match ends with no payout.
				if(((EventNPCJester)this.getEvent()).scoreJester >= 3)
				{
					this.jesterWin();
				}
				else
				{
					UIEventConfig config = new UIEventConfig(this.getEvent());
					this.getEvent().options.Clear();
					this.getEvent().addOption(new EventActionRock());
					this.getEvent().addOption(new EventActionPaper());
					this.getEvent().addOption(new EventActionScissors());
					config.txtDescription = StringUtils.Format(TextManager.GetText("event_jester_opt1b"), jesterChoice, ((EventNPCJester)this.getEvent()).scorePlayer , ((EventNPCJester)this.getEvent()).scoreJester);
					config.addChoices(false);
					UnitySingletonPersistent<UIGame>.Instance.display(config);
				}
			}

		}
		
		public void playerWin()
		{			
			// Options are cleared first, so no move actions remain on the event once the payout
			// runs.
			this.getEvent().options.Clear();
			
			// 6 gold
			EventActionLoot action = new EventActionLoot();
			// The loot action is built by hand and executed immediately rather than added as an
			// option: it is linked to this event, initialised, marked as not needing a visit, and
			// given a custom 6-gold loot and its text.
			action.evtLinked = this.getEvent();
			action.init();
			action.setNeedVisited(false);
			action.setLoot(new EventLootCustom().addItem(ItemLibrary.ITEM.GOLD).setQt(6));
			// The scores are formatted before the reset below, so the text shows the final result,
			// for example 3 to 1.
			action.txtLootCustom = StringUtils.Format(TextManager.GetText("event_jester_opt2a"), ((EventNPCJester)this.getEvent()).scorePlayer , ((EventNPCJester)this.getEvent()).scoreJester) ;
			action.execute();
			
			((EventNPCJester)this.getEvent()).scorePlayer = 0;
			((EventNPCJester)this.getEvent()).scoreJester = 0;
			

			
			// Succes
			Singleton<AchievementLibrary>.Instance.unlock("ACH_THE_JESTER");
		}
		
		public void jesterWin()
		{			
			// The jester's win only shows text. The stake consumed by the play action is not
			// returned, and no kill is called here.
			UIEventConfig config = new UIEventConfig(this.getEvent());
			this.getEvent().options.Clear();
			config.txtDescription = StringUtils.Format(TextManager.GetText("event_jester_opt2b"), ((EventNPCJester)this.getEvent()).scorePlayer , ((EventNPCJester)this.getEvent()).scoreJester);
			
			config.addChoices();
			UnitySingletonPersistent<UIGame>.Instance.display(config);
			
			((EventNPCJester)this.getEvent()).scorePlayer = 0;
			((EventNPCJester)this.getEvent()).scoreJester = 0;
		}
	}
	
	[System.Serializable]
	public class EventActionRock : EventActionShiFuMi
	{
		public EventActionRock()
		{
			
		}
		
		public override void init()
		{
			base.init();
			this.name = TextManager.GetText("event_choice_shifumi_rock");
		}
		
		public override void execute()
		{
			// The move code must be set before base.execute, which reads it to decide the round.
			this.choice = 0;// Rock
			
			base.execute();
		}
	}
	
	[System.Serializable]
	public class EventActionPaper : EventActionShiFuMi
	{
		public EventActionPaper()
		{
			
		}
		
		public override void init()
		{
			base.init();
			this.name = TextManager.GetText("event_choice_shifumi_paper");
		}
		
		public override void execute()
		{
			this.choice = 1;// Paper
			
			base.execute();
		}
	}
	
	[System.Serializable]
	public class EventActionScissors : EventActionShiFuMi
	{
		public EventActionScissors()
		{
			
		}
		
		public override void init()
		{
			base.init();
			this.name = TextManager.GetText("event_choice_shifumi_scissors");
		}
		
		public override void execute()
		{
			this.choice = 2;// Scissors
			
			base.execute();
		}
	}
}

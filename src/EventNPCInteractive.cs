/*
 * Two-step NPC encounter: dispatch shows the intro with a single Continue choice, and its execute
 * calls dispatchOpt1 on the linked event. Subclasses call base.dispatchOpt1 to clear the options,
 * then add their fight. actReward holds the loot granted after a win.
 */
using System;

	[Serializable]
	public class EventNPCInteractive : EventNPC
	{
		public EventActionLootNpc actReward;

		public EventNPCInteractive () : base()
		{
			actReward = new EventActionLootNpc ();
			actReward.init ();
			actReward.evtLinked = this;
		}

		public override void load() {
			// Set before base.load, so loading always runs with HARD difficulty, whatever value
			// was there before.
			difficulty = DIFFICULTY.HARD;
			base.load();
		}

		public virtual string txtIntro() { return string.Empty;}
		
		public virtual string txtOpt1() { return string.Empty;}

		public virtual string txtReward() { return string.Empty;}

		public override void dispatch ()
		{
			base.dispatch ();
			UIEventConfig config = new UIEventConfig (this);
			EventNPCInteractive.EventActionContinue continueEvt = new EventNPCInteractive.EventActionContinue();
			continueEvt.init();
			continueEvt.evtLinked = this;
			config.addChoice(continueEvt);
			config.txtDescription = this.txtIntro ();
			UnitySingletonPersistent<UIGame>.Instance.display (config);
		}

		public virtual void dispatchOpt1() {
			// Subclasses call this first, so the Continue choice is gone before the fight option
			// is added.
			options.Clear();
		}
		
		public override EventAction addOption (EventAction action)
		{
			// Links the action before handing it to the base addOption, so the action already
			// points at this event inside that call.
			action.evtLinked = this;
			action = base.addOption (action);
			return action;
		}

		[Serializable]
		public class EventActionContinue : EventAction
		{
			public EventActionContinue () :base()
			{

			}
			
			public override void init ()
			{
				name = TextManager.GetText("story_choice_continue");
			}
			
			public override void execute ()
			{
				getEvent().dispatchOpt1();
			}
			
			public EventNPCInteractive getEvent() {
				return (EventNPCInteractive)evtLinked;
			}
		}
	}

/*
 * Innkeeper sub-event in a tavern. Each entry offers a room for 2 gold that can be taken again
 * without a new visit. Declining the room closes the event window and opens the rest window
 * instead.
 */
using UnityEngine;
using System;

[Serializable]
public class EventTavernInnKeeper : EventSubTavern {

	public EventTavernInnKeeper() {}

	public override EventHouse init() {
		title = TextManager.GetText("event_choice_innkeeper");
		return base.init();
	}

	public override void beforeEnter() {
		base.beforeEnter();
		// The options are cleared and rebuilt on every entry, so only one room offer exists
		// however often the innkeeper is entered.
		options.Clear();
		addOption(new EventActionRestSpecial().setNeedVisited(false).setItemRequired(ItemLibrary.get(ItemLibrary.ITEM.GOLD,2)));
	}
	
	public override string txtEnter() {
		return TextManager.GetText("event_gentavern_opt1");
	}

	[Serializable]
	public class EventActionRestSpecial : EventActionRest {
		public override void init() {
			this.name = TextManager.GetText("event_choice_rent");
			
			// Calls addHour() when the action is initialised.
			addHour();
		}
		
		public override void execute() {
			base.execute();
		}
		
		public override void cancel() {
			// The rest window opens only from the close callback, after the event window is gone;
			// percentExhaust is set to the rest gain value just before.
			Singleton<UIWindowManager>.Instance.close(UIWindowManager.WORLDUI_WINDOWS.EVENT,delegate {
				WorldConfig.percentExhaust = WorldConfig.percentExhaustGainRest;
				Singleton<UIWindowManager>.Instance.onClickBtn(UIWindowManager.WORLDUI_WINDOWS.REST);
			});
		}
	}

	[Serializable]
	public class EventActionParty : EventAction {
		public override void init() {
			this.name = TextManager.GetText("event_choice_participate_party");
		}
		
		public override void execute() {
			base.execute();
			
			// Heals the group by 2, then shows the usual choices with an empty description.
			Army.GetInstance().groupGetHeal(2);
			
			UIEventConfig info = new UIEventConfig((HexaEvent)getHouse());
			info.addChoices();
			info.txtDescription = string.Empty;
			
			UnitySingletonPersistent<UIGame>.Instance.display(info);
		}
	}
}

/*
 * Guard fight with a fixed intro text; the guard group has corrupting and bluffing turned off, and
 * no title or loot is set here.
 */
using System;


	[Serializable]
	public class EventFightBreakdoor : EventEnemyHuman
	{

		public EventFightBreakdoor () : base()
		{
			battleUnitGroup = new UnitGroupGuard();
			getBattle().canCorrupt = false;
			getBattle().canBluff = false;
		}

		public override string txtIntro() {
			return TextManager.GetText("event_all_breakdoorguard");
		}
	}

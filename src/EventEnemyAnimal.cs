	/// <summary>
	/// Animal enemy event whose intro, success and feed texts all come from battleUnitGroup cast to
	/// UnitGroupAnimal; a group of another type makes the cast throw.
	/// </summary>
	public class EventEnemyAnimal : EventEnemy
	{
		public UnitGroupAnimal getBattle() {
			return (UnitGroupAnimal)battleUnitGroup;
		}

		public override string txtIntro ()
		{
			return getBattle().txtIntro();
		}

		public override string txtBattleSuccess ()
		{
			return getBattle().txtBattleSuccess();
		}

		public virtual string txtFeed() {
			return getBattle().txtFeed();
		}

	}

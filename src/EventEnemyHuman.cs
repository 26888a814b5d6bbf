/// <summary>
/// Human enemy event whose intro, success, bluff, failed-bluff and corrupt texts all come from
/// battleUnitGroup cast to UnitGroupHuman; a group of another type makes the cast throw.
/// </summary>
public class EventEnemyHuman : EventEnemy
{
	public UnitGroupHuman getBattle() {
		return (UnitGroupHuman)battleUnitGroup;
	}

	public override string txtIntro ()
	{
		return getBattle().txtIntro();
	}

	public override string txtBattleSuccess ()
	{
		return getBattle().txtBattleSuccess();
	}

	public virtual string txtBluff() {
		return getBattle().txtBluff();
	}

	public virtual string txtBluffFail() {
		return getBattle().txtBluffFail();
	}

	public virtual string txtCorrupt() {
		return getBattle().txtCorrupt();
	}
}

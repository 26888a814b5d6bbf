/*
 * A static battle sprite that registers with the battle data on Awake, unregisters on delete, and
 * counts duration down each endTurn; -1 never expires.
 */
using UnityEngine;

public class HexaBuilding : HexaBattleSprite
{
	public HexaBattleUnit owner;
	public int duration = -1;

	public override void Awake()
	{
		isDynamic = false;
		
		base.Awake();
		
		Singleton<BattleData>.Instance.addBuilding(this);

	}
	
	public void endTurn()
	{
		if(duration == -1)
			return;

		duration--;

		if(duration == 0)
		{
			delete();
		}
	}
	
	public override void delete()
	{
		Singleton<BattleData>.Instance.deleteBuilding(this);

		base.delete();
	}

}

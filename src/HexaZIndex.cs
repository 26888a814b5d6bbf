/*
 * Sets the object's z position once in Start to the BattleConfig depth for its chosen layer,
 * keeping x and y, so sprites stack in a fixed order.
 */
using UnityEngine;

public class HexaZIndex : MonoBehaviour {

	/// <summary>
	/// Each member maps to the BattleConfig depth field of the same name in Start.
	/// </summary>
	public enum ZIndex {zGround, zHexaBG, zSocle, zShadow, zDeadUnit};

	public ZIndex index;

	public void Start(){

		switch(this.index){
		case ZIndex.zGround:
			transform.position = new Vector3(transform.position.x, transform.position.y, BattleConfig.zGround);
			break;
		case ZIndex.zHexaBG:
			transform.position = new Vector3(transform.position.x, transform.position.y, BattleConfig.zHexaBG);
			break;
		case ZIndex.zSocle:
			transform.position = new Vector3(transform.position.x, transform.position.y, BattleConfig.zSocle);
			break;
		case ZIndex.zShadow:
			transform.position = new Vector3(transform.position.x, transform.position.y, BattleConfig.zShadow);
			break;
		case ZIndex.zDeadUnit:
			transform.position = new Vector3(transform.position.x, transform.position.y, BattleConfig.zDeadUnit);
			break;
		}
	}

}

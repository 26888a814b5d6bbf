/*
 * Pins this layer's object at the world origin on Awake.
 */
using UnityEngine;

public class BattleLayer : Singleton<BattleLayer> {
   
   public BattleLayer(){
   }

   //Awake
   void Awake(){
	   	this.transform.position = new Vector3(0,0,0);
   }

}

/*
 * Moves this layer's object to the world origin in Start, which runs after Awake.
 */
using UnityEngine;

public class UIUnitLayer : Singleton<UIUnitLayer> 
{
	void Start()
	{
		transform.position = new Vector3(0.0f, 0.0f, 0.0f);
	}
}

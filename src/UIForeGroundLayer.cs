/*
 * Moves this layer's object to the world origin when Awake runs.
 */
using UnityEngine;

public class UIForeGroundLayer : Singleton<UIForeGroundLayer> 
{

	void Awake()
	{
		transform.position = new Vector3(0.0f, 0.0f, 0.0f);
	}
}

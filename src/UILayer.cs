/*
 * Moves this layer's object to the world origin when Awake runs.
 */
using UnityEngine;

public class UILayer : Singleton<UILayer> 
{
	void Awake()
	{
		transform.position = new Vector3(0.0f, 0.0f, 0.0f);
	}
}

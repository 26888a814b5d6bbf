/*
 * Adds rotation degrees to the z angle every frame, spinning the object.
 */
using UnityEngine;

public class HexaAutoRotation : MonoBehaviour {

	public float rotation = 30;

	public void Update () {
		transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z+rotation);
	}
}

using UnityEngine;

/*
 * Front-end container class for colour each sprite of this container and a sign for this container (if it's deco or ground)
 */
public class HexaSpriteContainer : MonoBehaviour {

	public HexaSprite hSprite;
	private Color _color = new Color(1, 1, 1, 1);
	/* Colour each sprite of this container */
	public Color color {
		get {
			return _color;
		}
		set {
			/* Check if the color has changed */
			if (value != _color) {
				_color = value;

				/* Mesh Colors if batched */
				if (hSprite.isBatch) {
					/* Pré-multiply color for the shader to dim or highlight sprites when they're in or out of view */
					Color newColor = _color;
					// RGB is multiplied by alpha before writing the mesh colors; for example (1,
					// 1, 1, 0.33) becomes about (0.33, 0.33, 0.33, 0.33).
					newColor.r = newColor.r * newColor.a;
					newColor.g = newColor.g * newColor.a;
					newColor.b = newColor.b * newColor.a;

					Color32 c = newColor;
					Mesh mesh = gameObject.GetComponent<MeshFilter>().mesh;
	                Color32[] colors = new Color32[mesh.vertices.Length];
	                for (int i = 0; i < colors.Length; i += 1) {
	                    colors[i] = c;
	                }
	                mesh.colors32 = colors;

					/* Update normal color for all childs */
					foreach (Transform x in transform) {
						tk2dSprite tSprite = x.GetComponent<tk2dSprite>();
						if (tSprite != null) {
							tSprite.color = color;
						}
					}
				} else {
					/* Update normal color for all childs */
					foreach (Transform x in transform) {
						tk2dSprite tSprite = x.GetComponent<tk2dSprite>();
						if (tSprite != null) {
							tSprite.color = color;
						}
					}
				}
			}
		}
	}

	/*
	 * Simulate rendered() function for container renderer (sprites renderers are not available)
	 */
	public bool isVisible() {
		/* If batched, container need a renderer */
		if (hSprite.isBatch) {
			if (renderer != null && renderer.isVisible) {
				return true;
			}
		}

		/* If not batched we need children renderers */
		foreach (Transform x in transform) {
			// Every child needs a renderer or this throws; when none is visible the method
			// returns false.
			if (x.renderer.isVisible) {
				return true;
			}
		}

		return false;
	}
}

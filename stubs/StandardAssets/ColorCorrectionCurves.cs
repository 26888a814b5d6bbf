// Stand-in for Unity Standard Assets' ColorCorrectionCurves and its base PostEffectsBase (camera image effect): plain state, nothing is rendered.
using UnityEngine;

public class PostEffectsBase : MonoBehaviour
{
}

public class ColorCorrectionCurves : PostEffectsBase
{
	public float saturation = 1f;

	/// <summary>Rebuilds the colour lookup from the curves; there is no image to correct.</summary>
	public void UpdateParameters()
	{
	}
}

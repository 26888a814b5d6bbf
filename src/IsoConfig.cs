using UnityEngine;

public class IsoConfig : MonoBehaviour {

	// 3d Max Config
    private static Vector3 editorCellSize = new Vector3(64, 64, 0);

	// 3d Max Config
    private static Vector3 ingameCellSize = new Vector3(64, 64, 0);

	// Shift souris

	public static Vector3 shiftMouse = new Vector3(0,4,0);

	// Pixels Per Meter

	public static int pixelsPerMeter = 20;

	// Get cellSize

    public static Vector3 cellSize
    {
        get
        {
            if (Application.isPlaying)
            {
                return IsoConfig.ingameCellSize;
            }
            else
            {
                return IsoConfig.editorCellSize;
            }
        }
    }
    
}

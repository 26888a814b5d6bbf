using UnityEngine;

public class IsoMath : MonoBehaviour
{
    /// <summary>
    /// Triangular number: 0 + 1 + ... + n.
    /// </summary>
    private static float sum(float n)
    {
        return n * (n + 1) / 2;
    }

    /// <summary>
    /// Depth grows from front to back along the diagonals. Example: tile (1,2,0) gives x=2, y=3,
    /// sum(3)=6, and depth 6 + 2 = 8.
    /// </summary>
    public static float calculDepth(Vector3 tile)
    {
        /* Convert the position in an increasing flow from front->back */
        /* Start position (tile space): 0, 0 */

        // We make sure it's two floats
		float x = tile.x + 1;
		float y = tile.y + 1;

        // If last layer
        float onTop = 0;
        // Any tile with z > 0 is pushed above every ground tile by the 100000 offset.
        if(tile.z > 0)
        {
            onTop = 100000;
        }

        float depth = IsoMath.sum((x - 1) + (y - 1)) + x + (tile.z * 10) + onTop;
        return depth;
    }
}

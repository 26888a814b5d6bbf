using UnityEngine;

public class IsoTransform : MonoBehaviour {
	
	/* Pseudo-3d Position */
	
	// Worldspace = absolute pixel position inside the map (width_in_pixels * height_in_pixels)
	// Viewport = Browser Space (Scroll in the browser)
	// Screen = Like viewport, but with renderingshift (see IsoConfig.shiftMouse)
	// Tile = 3d coordinates of the map (x, y, z) ; not an unity tranform (Transform with z = 1 = 1 meter).
	
	// Ratio iso

	private static float ratio = 2.0f;
	
	// Function to make passaging from one to another
	
	// Screen -> Viewport (X shifting for the mouse)
	
	public static Vector3 screenToViewPort(Vector3 screenPt)
	{
		screenPt += IsoConfig.shiftMouse;
		
		// On doit convertir en perspective les coordonnées de l'écran en mètres
		Camera cameraIso = GameObject.FindGameObjectWithTag("IsoCamera").GetComponent<Camera>();
		
		Vector3 viewportMeter = cameraIso.ScreenToWorldPoint(screenPt) * IsoConfig.pixelsPerMeter;
		
		return viewportMeter;
	}
	
	// Viewport -> Iso
	
	public static Vector3 viewPortToIso(Vector3 viewportPt)
	{
		// Careful, we work with meters. 64 px / 32 px = 2
		// But Viewport is a conversion of meters to pixel = 2 meters longX and 1 meter longY = 64px / 32px
		// For the calculus, we calc the two points in meters
		
		// Z
		float z = viewportPt.z;
		
		// X Iso
		float xIso = (viewportPt.y + ((viewportPt.x) / 2.0f) );
		
		// Y Iso
		float yIso =  (viewportPt.y - ((viewportPt.x) / 2.0f));
		
		return new Vector3(xIso, yIso, z);
	}
	
	// Iso -> Viewport
	
	public static Vector3 isoToViewPort(Vector3 isoPt)
	{
		float z = isoPt.z;
		
		// X viewport
		float xVP = isoPt.x - isoPt.y;
		// Y Viewport
		float yVP = (isoPt.x + isoPt.y ) / ratio;
		
		return new Vector3(xVP, yVP, z);
	}
	
	// Iso -> Tile
	
	public static Vector3 isoToTile(Vector3 isoPt)
	{
		// Take the point and check in which cell it is in
		
		// We take in count the rounds cell;
		
		return new Vector3(Mathf.Floor(isoPt.x / IsoConfig.cellSize.x), Mathf.Floor(isoPt.y / IsoConfig.cellSize.y), 0);
	}
	
	// Tile -> Iso
	
	public static Vector3 tileToIso(Vector3 tilePt)
	{
		// x is horizontal
		
		return new Vector3(tilePt.x * IsoConfig.cellSize.x, tilePt.y * IsoConfig.cellSize.y, tilePt.z * IsoConfig.cellSize.z);
	}
	
	// SCREEN To TILE
	
	public static Vector3 screenToTile(Vector3 screenPt)
	{
		Vector3 vpPt = screenToViewPort(screenPt);
		
		Vector3 isoPt = viewPortToIso(vpPt);
		
		Vector3 tilePt = isoToTile(isoPt);
		
		return tilePt;
	}
	
	// TILE To VIEWPORT
	
	public static Vector3 tileToViewPort(Vector3 tilePt)
	{
		Vector3 isoPt = tileToIso(tilePt);
		
		Vector3 vpPt = isoToViewPort(isoPt);
		
		// Pixels are converted to meters. Example: tile (1,0) gives iso (64,0), then viewport
		// (64,32), then (3.2,1.6) at 20 pixels per meter.
		vpPt /= IsoConfig.pixelsPerMeter;
		
		return vpPt;
	}
	
	// VIEWPORT To TILE
	
	public static Vector3 viewPortToTile(Vector3 viewPortPt)
	{
		// Meters are converted back to pixels before the iso conversion, mirroring tileToViewPort.
		viewPortPt *= IsoConfig.pixelsPerMeter;

		Vector3 isoPt = viewPortToIso(viewPortPt);
		
		Vector3 tilePt = isoToTile(isoPt);
		
		return tilePt;
	}
}

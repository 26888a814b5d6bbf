using System;
namespace Algorithms{
	/// <summary>
	/// Path finder over the 8 x 8 room grid of a floor (Quest.map). Columns are offset: the
	/// neighbours are those of HexaTool.getNeighboorTilesetCoords, where odd columns sit half a cell
	/// lower.
	/// </summary>
	public class PathFinderFastTileset : PathFinderHexaGrid {

		// Top, Bottom, then TopLeft, TopRight, BottomLeft, BottomRight.
		static readonly int[,] ODD_COLUMN = { {0,1}, {0,-1}, {-1,0}, {1,0}, {-1,-1}, {1,-1} };
		static readonly int[,] EVEN_COLUMN = { {0,1}, {0,-1}, {-1,1}, {1,1}, {-1,0}, {1,0} };

		public PathFinderFastTileset(byte[,] grid) : base(grid) {}

		protected override int[,] getHexOffsets(int x, int y) {
			return (x % 2 != 0) ? ODD_COLUMN : EVEN_COLUMN;
		}
	}
}

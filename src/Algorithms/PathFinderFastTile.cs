using System;
namespace Algorithms{
	/// <summary>
	/// Path finder over the world tile grid (TileStore.map). Rows are offset: the neighbours are
	/// those of HexaTool.getNeighboorPos, where odd rows sit half a cell to the right.
	/// </summary>
	public class PathFinderFastTile : PathFinderHexaGrid {

		// Right, Left, then the four diagonals: TopLeft, TopRight, BottomLeft, BottomRight.
		static readonly int[,] ODD_ROW = { {1,0}, {-1,0}, {0,1}, {1,1}, {0,-1}, {1,-1} };
		static readonly int[,] EVEN_ROW = { {1,0}, {-1,0}, {-1,1}, {0,1}, {-1,-1}, {0,-1} };

		public PathFinderFastTile(byte[,] grid) : base(grid) {}

		protected override int[,] getHexOffsets(int x, int y) {
			return (y % 2 != 0) ? ODD_ROW : EVEN_ROW;
		}
	}
}

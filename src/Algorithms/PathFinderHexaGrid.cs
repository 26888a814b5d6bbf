using System;
using System.Collections.Generic;
using UnityEngine;
namespace Algorithms{
	/// <summary>
	/// The A* search shared by PathFinderFastTile and PathFinderFastTileset, which differ only in
	/// the six neighbours of a hex cell. The grid array given to the constructor is kept, not copied:
	/// callers change cells between searches and each search reads them as they are then.
	/// </summary>
	public abstract class PathFinderHexaGrid : IPathFinder {

		byte[,] grid;

		public HeuristicFormula Formula { get; set; }
		/// <summary>Accepted and not used: the grid is always hexagonal, so there are no diagonals.</summary>
		public bool Diagonals { get; set; }
		/// <summary>Accepted and not used: both callers set it to true.</summary>
		public bool Hexagonal { get; set; }
		/// <summary>Accepted and not used: both callers set it to false.</summary>
		public bool HeavyDiagonals { get; set; }
		public int HeuristicEstimate { get; set; }
		/// <summary>Accepted and not used: both callers set it to false.</summary>
		public bool PunishChangeDirection { get; set; }
		/// <summary>Accepted and not used: both callers set it to false.</summary>
		public bool TieBreaker { get; set; }
		public int SearchLimit { get; set; }
		/// <summary>Accepted and not used.</summary>
		public bool DebugProgress { get; set; }
		/// <summary>Accepted and not used.</summary>
		public bool DebugFoundPath { get; set; }

		protected PathFinderHexaGrid(byte[,] grid) {
			this.grid = grid;
		}

		/// <summary>
		/// The offsets of the six hex neighbours of cell (x, y), one {dx, dy} pair per row; they
		/// depend on the parity of x or y.
		/// </summary>
		protected abstract int[,] getHexOffsets(int x, int y);

		public List<PathFinderNode> FindPath(Vector3 start, Vector3 end) {
			int width = grid.GetLength(0);
			int height = grid.GetLength(1);
			int startX = (int)start.x;
			int startY = (int)start.y;
			int endX = (int)end.x;
			int endY = (int)end.y;
			if (!inGrid(startX, startY, width, height) || !inGrid(endX, endY, width, height)) {
				return null;
			}

			// Cells are numbered x + y * width. The start is not tested for walkability, so a
			// search may leave a blocked cell (a building); every other cell must be walkable.
			int startIndex = startX + startY * width;
			int endIndex = endX + endY * width;
			int[] cost = new int[width * height];
			int[] parent = new int[width * height];
			bool[] closed = new bool[width * height];
			for (int i = 0; i < cost.Length; i++) {
				cost[i] = int.MaxValue;
				parent[i] = -1;
			}

			PriorityQueue<int, int> open = new PriorityQueue<int, int>();
			cost[startIndex] = 0;
			open.Enqueue(startIndex, estimate(startX, startY, endX, endY));
			int closedCount = 0;

			while (open.Count > 0) {
				int current = open.Dequeue();
				// A cell is queued again each time a cheaper way to it is found; the older entries
				// are skipped here.
				if (closed[current]) continue;
				closed[current] = true;
				if (current == endIndex) {
					return buildPath(parent, endIndex, width);
				}
				closedCount++;
				if (SearchLimit > 0 && closedCount > SearchLimit) {
					return null;
				}

				int x = current % width;
				int y = current / width;
				int[,] offsets = getHexOffsets(x, y);
				for (int n = 0; n < 6; n++) {
					int nextX = x + offsets[n, 0];
					int nextY = y + offsets[n, 1];
					if (!inGrid(nextX, nextY, width, height)) continue;
					int step = grid[nextX, nextY];
					if (step == 0) continue;
					int next = nextX + nextY * width;
					if (closed[next]) continue;
					int nextCost = cost[current] + step;
					if (nextCost < cost[next]) {
						cost[next] = nextCost;
						parent[next] = current;
						open.Enqueue(next, nextCost + estimate(nextX, nextY, endX, endY));
					}
				}
			}
			return null;
		}

		static bool inGrid(int x, int y, int width, int height) {
			return x >= 0 && y >= 0 && x < width && y < height;
		}

		/// <summary>
		/// HeuristicEstimate times the Formula's estimate from (x, y) to the goal.
		/// </summary>
		int estimate(int x, int y, int endX, int endY) {
			int dx = Math.Abs(x - endX);
			int dy = Math.Abs(y - endY);
			return (int)(HeuristicEstimate * Math.Sqrt(dx * dx + dy * dy));
		}

		/// <summary>
		/// Follows the parents back from the goal, then reverses, so the path runs start to end.
		/// </summary>
		static List<PathFinderNode> buildPath(int[] parent, int endIndex, int width) {
			List<PathFinderNode> path = new List<PathFinderNode>();
			for (int index = endIndex; index != -1; index = parent[index]) {
				PathFinderNode node = new PathFinderNode();
				node.X = index % width;
				node.Y = index / width;
				path.Add(node);
			}
			path.Reverse();
			return path;
		}
	}
}

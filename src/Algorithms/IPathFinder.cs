using System;
using System.Collections.Generic;
using UnityEngine;
namespace Algorithms{
	/// <summary>
	/// A* search over a hexagonal byte grid, indexed [x, y]: 0 is blocked, a higher value is
	/// walkable and is the cost of stepping onto that cell.
	/// </summary>
	public interface IPathFinder {
		HeuristicFormula Formula { get; set; }
		bool Diagonals { get; set; }
		bool Hexagonal { get; set; }
		bool HeavyDiagonals { get; set; }
		/// <summary>Multiplier of the Formula's estimate.</summary>
		int HeuristicEstimate { get; set; }
		bool PunishChangeDirection { get; set; }
		bool TieBreaker { get; set; }
		/// <summary>The search gives up once it has closed more cells than this; 0 or less means no limit.</summary>
		int SearchLimit { get; set; }
		bool DebugProgress { get; set; }
		bool DebugFoundPath { get; set; }

		/// <summary>
		/// The cells from start to end, both included, each next to the one before; null when end
		/// cannot be reached or the search passes SearchLimit.
		/// </summary>
		List<PathFinderNode> FindPath(Vector3 start, Vector3 end);
	}
}

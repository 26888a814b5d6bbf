using System;
namespace Algorithms{
	/// <summary>
	/// Estimate of the remaining cost from a cell to the goal, from dx and dy, the distances on
	/// each axis; IPathFinder.HeuristicEstimate multiplies it.
	/// </summary>
	public enum HeuristicFormula {
		/// <summary>the straight-line distance, square root of dx² + dy²</summary>
		Euclidean
	}
}

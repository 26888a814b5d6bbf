using System;
namespace Algorithms{
	/// <summary>
	/// Estimate of the remaining cost from a cell to the goal, from dx and dy, the distances on
	/// each axis; IPathFinder.HeuristicEstimate multiplies it.
	/// </summary>
	public enum HeuristicFormula {
		/// <summary>dx + dy</summary>
		Manhattan,
		/// <summary>the larger of dx and dy</summary>
		MaxDXDY,
		/// <summary>2 per diagonal step and 1 per straight step</summary>
		DiagonalShortCut,
		/// <summary>the straight-line distance, square root of dx² + dy²</summary>
		Euclidean,
		/// <summary>dx² + dy², without the square root</summary>
		EuclideanNoSQR,
		/// <summary>no estimate: the search widens evenly by cost from the start</summary>
		Custom1
	}
}

using System;
namespace Algorithms{
	/// <summary>
	/// One grid cell of a found path.
	/// </summary>
	public struct PathFinderNode {
		public int X;
		public int Y;
	}
}

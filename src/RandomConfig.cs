/*
 * Static wrappers over UnityEngine.Random, so seed reads and writes the one global generator that
 * every caller shares.
 */
using UnityEngine;

public class RandomConfig  {

	public RandomConfig () {}

	static public int seed {
		get {
			return UnityEngine.Random.seed;
		}
		set {
			Random.seed = value;
		}
	}

	static public int Range( int min , int max ) {
		return Random.Range(min,max);
	}
	
	static public float Range( float min , float max ) {
		return Random.Range(min,max);
	}
	/// <summary>
	/// Multiplying two uniform values skews results low: 0.5 and 0.6 with max 10 give
	/// FloorToInt(3.0), which is 3.
	/// </summary>
	static public int RangeInvert( int min , int max ) {
		return Mathf.FloorToInt(Random.value*Random.value*max);
	}
}

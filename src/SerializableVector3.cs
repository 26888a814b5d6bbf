using UnityEngine;
using System;

/// <summary>
/// A Vector3 that BinaryFormatter can save. It converts to and from Vector3 without a cast.
/// There is deliberately no == operator: a comparison with a Vector3 converts this value and uses
/// Vector3's ==, and an own operator would make those comparisons ambiguous.
/// </summary>
[Serializable]
public struct SerializableVector3 {

	public float x;
	public float y;
	public float z;

	public SerializableVector3( float x , float y , float z ) {
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public static implicit operator Vector3( SerializableVector3 v ) {
		return new Vector3(v.x, v.y, v.z);
	}

	public static implicit operator SerializableVector3( Vector3 v ) {
		return new SerializableVector3(v.x, v.y, v.z);
	}

	/// <summary>
	/// Exact comparison of x, y and z, as Vector3.Equals. List.Contains goes through it.
	/// </summary>
	public override bool Equals( object other ) {
		if (!(other is SerializableVector3)) {
			return false;
		}
		SerializableVector3 v = (SerializableVector3)other;
		return x.Equals(v.x) && y.Equals(v.y) && z.Equals(v.z);
	}

	public override int GetHashCode() {
		return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2);
	}

	/// <summary>
	/// The text of Vector3.ToString(), e.g. "(12.0, 5.0, 0.0)".
	/// </summary>
	public override string ToString() {
		return ((Vector3)this).ToString();
	}
}

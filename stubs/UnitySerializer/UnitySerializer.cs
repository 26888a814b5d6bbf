// Replacement for UnitySerializer (outside code no registry serves): the attribute, file writer, loader handle and component remover the scripts name.
using System;
using System.IO;
using UnityEngine;

/// <summary>Marks a field, property or type that LevelSerializer must not save or restore.</summary>
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Class | AttributeTargets.Struct, Inherited = true)]
public class DoNotSerializeAttribute : Attribute
{
}

/// <summary>Handed to the load callbacks; lives on a hidden object that is destroyed after them.</summary>
public class LevelLoader : MonoBehaviour
{
}

public static class Radical
{
	/// <summary>Destroys the first component of that type on the object, if any.</summary>
	public static void RemoveComponent(GameObject go, Type componentType)
	{
		if (go == null) return;
		Component component = go.GetComponent(componentType);
		if (component != null) UnityEngine.Object.Destroy(component);
	}
}

namespace Serialization
{
	public static class UnitySerializer
	{
		/// <summary>Writes the bytes to the file, creating its folder; a temporary file is swapped in so a failed write leaves the old save whole.</summary>
		public static void WriteToFile(byte[] data, string filename)
		{
			string folder = Path.GetDirectoryName(Path.GetFullPath(filename));
			if (!string.IsNullOrEmpty(folder)) Directory.CreateDirectory(folder);
			string temporary = filename + ".tmp";
			File.WriteAllBytes(temporary, data);
			File.Move(temporary, filename, true);
		}
	}
}

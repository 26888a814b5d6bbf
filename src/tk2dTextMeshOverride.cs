/*
 * In Awake, when AssetUIStore holds a loaded font, shifts the object by offsetPosition and gives
 * the sibling tk2dTextMesh that font. Commit then rebuilds the mesh; with no font loaded, neither
 * the offset nor the font is applied.
 */
using UnityEngine;

[RequireComponent(typeof(tk2dTextMesh))]
public class tk2dTextMeshOverride : MonoBehaviour
{
	private tk2dTextMesh _textMesh;

	public Vector3 offsetPosition = Vector3.zero;

	/// <summary>
	/// Looks up the component on first use and caches it.
	/// </summary>
	private tk2dTextMesh textMesh
	{
		get
		{
			if (_textMesh == null)
			{
				_textMesh = GetComponent<tk2dTextMesh>();
			}
			return _textMesh;
		}
	}

	void Awake()
	{
		if (Singleton<AssetUIStore>.Instance.fontLoadedInGameData == null)
		{
			return;
		}

		transform.localPosition = transform.localPosition + offsetPosition;

		textMesh.font = Singleton<AssetUIStore>.Instance.fontLoadedInGameData;
		textMesh.Commit();
    }
}

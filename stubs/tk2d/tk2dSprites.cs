// Stand-in for 2D Toolkit (tk2d): sprites, sprite collections, static batcher and text mesh that keep their state; missing art is blank
using System.Collections.Generic;
using UnityEngine;

/// <summary>A sprite of a collection: only its name (no art here).</summary>
[System.Serializable]
public class tk2dSpriteDefinition
{
	public string name;
}

/// <summary>A sprite collection. Without art it is blank and learns sprite names as sprites ask for them.</summary>
public class tk2dSpriteCollectionData : MonoBehaviour
{
	internal List<tk2dSpriteDefinition> spriteDefinitions = new List<tk2dSpriteDefinition>();

	public int GetSpriteIdByName(string name)
	{
		return spriteDefinitions.FindIndex(d => d.name == name);
	}

	internal int GetOrAddSpriteId(string name)
	{
		int id = GetSpriteIdByName(name);
		if (id >= 0) return id;
		spriteDefinitions.Add(new tk2dSpriteDefinition { name = name });
		return spriteDefinitions.Count - 1;
	}

	internal tk2dSpriteDefinition Definition(int id)
	{
		return id >= 0 && id < spriteDefinitions.Count ? spriteDefinitions[id] : new tk2dSpriteDefinition { name = "" };
	}

	public void ReloadTextures() { }
	public void UnloadTextures() { }
}

public abstract class tk2dBaseSprite : MonoBehaviour
{
	tk2dSpriteCollectionData mCollection;
	Vector3 mScale = Vector3.one;

	/// <summary>The sprite's collection; a shared blank one when none was given.</summary>
	public tk2dSpriteCollectionData Collection
	{
		get { if (mCollection == null) mCollection = tk2dSystem.Placeholder<tk2dSpriteCollectionData>("blank sprite collection"); return mCollection; }
		set { mCollection = value; }
	}

	public Color color { get; set; } = Color.white;
	public Vector3 scale { get { return mScale; } set { mScale = value; } }
	/// <summary>-1 until a sprite is chosen (blank, with an empty name).</summary>
	public int spriteId { get; set; } = -1;
	public int SortingOrder { get; set; }

	/// <summary>Flipped horizontally = negative x scale, as in tk2d.</summary>
	public bool FlipX
	{
		get { return mScale.x < 0f; }
		set { mScale.x = value ? -Mathf.Abs(mScale.x) : Mathf.Abs(mScale.x); }
	}

	public tk2dSpriteDefinition CurrentSprite { get { return Collection.Definition(spriteId); } }

	/// <summary>Shows the named sprite of the collection; a name the collection lacks becomes a blank sprite of that name.</summary>
	public bool SetSprite(string spriteName)
	{
		spriteId = Collection.GetOrAddSpriteId(spriteName);
		return true;
	}

	public bool SetSprite(tk2dSpriteCollectionData newCollection, string spriteName)
	{
		Collection = newCollection;
		return SetSprite(spriteName);
	}

	/// <summary>Blank art has no size.</summary>
	public Bounds GetBounds() { return new Bounds(Vector3.zero, Vector3.zero); }
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dSlicedSprite : tk2dBaseSprite
{
	public Vector2 dimensions { get; set; } = new Vector2(50f, 50f);
}

public class tk2dTiledSprite : tk2dBaseSprite
{
	public Vector2 dimensions { get; set; } = new Vector2(50f, 50f);
}

/// <summary>One sprite inside a static batch.</summary>
[System.Serializable]
public class tk2dBatchedSprite
{
	public tk2dSpriteCollectionData spriteCollection;
	public int spriteId;
	public Matrix4x4 relativeMatrix = Matrix4x4.identity;
}

public class tk2dStaticSpriteBatcher : MonoBehaviour
{
	[System.Flags]
	public enum Flags { GenerateCollider = 1 }

	public tk2dBatchedSprite[] batchedSprites;
	Flags mFlags = Flags.GenerateCollider;

	public void SetFlag(Flags mask, bool value)
	{
		mFlags = value ? (mFlags | mask) : (mFlags & ~mask);
	}

	/// <summary>Builds one mesh from the batched sprites, a quad (4 corners) each, on the object's MeshFilter and
	/// MeshRenderer (added if missing, as tk2d requires them).</summary>
	public void Build()
	{
		MeshFilter filter = GetComponent<MeshFilter>();
		if (filter == null) filter = gameObject.AddComponent<MeshFilter>();
		if (GetComponent<MeshRenderer>() == null) gameObject.AddComponent<MeshRenderer>();
		filter.mesh.vertices = new Vector3[4 * (batchedSprites == null ? 0 : batchedSprites.Length)];
	}
}

public class tk2dFontData : MonoBehaviour
{
}

public class tk2dTextMesh : MonoBehaviour
{
	string mText = "";
	public string text { get { return mText; } set { mText = value ?? ""; } }
	public Color color { get; set; } = Color.white;
	public Vector3 scale { get; set; } = Vector3.one;
	public tk2dFontData font { get; set; }

	/// <summary>Would rebuild the mesh from the text; the text is already kept.</summary>
	public void Commit() { }
}

using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class HexaScroll : MonoBehaviour {

    private Color _color = new Color(1, 1, 1, 1);
   
    public Color color
    {
        get { return _color; }
        set 
        {
            // Only a changed colour rewrites the mesh, and the alpha is premultiplied into RGB:
            // (1,0.5,0,0.5) becomes (0.5,0.25,0,0.5).
            if (value != _color)
            {
                _color = value;
                Color c = _color;
                c.r *= c.a;
                c.g *= c.a;
                c.b *= c.a;
                Color32 col32 = c;
                // Accessing .mesh gives this object its own mesh instance, so other users of the
                // shared mesh keep their colours.
                Mesh mesh = this.gameObject.GetComponent<MeshFilter>().mesh;

                Color32[] colors32 = new Color32[mesh.vertices.Length];
                for (int i = 0; i < colors32.Length; i++)
                    colors32[i] = col32;
                mesh.colors32 = colors32;
            }
        }
    }

    // ** Transforme tous les tk2dSprite qui sont juste en dessous du (GetComponent hExaScroll) en flat
    public List<tk2dSprite> flat()
    {
        // Reparents the children to this object's parent and returns them sorted far to near by
        // local z.
        List<tk2dSprite> tk2dSprites = new List<tk2dSprite>();

        // ** Affecte tous les tk2dsSprite de l'enfant
        foreach (Transform child in gameObject.transform)
        {
            // Assumes every child has a tk2dSprite; a child without one adds null and the loop
            // below throws.
            tk2dSprites.Add(child.GetComponent<tk2dSprite>());
        }

        // ** POur l'ensemble des tk2dSprite que l'on vient d'obtenir
        foreach (tk2dSprite tk2dSprite in tk2dSprites)
        {
            // ** Passe l'élément au parent du HexaScroll
            tk2dSprite.gameObject.transform.parent = transform.parent;
        }

        // ** On trie les résultats dans la liste 
        tk2dSprites = (from t in tk2dSprites
                                     orderby t.transform.localPosition.z descending
                                     select t).ToList();

        // ** On retourne la liste des résultats
        return tk2dSprites;
    }

    public void batch()
    {
        // Add the tk2dStaticSpriteBatcher and get the transform localPosition from each child 
        // and the spriteId to create the batched sprites
        // and delete all of the childrens
        tk2dStaticSpriteBatcher bSprite = gameObject.AddComponent<tk2dStaticSpriteBatcher>();
        // The array is sized by child count, and every child gets a slot below.
        bSprite.batchedSprites = new tk2dBatchedSprite[gameObject.transform.childCount];
        List<tk2dSprite> tk2dSprites = new List<tk2dSprite>();

        foreach (Transform child in gameObject.transform)
        {
            tk2dSprite tk2dSprite = child.GetComponent<tk2dSprite>();
            tk2dSprites.Add(tk2dSprite);
        }

        tk2dSprites = (from t in tk2dSprites
                                     orderby t.transform.localPosition.z descending
                                     select t).ToList();

        int i = 0;
        foreach (tk2dSprite child in tk2dSprites)
        {
            tk2dBatchedSprite batched = new tk2dBatchedSprite();
            batched.spriteCollection = child.Collection;
            batched.spriteId = child.spriteId;
            // Only local position is kept; each child's rotation and scale are dropped from the
            // batch.
            batched.relativeMatrix.SetTRS(child.transform.localPosition,
                                            Quaternion.identity,
                                            Vector3.one);

            bSprite.batchedSprites[i] = batched;
            i++;

            // Destroy is deferred to the end of the frame, so the children stay in place while
            // this loop runs.
            Destroy(child.gameObject);
        }

        bSprite.Build();
    }

    public void delete()
    {
        Destroy(gameObject);
    }
}

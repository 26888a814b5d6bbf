/*
 * Tiles the background with one bgTile sprite by building static sprite batches at Start. Start
 * lays out a 12 by 7 grid of chunks, and createBatch fills each chunk with 4 by 4 copies of the
 * sprite, read from temporary instances that are destroyed once their data is copied.
 */
using UnityEngine;

public class WorldBackground : MonoBehaviour {

	public GameObject bgTile; 

	public int nbBatchX;
	public int nbBatchY;

	public int nbSpriteX;
	public int nbSpriteY;

	public void Start () {

		// These assignments replace any values set in the Inspector; 12 × 7 chunks of 16 sprites
		// give 1344 tiles.
		nbBatchX = 12;
		nbBatchY = 7;
		nbSpriteX = 4;
		nbSpriteY = 4;

		for (int i = 0;  i < nbBatchX ; i++) {
			for (int j = 0;  j <nbBatchY; j++) {

				tk2dSprite sprites = (tk2dSprite)bgTile.GetComponent<tk2dSprite>();
				// Chunks are spaced by four sprite widths and heights, so they meet edge to edge
				// with no overlap.
				float x =sprites.GetBounds ().size.x *i*nbSpriteX;
				float y =sprites.GetBounds ().size.y*j*nbSpriteY;

				createBatch(x,y);

			}
		}

	}

	public void createBatch(float initPosBatchX,float initPosBatchY) {



		GameObject chunk = new GameObject();
		chunk.name="chunk";
		chunk.AddComponent <tk2dStaticSpriteBatcher>();
		chunk.transform.parent=transform;
		chunk.transform.localPosition= new Vector3(initPosBatchX,initPosBatchY,0);

		tk2dStaticSpriteBatcher chunkBatcher = chunk.GetComponent<tk2dStaticSpriteBatcher> ();
		chunkBatcher.batchedSprites = new tk2dBatchedSprite[nbSpriteX*nbSpriteY];

		int count =0;
		for (int i = 0;  i < nbSpriteX; i++) {
			for (int j = 0;  j < nbSpriteY; j++) {

				GameObject batchTile  = Instantiate(bgTile) as GameObject;
								batchTile.transform.parent = transform;
				batchTile.name=bgTile.name;
				
				tk2dSprite tmp = (tk2dSprite)batchTile.GetComponent<tk2dSprite>();
				float x =tmp.GetBounds ().size.x*i;
				float y =tmp.GetBounds ().size.y*j;

				Vector3 t = new Vector3(x,y,0);
				batchTile.transform.localPosition = t;

				tk2dBatchedSprite tbs = new tk2dBatchedSprite();
				tbs.spriteCollection = tmp.Collection;
				tbs.spriteId = tmp.spriteId;
									// The local position is used as the matrix relative to the
									// chunk. This lines up because the tile's offset under this
									// object equals its offset within the chunk.
									tbs.relativeMatrix.SetTRS (tmp.transform.localPosition, Quaternion.identity, Vector3.one);

				// count runs from 0 to 15, matching the array of nbSpriteX × nbSpriteY entries.
				chunkBatcher.batchedSprites[count] = tbs;
				count++;
				Destroy (batchTile);
			}
		}



		chunkBatcher.SetFlag (tk2dStaticSpriteBatcher.Flags.GenerateCollider, false);
		chunkBatcher.Build ();
	}

}

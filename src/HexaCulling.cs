/*
 * Deactivates the sprite's children, except one named like this object, once no camera sees this
 * renderer; becoming visible redisplays them through the sprite.
 */
using UnityEngine;

public class HexaCulling : MonoBehaviour
{
    public HexaSprite hSprite;

    
	void OnBecameInvisible()
    {
		foreach (Transform child in hSprite.transform)
		{
			if (child.name == this.name)
			{
				continue;
			}
			child.gameObject.SetActive (false);
		}
    }

    void OnBecameVisible()
    {
        hSprite.display(hSprite.isScroll);
    }
}

/*
 * Hides its GameObject at Start and shows it again only when the chosen DLC is owned. PRECO is
 * checked through MetaGame and NECROPOLIS through the platform engine.
 */
using UnityEngine;

public class ShowIfDLC : MonoBehaviour
{
    public enum DLC
    {
        PRECO,
        NECROPOLIS,
    }

    public DLC dlc;
    public ShowIfDLC()
    { }

    public void Start()
    {
        // Hidden first, so a missing DLC or an unlisted enum value leaves the object inactive.
        gameObject.SetActive(false);
        switch (this.dlc)
        {
            case DLC.PRECO:
                {
                    if (MetaGame.GetInstance().hasDLCPreco())
                    {
                        gameObject.SetActive(true);
                    }
                    break;
                }
            case DLC.NECROPOLIS:
                {
                    if (Singleton<PlatformLibrary>.Instance.engine.hasDLCNecropolis())
                    {
                        gameObject.SetActive(true);
                    }
                    break;
                }
        }
    }
}

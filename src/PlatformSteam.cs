/*
 * Steam variant. init registers a DLC-installed callback only when Steam is initialised, and
 * OnDestroy shuts the Steam API down. Buying the DLC opens the Steam overlay store page with
 * add-to-cart and reports success immediately. The DLC always counts as owned.
 */
using UnityEngine;
using Steamworks;

public class PlatformSteam : PlatformEngine
{
    /// <summary>
    /// Stays null when Steam was not initialised at init time.
    /// </summary>
    protected Callback<DlcInstalled_t> m_DlcInstalled;

    public PlatformSteam()
        : base()
    {

    }

    public override void init()
    {
        base.init();

        if (SteamManager.Initialized)
        {
            m_DlcInstalled = Callback<DlcInstalled_t>.Create(OnDlcInstalled);
        }
    }

    public override void OnDestroy()
    {
        // Skipped when Steam never initialised, so Shutdown is only called after a successful
        // start.
        if (!SteamManager.Initialized)
            return;

        SteamAPI.Shutdown();
    }

    /*
     * Observers
     */

    private void OnDlcInstalled(DlcInstalled_t pCallback)
    {
      
    }

    public override bool hasDLCNecropolis()
    {
        return true;
    }

    public override bool canBuyDLCNecropolis()
    {
        // Buying needs a running Steam client.
        if (!SteamManager.Initialized)
            return false;

        return true;
    }

    public override void buyDLCNecropolis(System.Action callback)
    {
        Debug.Log("buyDLCNecropolis Steam");
        SteamFriends.ActivateGameOverlayToStore(new AppId_t(352560), EOverlayToStoreFlag.k_EOverlayToStoreFlag_AddToCartAndShow);
        base.buyDLCNecropolis(callback);
        // Success is reported as soon as the overlay opens, not when a purchase completes.
        this.buyDLCNecropolisSucces();
    }
}

/*
 * Handles in-app purchases through Unibill and turns them into saved unlocks. Start checks that
 * the inventory resource exists, subscribes the callbacks and initializes the biller. Once the
 * biller is ready, the localized prices of three items are copied into static strings.
 * PurchaseItem and RestoreTransactions show a loading indicator, and each callback hides it again.
 * HandlePurchasedItem is the one place where a product ID becomes ObscuredPrefs flags, and it runs
 * for new purchases as well as for items already owned.
 */
using UnityEngine;

using System.Collections.Generic; //list
using CodeStage.AntiCheat.ObscuredTypes;

public class UnibillIntegration : MonoBehaviour 
{
    /// <summary>
    /// Copied from PlayerUnlocker.IDs in Start. Boost product IDs are matched by appending these to
    /// a fixed prefix.
    /// </summary>
    string[] playerIDs;

    static UnibillIntegration instance;

    /// <summary>
    /// These stay empty until onBillerReady finds the matching item available, so UI that reads
    /// them earlier gets an empty string.
    /// </summary>
    public static string unlockAllPrice = string.Empty;
    public static string boostPrice = string.Empty;
    public static string removeAdsPrice = string.Empty;

    private void Awake()
    {        
        //Singleton
        if (instance == null) 
        {
            instance = this;
        } 
        else 
        {
            Destroy(gameObject);
        }
    }

    // Use this for initialization  
    void Start() 
    {
        playerIDs = PlayerUnlocker.IDs;

        if(Resources.Load("unibillInventory.json") == null)
        {
            Debug.LogError("You must define your purchasable inventory within the inventory editor!");
            // With the inventory missing, the object is deactivated and Unibill is never
            // initialized or subscribed to.
            gameObject.SetActive(false);
            return;
        }

        // Handlers are attached before Initialise, so the ready callback has a listener when it
        // fires.
        Unibiller.onBillerReady += onBillerReady;
        Unibiller.onTransactionsRestored += onTransactionsRestored;
        Unibiller.onPurchaseFailed+= onFailed;
        Unibiller.onPurchaseCompleteEvent += onPurchased;
        Unibiller.onPurchaseDeferred+= onDeferred;

        Unibiller.Initialise();
    }

    private void onBillerReady(UnibillState state) 
    {

        // Any state except CRITICAL_ERROR counts as ready. An item that is not AvailableToPurchase
        // leaves its price empty.
        if (state != UnibillState.CRITICAL_ERROR) 
        {
                foreach (PurchasableItem item in Unibiller.AllPurchasableItems) 
                {
                  if (item.AvailableToPurchase) 
                  {
                            if(item.Id == "com.ixbedor.touchdownhero2.unlockall")
                            {
                                unlockAllPrice = item.localizedPriceString;
                            }

                            if(item.Id == "com.ixbedor.touchdownhero2.removeads")
                            {
                                removeAdsPrice = item.localizedPriceString;
                            }

                            // boostPrice is taken from this one boost product only.
                            if(item.Id == "com.ixbedor.touchdownhero2.boost.buffalo")
                            {
                                boostPrice = item.localizedPriceString;
                            }
                   }
                }                     
          }
    }

    /// <summary>
    /// The success flag is not checked. The indicator is hidden and the pending timeout cancelled
    /// either way.
    /// </summary>
    void onTransactionsRestored (bool success) 
    {
        UIController.GetInstance().HideLoadingIAP();

        Debug.Log("Transactions restored.");

        CancelInvoke("RestoreLoadingTimeOut");
    }

    void onPurchased(PurchaseEvent e)
    {
        UIController.GetInstance().HideLoadingIAP();

        HandlePurchasedItem(e.PurchasedItem.Id);

        Debug.Log("Purchase OK: "+e.PurchasedItem.Id);
        Debug.Log("Receipt: "+e.Receipt);
        Debug.Log (string.Format("{0} has now been purchased {1} times.", e.PurchasedItem.name, Unibiller.GetPurchaseCount(e.PurchasedItem))); 
    }

    void onDeferred (PurchasableItem item)
    {
        UIController.GetInstance().HideLoadingIAP();

        Debug.Log("Purchase deferred blud: "+item.Id);
    }
    void onFailed(PurchaseFailedEvent e)
    {
        UIController.GetInstance().HideLoadingIAP();

        Debug.Log("Purchase failed: "+e.PurchasedItem.Id);
        Debug.Log (e.Reason);
    }

    void RestoreLoadingTimeOut()
    {
        UIController.GetInstance().HideLoadingIAP();

        Debug.Log ("Restore timed out! FAILED!");
    }

    public void RestoreTransactions()
    {
        UIController.GetInstance().ShowLoadingIAP();

        Unibiller.restoreTransactions();

        // If no restore callback arrives within 20 s of scaled time, RestoreLoadingTimeOut hides
        // the indicator. onTransactionsRestored cancels it.
        Invoke("RestoreLoadingTimeOut", 20f);
    }


    public void PurchaseItem(string ID)
    {
        UIController.GetInstance().ShowLoadingIAP();
        
        // An item with a purchase count above 0 skips the store and has its unlock reapplied
        // locally.
        bool owned = CheckIfItemIsOwned(ID);
        
        if(owned)
        {
            HandlePurchasedItem(ID);
        }    
        else
        {
            Unibiller.initiatePurchase(ID, string.Empty);     
        } 
    }

    bool CheckIfItemIsOwned(string ID)
    {
        if(Unibiller.GetPurchaseCount(ID) > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Three branches: remove-ads sets only AdsRemoved; unlock-all also sets UnlockAll and unlocks
    /// every player; a boost matches a player ID. An ID matching none of them writes nothing. Save
    /// runs right after each set of writes, so the flags persist even if the UI update fails.
    /// </summary>
    void HandlePurchasedItem(string ID)
    {

        if(ID == "com.ixbedor.touchdownhero2.removeads")
        {
            ObscuredPrefs.SetBool("AdsRemoved", true);
            ObscuredPrefs.Save();

            Debug.Log("Ads successfully removed!");

            UIOptions.GetInstance().CheckRemoveAds();
        }
        else
        {
            if(ID == "com.ixbedor.touchdownhero2.unlockall")
            {
                //Update all players and remove ads
                ObscuredPrefs.SetBool("AdsRemoved", true);
                ObscuredPrefs.SetBool("UnlockAll", true);
                ObscuredPrefs.Save();

                PlayerUnlocker.GetInstance().UnlockAll();

                // UIPlayerSelect may be absent when the purchase completes outside its screen. Any
                // exception is caught and logged, and the saved flags already hold the unlock.
                try
                {
                    UIPlayerSelect.GetInstance().UpdatePlayersAfterPurchase();
                    UIPlayerSelect.GetInstance().HideUnlockAll();
                    Debug.Log("UnlockAll Purchased!");
                }
                catch
                {
                    Debug.Log("UIPlayerSelect instance not available");
                }
            }
            else
            {
                //Boost
                for(int i = 0; i < playerIDs.Length; i++)
                {
                    // A match sets AdsRemoved and two keys for that player. For example, ID
                    // "buffalo" sets "buffalo_boosted" and "buffalo" to true.
                    if(ID == "com.ixbedor.touchdownhero2.boost." + playerIDs[i])
                    {
                        //Remove ads and unlock player if not already
                        ObscuredPrefs.SetBool("AdsRemoved", true);
                        ObscuredPrefs.SetBool(playerIDs[i] + "_boosted", true);
                        ObscuredPrefs.SetBool(playerIDs[i], true);
                        ObscuredPrefs.Save();

                        Debug.Log("Player: " + playerIDs[i] + " successfully boosted!");
                    }
                    try
                    {
                        UIPlayerSelect.GetInstance().UpdatePlayersAfterPurchase();
                        UIPlayerSelect.GetInstance().HideBoost();
                    }
                    catch
                    {
                        Debug.Log("UIPlayerSelect instance not available");
                    }
                }
            }
        }
    }

    public static UnibillIntegration GetInstance()
    {
        return instance;
    }
}

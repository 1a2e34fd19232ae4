/*
 * Keeps a single persistent listener for SmartIAPAgent's static purchase events, logs each event
 * while debugging is on, and turns purchase outcomes into PlayerPrefs values. Awake lets only the
 * first instance survive, keeps it across scene loads and calls SmartIAP.Instance() once. OnEnable
 * and OnDisable add and remove the same fifteen handlers. OnPurchaseCompleted credits totalLadoo
 * or pranthaCount for five known SKUs and sets iapDone to "yes", while the failed, cancelled and
 * store-cancelled handlers set iapDone to "failed".
 */
using UnityEngine;

public class SmartIAPListener : MonoBehaviour
{
    private bool _debug = true;

    /// <summary>
    /// This flag is static, so every instance shares it and it outlives scene loads. The first
    /// Awake sets it and nothing here clears it, so any listener created later in the process
    /// destroys its own GameObject.
    /// </summary>
    private static bool _instanceFound = false;
    void Awake ( )
    {
        if ( _instanceFound )
        {
            // Destroys the whole GameObject, not just this component, and returns before
            // DontDestroyOnLoad and SmartIAP.Instance() can run a second time.
            Destroy(this.gameObject);
            return;
        }
        _instanceFound = true;
        DontDestroyOnLoad(this);
        SmartIAP.Instance();
    }

    /// <summary>
    /// Each handler added here is removed by the matching -= in OnDisable. The events are static,
    /// so a handler left attached would keep this object referenced, and re-enabling without the
    /// removal would attach every handler twice and run it twice per event.
    /// </summary>
    void OnEnable ( )
    {
        SmartIAPAgent.OnBillingSupported += OnBillingSupported;
        SmartIAPAgent.OnSubscriptionSupported += OnSubscriptionSupported;
        SmartIAPAgent.OnItemDataReady += OnItemDataReady;
        SmartIAPAgent.OnItemDataFailed += OnItemDataFailed;
        SmartIAPAgent.OnOwnedItemReported += OnOwnedItemReported;
        SmartIAPAgent.OnPurchaseCompleted += OnPurchaseCompleted;
        SmartIAPAgent.OnPurchaseFailed += OnPurchaseFailed;
        SmartIAPAgent.OnPurchaseCancelled += OnPurchaseCancelled;
        SmartIAPAgent.OnItemAlreadyOwned += OnItemAlreadyOwned;
        SmartIAPAgent.OnPurchaseCancelledByStore += OnPurchaseCancelledByStore;
        SmartIAPAgent.OnReceiptPosted += OnReceiptPosted;
        SmartIAPAgent.OnFailedToPostReceipt += OnFailedToPostReceipt;
        SmartIAPAgent.OnStoreDetected += OnStoreDetected;
        SmartIAPAgent.OnCompletedTransactionsRestored += OnCompletedTransactionsRestored;
        SmartIAPAgent.OnCompletedTransactionsFailedToRestore += OnCompletedTransactionsFailedToRestore;
    }

    void OnDisable ( )
    {
        SmartIAPAgent.OnBillingSupported -= OnBillingSupported;
        SmartIAPAgent.OnSubscriptionSupported -= OnSubscriptionSupported;
        SmartIAPAgent.OnItemDataReady -= OnItemDataReady;
        SmartIAPAgent.OnItemDataFailed -= OnItemDataFailed;
        SmartIAPAgent.OnOwnedItemReported -= OnOwnedItemReported;
        SmartIAPAgent.OnPurchaseCompleted -= OnPurchaseCompleted;
        SmartIAPAgent.OnPurchaseFailed -= OnPurchaseFailed;
        SmartIAPAgent.OnPurchaseCancelled -= OnPurchaseCancelled;
        SmartIAPAgent.OnItemAlreadyOwned -= OnItemAlreadyOwned;
        SmartIAPAgent.OnPurchaseCancelledByStore -= OnPurchaseCancelledByStore;
        SmartIAPAgent.OnReceiptPosted -= OnReceiptPosted;
        SmartIAPAgent.OnFailedToPostReceipt -= OnFailedToPostReceipt;
        SmartIAPAgent.OnStoreDetected -= OnStoreDetected;
        SmartIAPAgent.OnCompletedTransactionsRestored -= OnCompletedTransactionsRestored;
        SmartIAPAgent.OnCompletedTransactionsFailedToRestore -= OnCompletedTransactionsFailedToRestore;
    }

    void OnBillingSupported ( bool supported, string response )
    {
        if ( _debug )
        {
            Debug.Log(GetType() + " - OnBillingSupported: supported -> " + supported + ", response -> " + response);
        }
    }

    void OnSubscriptionSupported ( bool supported, string response )
    {
        if ( _debug )
        {
            Debug.Log(GetType() + " - OnSubscriptionSupported: supported -> " + supported + ", response -> " + response);
        }
    }

    void OnStoreDetected ( SmartIAPStoreType store )
    {
        if ( _debug )
        {
            Debug.Log(GetType() + " - OnStoreDetected Fired. Detected Store -> " + store);
        }
    }

    void OnItemDataReady ( )
    {
        if ( _debug )
        {
            Debug.Log(GetType() + " - OnItemDataReady() Fired.");
        }
    }

    void OnItemDataFailed ( string err )
    {
        if ( _debug )
        {
            Debug.Log(GetType() + " - OnItemDataFailed Fired. Err -> " + err);
        }
    }

    void OnOwnedItemReported ( string sku )
    {
        if ( _debug )
        {
            Debug.Log(GetType() + " - OnOwnedItemReported(" + sku + ") Fired.");
        }
    }

    /// <summary>
    /// After optional logging, only the receipt's sku decides the reward, compared by exact,
    /// case-sensitive string equality.
    /// </summary>
    void OnPurchaseCompleted ( SmartIAPReceipt receipt )
    {
        if ( _debug )
        {
            Debug.Log(GetType() + " - OnPurchaseCompleted Fired.\n" + "{" + "\n  sku -> " + receipt.sku + ", "
 + "\n  purchaseTime -> " + receipt.purchaseTime + ", "
 + "\n  orderId -> " + receipt.orderId + ", "
 + "\n  purchaseToken -> " + receipt.purchaseToken + ", "
 + "\n  purchaseState -> " + receipt.purchaseState + ", "
 + "\n  packageName -> " + receipt.packageName + ", "
 + "\n  originalJson -> " + receipt.originalJson + ", "
 + "\n  developerPayload -> " + receipt.developerPayload + ", "
 + "\n  data -> " + receipt.data
 + "\n}\n");
        }

 // Each known SKU adds a fixed amount to a count read with PlayerPrefs.GetInt, which returns 0 for
 // a missing key. For example, a totalLadoo of 1,000 plus the 2,000,000 for dorlarel.ladoo.box
 // stores 2,001,000. An SKU that matches none of the five branches changes nothing and leaves
 // iapDone as it was.
 if (receipt.sku == "dorlarel.ladoo.stick")
        {
           int increasedLadoo = 500000;
            // This is plain int addition, so in C#'s default unchecked context a total above
            // 2,147,483,647 wraps to a negative value.
            PlayerPrefs.SetInt("totalLadoo", PlayerPrefs.GetInt("totalLadoo") + increasedLadoo);
            PlayerPrefs.SetString("iapDone", "yes");

        }

        else if (receipt.sku == "dorlarel.ladoo.plate")
        {
            int increasedLadoo = 1200000;
            PlayerPrefs.SetInt("totalLadoo", PlayerPrefs.GetInt("totalLadoo") + increasedLadoo);

            PlayerPrefs.SetString("iapDone", "yes");

        }

        else if (receipt.sku == "dorlarel.ladoo.box")
        {
            int increasedLadoo = 2000000;
            PlayerPrefs.SetInt("totalLadoo", PlayerPrefs.GetInt("totalLadoo") + increasedLadoo);

            PlayerPrefs.SetString("iapDone", "yes");

        }

        else if (receipt.sku == "dorlarel.ladoo.tokri")
        {
            int increasedLadoo = 3000000;
            PlayerPrefs.SetInt("totalLadoo", PlayerPrefs.GetInt("totalLadoo") + increasedLadoo);

            PlayerPrefs.SetString("iapDone", "yes");

        }

        else if (receipt.sku == "com.prantha")
        {
            int increasedPrantha = 1000;
            // This SKU credits pranthaCount instead of totalLadoo, adding 1,000 per purchase.
            PlayerPrefs.SetInt("pranthaCount", PlayerPrefs.GetInt("pranthaCount") + increasedPrantha);
            PlayerPrefs.SetString("iapDone", "yes");

        }
    }

    void OnPurchaseFailed ( string sku, string err )
    {
        if ( _debug )
        {
            Debug.Log(GetType() + " - OnPurchaseFailed Fired. sku -> " + sku + ", err -> " + err);
        }
        // Failed, cancelled and store-cancelled purchases all store "failed". Nothing in this
        // class resets iapDone, so it keeps the last outcome written.
        PlayerPrefs.SetString("iapDone", "failed");
    }

    void OnPurchaseCancelled ( string sku )
    {
        if ( _debug )
        {
            Debug.Log(GetType() + " - OnPurchaseCancelled Fired. sku -> " + sku);
        }
        PlayerPrefs.SetString("iapDone", "failed");
    }

    /// <summary>
    /// An already-owned item only logs; it grants no reward and leaves iapDone unchanged.
    /// </summary>
    void OnItemAlreadyOwned ( string sku )
    {
        if ( _debug )
        {
            Debug.Log(GetType() + " - OnItemAlreadyOwned(" + sku + ") Fired.");
        }
    }

    void OnPurchaseCancelledByStore ( string sku )
    {
        if ( _debug )
        {
            Debug.Log(GetType() + " - OnPurchaseCancelledByStore: sku -> " + sku);
        }
        PlayerPrefs.SetString("iapDone", "failed");
    }

    void OnReceiptPosted ( string response )
    {
        if ( _debug )
        {
            Debug.Log(GetType() + " - OnReceiptPosted Fired. Server Response: " + response);
        }
    }

    void OnFailedToPostReceipt ( string err )
    {
        if ( _debug )
        {
            Debug.Log(GetType() + " - OnFailedToPostReceipt Fired. Err: " + err);
        }
    }

    void OnCompletedTransactionsRestored ( )
    {
        if ( _debug )
        {
            Debug.Log(GetType() + " - OnCompletedTransactionsRestored() Fired.");
        }
    }

    void OnCompletedTransactionsFailedToRestore ( string err )
    {
        if ( _debug )
        {
            Debug.Log(GetType() + " - OnCompletedTransactionsFailedToRestore Fired. err -> " + err);
        }
    }
}

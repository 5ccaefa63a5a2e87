/*
 * Keeps one persistent listener for SmartIAP billing events and turns their outcomes into static
 * fields that other scripts poll. Awake keeps the first instance alive across scene loads and
 * destroys later copies. OnEnable and OnDisable attach and detach the same set of handlers on
 * SmartIAPAgent's static events. Act_Purchase starts a purchase by SKU. A completed purchase
 * copies receipt fields into statics and raises g_n_complete, and receipt posting raises
 * g_n_post_pass with the server response or g_n_post_fail. Apart from OnBillingSupported, the
 * remaining handlers only log when _debug is set.
 */
using UnityEngine;

public class welvitra_iap_work : MonoBehaviour {
    private bool _debug = false;
    /// <summary>
    /// Static, so it marks across scene loads that a kept instance exists; it is never reset here.
    /// </summary>
    private static bool _instanceFound = false;

    /// <summary>
    /// These flags start at 0 and are only ever set to 1 here, so a consumer must reset them to
    /// notice the next event.
    /// </summary>
    public static int g_n_complete = 0;
    public static int g_n_post_pass = 0;
    public static int g_n_post_fail = 0;
    public static string g_itm_sku;
    public static string g_item_purchaseTime;
    public static string g_item_orderID;
    public static string g_item_payload;
    public static bool g_b_Bill_Support;

    /// <summary>
    /// Holds the latest server response text; it reads "none" until a receipt is posted.
    /// </summary>
    public static string g_str_server_verify = "none";

    private void Awake() {
        // A duplicate destroys its GameObject and returns before touching SmartIAP. Destroy takes
        // effect at the end of the frame, so the duplicate's OnEnable still subscribes and its
        // OnDisable unsubscribes when it is destroyed.
        if (_instanceFound) {
            Destroy(gameObject);
            return;
        }

        _instanceFound = true;
        // Keeps this component's GameObject alive across scene loads, so the event subscriptions
        // survive scene changes.
        DontDestroyOnLoad(this);

        // bind SmartIAP to the Game Object
        SmartIAP.Instance();
    }

    /// <summary>
    /// Each subscription here is matched one for one in OnDisable. Because the events are static, a
    /// handler left attached would keep a disabled or destroyed instance receiving events.
    /// </summary>
    void OnEnable() {
        // Billing events
        SmartIAPAgent.OnBillingSupported              += OnBillingSupported;
        SmartIAPAgent.OnSubscriptionSupported         += OnSubscriptionSupported;

        // Store events
        SmartIAPAgent.OnItemDataReady                 += OnItemDataReady;
        SmartIAPAgent.OnItemDataFailed                += OnItemDataFailed;
        SmartIAPAgent.OnOwnedItemReported             += OnOwnedItemReported;

        // Purchase events
        SmartIAPAgent.OnPurchaseCompleted             += OnPurchaseCompleted;
        SmartIAPAgent.OnPurchaseFailed                += OnPurchaseFailed;
        SmartIAPAgent.OnPurchaseCancelled             += OnPurchaseCancelled;
        SmartIAPAgent.OnItemAlreadyOwned              += OnItemAlreadyOwned;
        SmartIAPAgent.OnPurchaseCancelledByStore      += OnPurchaseCancelledByStore;

        // Receipt Validation Events
        SmartIAPAgent.OnReceiptPosted                 += OnReceiptPosted;
        SmartIAPAgent.OnFailedToPostReceipt           += OnFailedToPostReceipt;

        // Store detected event
        SmartIAPAgent.OnStoreDetected                 += OnStoreDetected;

        // Restore Events
        SmartIAPAgent.OnCompletedTransactionsRestored += OnCompletedTransactionsRestored;
        SmartIAPAgent.OnCompletedTransactionsFailedToRestore += OnCompletedTransactionsFailedToRestore;
    }

    /// <summary>
    /// Any handler added in OnEnable must be removed here too.
    /// </summary>
    void OnDisable() {
        // Billing events
        SmartIAPAgent.OnBillingSupported              -= OnBillingSupported;
        SmartIAPAgent.OnSubscriptionSupported         -= OnSubscriptionSupported;

        // Store events
        SmartIAPAgent.OnItemDataReady                 -= OnItemDataReady;
        SmartIAPAgent.OnItemDataFailed                -= OnItemDataFailed;
        SmartIAPAgent.OnOwnedItemReported             -= OnOwnedItemReported;

        // Purchase events
        SmartIAPAgent.OnPurchaseCompleted             -= OnPurchaseCompleted;
        SmartIAPAgent.OnPurchaseFailed                -= OnPurchaseFailed;
        SmartIAPAgent.OnPurchaseCancelled             -= OnPurchaseCancelled;
        SmartIAPAgent.OnItemAlreadyOwned              -= OnItemAlreadyOwned;
        SmartIAPAgent.OnPurchaseCancelledByStore      -= OnPurchaseCancelledByStore;

        // Receipt Validation Events
        SmartIAPAgent.OnReceiptPosted                 -= OnReceiptPosted;
        SmartIAPAgent.OnFailedToPostReceipt           -= OnFailedToPostReceipt;

        // Store detected event
        SmartIAPAgent.OnStoreDetected                 -= OnStoreDetected;

        // Restore Events
        SmartIAPAgent.OnCompletedTransactionsRestored -= OnCompletedTransactionsRestored;
        SmartIAPAgent.OnCompletedTransactionsFailedToRestore -= OnCompletedTransactionsFailedToRestore;
    }

    #region Billing Event Handlers
    private void OnBillingSupported(bool supported, string response) {
        if (_debug)
            Debug.Log(this.GetType().ToString() + " - OnBillingSupported: supported -> " + supported + ", response -> " + response);
        // Sets the static flag other scripts read to check billing; the two arguments are used
        // only in the log line.
        g_b_Bill_Support = true;
    }

    private void OnSubscriptionSupported(bool supported, string response) {
        if (_debug)
            Debug.Log(this.GetType().ToString() + " - OnSubscriptionSupported: supported -> " + supported + ", response -> " + response);
    }
    #endregion

    #region Store Event Handlers
    private void OnStoreDetected(SmartIAPStoreType store) {
        if (_debug)
            Debug.Log(this.GetType().ToString() + " - OnStoreDetected Fired. Detected Store -> " + store);
    }

    private void OnItemDataReady() {
        if (_debug)
            Debug.Log(this.GetType().ToString() + " - OnItemDataReady() Fired.");
    }

    private void OnItemDataFailed(string err) {
        if (_debug)
            Debug.Log(this.GetType().ToString() + " - OnItemDataFailed Fired. Err -> " + err);
    }

    private void OnOwnedItemReported(string sku) {
        if (_debug)
            Debug.Log(this.GetType().ToString() + " - OnOwnedItemReported(" + sku + ") Fired.");
    }
    #endregion

    #region Purchase Event Handlers
    private void OnPurchaseCompleted(SmartIAPReceipt receipt) {

        if (_debug)
            Debug.Log(this.GetType().ToString() + " - OnPurchaseCompleted Fired.\n{\n  sku -> " +
                        receipt.sku + ", \n  purchaseTime -> " + receipt.purchaseTime + ", \n  orderId -> " +
                        receipt.orderId + ", \n  purchaseToken -> " + receipt.purchaseToken + ", \n  purchaseState -> " +
                        receipt.purchaseState + ", \n  packageName -> " + receipt.packageName + ", \n  originalJson -> " +
                        receipt.originalJson + ", \n  developerPayload -> " + receipt.developerPayload +
                        ", \n  data -> " + receipt.data + "\n}\n");
        // The receipt fields are copied before g_n_complete is raised, so a poller that sees 1
        // finds them already filled. Each later purchase overwrites them.
        g_itm_sku = receipt.sku;
        // purchaseTime is kept as its ToString text.
        g_item_purchaseTime = receipt.purchaseTime.ToString();
        g_item_orderID = receipt.orderId;
        g_item_payload = receipt.developerPayload;
        g_n_complete = 1;
    }

    /// <summary>
    /// Failures, cancellations and already-owned reports only log; none of them changes
    /// g_n_complete, so a poller sees no outcome for them.
    /// </summary>
    private void OnPurchaseFailed(string sku, string err) {
        if (_debug)
            Debug.Log(this.GetType().ToString() + " - OnPurchaseFailed Fired. sku -> " + sku + ", err -> " + err);
    }

    private void OnPurchaseCancelled(string sku) {
        if (_debug)
            Debug.Log(this.GetType().ToString() + " - OnPurchaseCancelled Fired. sku -> " + sku);
    }

    private void OnItemAlreadyOwned(string sku) {
        if (_debug)
            Debug.Log(this.GetType().ToString() + " - OnItemAlreadyOwned(" + sku + ") Fired.");
    }

    private void OnPurchaseCancelledByStore(string sku) {
        if (_debug)
            Debug.Log(this.GetType().ToString() + " - OnPurchaseCancelledByStore: sku -> " + sku);

    }
    #endregion

    #region Receipt Validation Event Handlers
    private void OnReceiptPosted(string response) {
        if (_debug)
            Debug.Log(this.GetType().ToString() + " - OnReceiptPosted Fired. Server Response: " + response);
        
        // The response text is stored before g_n_post_pass is raised, the same order as in
        // purchase completion.
        g_str_server_verify = response;
        g_n_post_pass = 1;
    }

    private void OnFailedToPostReceipt(string err) {
        if (_debug)
            Debug.Log(this.GetType().ToString() + " - OnFailedToPostReceipt Fired. Err: " + err);
        // Only the flag is kept; the error text goes only to the log.
        g_n_post_fail = 1;
    }
    #endregion

    #region Restore Event Handlers
    private void OnCompletedTransactionsRestored() {
        if (_debug)
            Debug.Log(this.GetType().ToString() + " - OnCompletedTransactionsRestored() Fired.");
    }

    private void OnCompletedTransactionsFailedToRestore(string err) {
        if (_debug)
            Debug.Log(this.GetType().ToString() + " - OnCompletedTransactionsFailedToRestore Fired. err -> " + err);
    }
    #endregion
    
    public static void Act_Purchase (string strOrder) {
        // Starts a purchase for the given SKU; the outcome arrives through the purchase and
        // receipt handlers above.
        SmartIAP.Instance().Purchase(strOrder);
    }
}

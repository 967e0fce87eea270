/*
 * Runs the in-app purchase screen. It initialises billing, fetches the product for price display,
 * and handles purchase and restore taps by swapping the button text for spinners. Every confirmed
 * purchase goes through UnlockProducts, which stores the flag and loads SceneAfterPurchase. Google
 * billing events are subscribed only while the component is enabled.
 */
using UnityEngine;
using Prime31;
using System.Collections.Generic;

public class IAPStore : GameBehaviour {
	
	public string androidPublicKey;
    public string androidSku;
    public string iosProductId;
	public string SceneAfterPurchase;

	public GameObject spinnerPurchase;
	public GameObject spinnerRestore;
	public GameObject textPurchase;
	public GameObject textRestore;

	public IAPProduct product;


	void Start() {
		spinnerRestore.SetActive(false);
	}
	
	// Use this for initialization
	void Awake()
	{
		// If the stored flag is already set, this requests SceneAfterPurchase right away; InitIAP
		// still runs afterwards in the same call.
		UnlockProducts(IAPStorage.IsPurchased());
        Debug.Log("IAP: Is purchased at startup: " + IAPStorage.IsPurchased());
		InitIAP();
	}

	public void Unlock() { 
		UnlockProducts(true);
	}

	/**
	 * Bought product, then we unlock
	 */
	public void Purchase()
	{
        Flurry.TrackPaid("Purchase-Clicked", null, null);

        string productId = androidSku;

		textPurchase.SetActive(false);
		spinnerPurchase.SetActive(true);

        Debug.Log("IAP: purchase begin: "+productId);
        IAP.purchaseNonconsumableProduct(productId, delegate(bool didSucceed, string errorMessage) {
            if (didSucceed) {
                Debug.Log("IAP: purchase completed: " + productId);
                // The price and currency in the analytics label come from the product fetched in
                // billingSupportedEvent.
                Flurry.TrackPaid("Purchase-Success", product.price+"-"+product.currencyCode, null);

                textPurchase.SetActive(true);
                spinnerPurchase.SetActive(false);

                UnlockProducts(true);
            } else {
                Debug.LogWarning("IAP: purchase failed "+productId);
                Flurry.TrackPaid("Purchase-Failed", product.price + "-" + product.currencyCode, errorMessage);

                textPurchase.SetActive(true);
                spinnerPurchase.SetActive(false);

                // On failure the flag is stored as false and no scene is loaded.
                UnlockProducts(false);
            }
        });
    }
	
	/**
	 * Restore purchased not consumed.
	 */
	public void Restore()
	{
		textRestore.SetActive(false);
		spinnerRestore.SetActive(true);

        Flurry.TrackPaid("Restore-Clicked", null, null);
        // Any restored product reported here unlocks the game and loads SceneAfterPurchase.
        IAP.restoreCompletedTransactions(delegate(string product) {
            Debug.Log("IAP: restore completed: " + product);

            Flurry.TrackPaid("Restore-Success", null, null);

		    textRestore.SetActive(true);
            spinnerRestore.SetActive(false);

		    UnlockProducts(true);
        });

        // timeout
		StartCoroutine(WaitThenCallback(10, ()=>{
            textRestore.SetActive(true);
            spinnerRestore.SetActive(false);
        }));
    }

    public void BackTap()
    {
        Flurry.TrackPaid("CloseOnVehicle", null, null);

        Application.LoadLevel(SceneAfterPurchase);
    }

	public void LoadPurchasedLevel()
	{
        Application.LoadLevel (SceneAfterPurchase);
	}

    private void UnlockProducts(bool isPurchased) {
        IAPStorage.SetPurchased(isPurchased);

        if (isPurchased) {
            LoadPurchasedLevel();
        }
    }

    #region IAP handlers

    private void InitIAP() {
        IAP.init(androidPublicKey);
        Debug.Log("IAP: init");
    }

    /// <summary>
    /// These subscriptions are paired with removals in OnDisable, so a disabled or destroyed store
    /// stops receiving billing events.
    /// </summary>
    void OnEnable() {
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
    }

    void OnDisable() {
        GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
        GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
    }

    void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        // Only an inventory with exactly one purchase unlocks; zero or several purchases leave the
        // stored flag unchanged.
        if (purchases.Count == 1) {
            IAPStorage.SetPurchased(true);
            UnlockProducts(true);
        }
    }

    void billingSupportedEvent() {
        // Requests the iOS and Android ids together. The first entry returned becomes product,
        // which PurchaseButton polls for the price and Purchase uses for analytics.
        IAP.requestProductData(new string[] { iosProductId }, new string[] { androidSku },
        productList => {
            if (productList != null && productList.Count > 0) {
                product = productList[0];
                Debug.Log("IAP: "+product.ToString());
            } else {
                Debug.Log("IAP: Product list is empty!");
            }
        });
    }

    #endregion
}

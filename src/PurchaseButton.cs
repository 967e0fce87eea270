/*
 * Shows the product price on the purchase button once the store has fetched it, checking once a
 * second.
 */
using UnityEngine;

[RequireComponent(typeof(TextMesh))]
public class PurchaseButton : GameBehaviour
{
    public IAPStore store;
    
	public GameObject spinner;
	public GameObject errorMessage;
	public GameObject purchaseUI;

	public float connectionTimeout;

	private TextMesh textMesh;
	private float connectionTime;
	
	// Use this for initialization
	void Start () {
		connectionTime = Time.time;
		StartCoroutine(WaitForProduct());
	}
	
	System.Collections.IEnumerator WaitForProduct()
	{
		while (store.product == null)
		{
			// After connectionTimeout seconds the error replaces the purchase UI. Polling
			// continues, so a product that arrives late still switches the UI back below.
			if (connectionTime + connectionTimeout < Time.time) {
				errorMessage.SetActive(true);
				purchaseUI.SetActive(false);
			}

			yield return new WaitForSeconds(1);
		}

		GetComponent<UIButton>().SetText(Translator.Instance.Translate("%price%", "%price%", store.product.price));
	    
        errorMessage.SetActive(false);
        purchaseUI.SetActive(true);
		spinner.SetActive(false);
	}
}

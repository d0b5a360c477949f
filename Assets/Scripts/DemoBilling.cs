/*
 * Sets up OpenIAB for the Google store on start, lets the player buy the ad-removal product, and
 * saves a successful purchase in PlayerPrefs.
 */
using UnityEngine;
using OnePF;

public class DemoBilling : MonoBehaviour {
	public const string SKUNO_ADS = "no_ads";
	 
	 public const string googleKey = 
			"YOUR_GOOGLE_PLAY_PUBLIC_KEY";

/// <summary>
/// The handler is added here and removed in OnDestroy so that the static event never calls a
/// destroyed object.
/// </summary>
void Awake(){
	OpenIABEventManager.purchaseSucceededEvent += OnPurchaseSucceded;

}

void OnDestroy(){
	OpenIABEventManager.purchaseSucceededEvent -= OnPurchaseSucceded;
}


	// Use this for initialization
	void Start () {
		OpenIAB.mapSku(SKUNO_ADS, OpenIAB_Android.STORE_GOOGLE, SKUNO_ADS);
		Options o = new Options();
		o.storeKeys.Add(OpenIAB_Android.STORE_GOOGLE, googleKey);

		
		OpenIAB.init(o);
	}

	public void BUY_NO_ADS() {
		OpenIAB.purchaseProduct(SKUNO_ADS, string.Empty);
	}
	
	void OnPurchaseSucceded(Purchase purchase) {
	if (purchase.Sku == SKUNO_ADS) {
		// Stores 2 under this key only when the purchased Sku matches; other purchases are
		// ignored.
		PlayerPrefs.SetInt ("RECLAMA", 2);
	}

}

}

/*
 * Initializes Unity Ads when the object starts, and shows an ad on request only when one is ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class ADS : MonoBehaviour {

	public void Start () {
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
	}

	public void ShowAd()
        {
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }

        }
}

/*
 * On start, initializes Unity Ads with the Android game id, in test mode if testMode is set,
 * unless ads are unsupported or already initialized.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsExample : MonoBehaviour {
	[SerializeField] bool testMode;
   
 
    [SerializeField] string androidGameId = "YOUR_ANDROID_GAME_ID";
    [SerializeField] string iosGameId = "YOUR_IOS_GAME_ID";
   

	void Start () {
		string gameId = androidGameId;
   
		if (Advertisement.isSupported && !Advertisement.isInitialized) {
			Advertisement.Initialize (gameId, testMode);
		
		}
	}
   
}

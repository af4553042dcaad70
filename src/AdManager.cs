using System;
using UnityEngine;

public class AdManager : MonoBehaviour
{
	private static AdManager sharedManager;

	public static AdManager SharedManager
	{
		get { return sharedManager; }
		set { sharedManager = value; }
	}

	private void Awake()
	{
		if (sharedManager == null)
		{
			sharedManager = this;
			DontDestroyOnLoad(gameObject);
		}
		else if (sharedManager != this)
		{
			Destroy(gameObject);
		}

		// Hides the preloader by default
		if (preloader != null) {
			preloader.SetActive (false);
		}

	}

	public GameObject preloader;

	void Start()
    {
        // Request an Ad upon app launch
		GoogleMobileAdsManager.Instance.RequestRewardBasedVideoAd ();

    }

	public void ShowBanner()
    {
        Debug.Log("AdManager.ShowBanner()");
        GoogleMobileAdsManager.Instance.ShowBanner(); 
    }

    public void HideBanner()
    {
		GoogleMobileAdsManager.Instance.HideBanner();
    }

	public void ShowInterstitial(Action<InterstitialEvent> Callback)
	{
		// Shows preloader if available
		if (preloader != null) {
			preloader.SetActive (true);
		}

        Debug.Log("AdManager.ShowInterstitial()");
		GoogleMobileAdsManager.Instance.ShowInterstitial(
            (e =>
			{
                Debug.Log("Interstitial Event: " + e);

				// Hide the preloader now that the ad is loaded
				if (preloader != null) {
					preloader.SetActive (false);
				}
					
				if (Callback != null){
					Callback(e);
				}

				// Pause audio if ad is opened
				if (e == InterstitialEvent.OPENED )
				{
					AudioListener.pause = true;
				}

				// Unpause audio if ad is closed
				if (e == InterstitialEvent.CLOSED) {
					AudioListener.pause = false;
				}

			}));
    }

    public void ShowRewardedVideo(Action OnWatched)
    {
		// Shows preloader if available
		if (preloader != null) {
			preloader.SetActive (true);
		}

        Debug.Log("AdManager.ShowVideoAd()");			

		GoogleMobileAdsManager.Instance.ShowRewardedVideo((videoEvent =>
		{
			// Hides preloader 
			if (videoEvent == RewardedVideoEvent.CLOSED || videoEvent == RewardedVideoEvent.FAILED || 
				videoEvent == RewardedVideoEvent.REWARDED) {
				if (preloader != null) {
					preloader.SetActive (false);
				}
			}
			bool rewarded = videoEvent == RewardedVideoEvent.REWARDED;
			Debug.Log("AdManager.ShowVideoAdCallback: " + rewarded);

			// Go ahead and reward the user
			if (rewarded && OnWatched != null){
	            OnWatched();				
			}

			// Requests a new video ad if closed (on Android), and unpauses audio
			if (videoEvent == RewardedVideoEvent.CLOSED) {
#if UNITY_ANDROID
				GoogleMobileAdsManager.Instance.RequestRewardBasedVideoAd();
#endif
				AudioListener.pause = false;
			}

			// Pause audio if ad is opened
			if (videoEvent == RewardedVideoEvent.OPENED) {
				AudioListener.pause = true;
			}
        }));

    }
}

using System;
using UnityEngine;
using GoogleMobileAds.Api;

public class GoogleMobileAdsManager : MonoBehaviour
{
    [TooltipAttribute("The number of times reloading an ad will be attempted if it fails to load")]
    public int loadAttempts;
    private int currentLoadAttempts;

    public string IOSBannerAdUnitID = string.Empty;
    public string IOSInterstitialAdUnitID = string.Empty;
    public string IOSRewardedVideoAdUnitID = string.Empty;

    public string AndroidBannerAdUnitID = string.Empty;
    public string AndroidInterstitialAdUnitID = string.Empty;
    public string AndroidRewardedVideoAdUnitID = string.Empty;

    private BannerView bannerView;
    private InterstitialAd interstitial;
    private RewardBasedVideoAd rewardBasedVideo;

    private bool rewardBasedEventHandlersSet;

    private bool showRewardedVideoWhenLoaded;
    private bool showInterstitialWhenLoaded;

    private Action<InterstitialEvent> interstitialCallback;
    private Action<RewardedVideoEvent> rewardedVideoCallback;

    public static GoogleMobileAdsManager Instance;

    void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
        }
        else
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }

    }

    #region BANNER
    public void RequestBanner()
    {
        #if UNITY_ANDROID
        string adUnitId = AndroidBannerAdUnitID;
        #elif UNITY_IPHONE
		string adUnitId = IOSBannerAdUnitID;
        #else
		string adUnitId = "unexpected_platform";
        #endif
        
		DestroyBanner ();
		bannerView = new BannerView (adUnitId, AdSize.Banner, AdPosition.Bottom);

		bannerView.OnAdFailedToLoad += OnBannerAdFailedToLoad;
		bannerView.OnAdLoaded += OnBannerAdLoaded;

		AdRequest request = new AdRequest.Builder ().Build ();

		bannerView.LoadAd (request);
    }

	public void ShowBanner(){
		if (bannerView != null) {
			bannerView.Show ();
		} else {
			RequestBanner ();
			bannerView.Show ();
		}
	}

	public void HideBanner(){
        if (bannerView != null)
        {
		    bannerView.Hide ();            
        }
	}

    public void DestroyBanner()
    {
		if (bannerView != null) {
			bannerView.Destroy ();
			bannerView = null;
		}
    }

	void OnBannerAdFailedToLoad (object sender, AdFailedToLoadEventArgs e) {
		Debug.Log ("Banner failed to load: " + e.Message);
	}

	void OnBannerAdLoaded (object sender, EventArgs e) {
		Debug.Log ("Banner Loaded");
		bannerView.Show ();
	}

    #endregion

    #region INTERSTITIAL

    public void RequestInterstitial()
    {
        #if UNITY_ANDROID
        string adUnitId = AndroidInterstitialAdUnitID;
        #elif UNITY_IPHONE
        string adUnitId = IOSInterstitialAdUnitID;
        #else
        string adUnitId = "unexpected_platform";
        #endif

        if (interstitial != null)
        {
            interstitial.Destroy();
        }
        interstitial = new InterstitialAd(adUnitId);
        interstitial.OnAdOpening += HandleInterstitialAdOpened;
        interstitial.OnAdLoaded += HandleInterstitialAdLoaded;
        interstitial.OnAdFailedToLoad += HandleInterstitialAdFailedToLoad;
        interstitial.OnAdClosed += HandleInterstitialClosed;

        AdRequest request = new AdRequest.
            Builder()
            .Build();
            
        interstitial.LoadAd(request);
    }

    void HandleInterstitialAdOpened(object sender, EventArgs e)
    {
        Debug.Log("HandleInterstitialAdOpened");
        if (interstitialCallback != null)
        {
            interstitialCallback(InterstitialEvent.OPENED);
        }
    }

    void HandleInterstitialAdLoaded(object sender, EventArgs e)
    {
        Debug.Log("HandleInterstitialLoaded");
        if (showInterstitialWhenLoaded && interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        showInterstitialWhenLoaded = false;

        if (interstitialCallback != null)
        {
            interstitialCallback(InterstitialEvent.LOADED);
        }
    }

    void HandleInterstitialAdFailedToLoad(object sender, AdFailedToLoadEventArgs e)
    {
        Debug.Log("HandleInterstitialFailedToLoad: " + e.Message);
        showInterstitialWhenLoaded = false;

        if (interstitialCallback != null)
        {
            interstitialCallback(InterstitialEvent.FAILED);
        }
    }

    void HandleInterstitialClosed(object sender, EventArgs e)
    {
        interstitial.Destroy();

        if (interstitialCallback != null)
        {
            interstitialCallback(InterstitialEvent.CLOSED);
        }
    }

    public void ShowInterstitial(Action<InterstitialEvent> OnComplete)
    {
        interstitialCallback = OnComplete;

        if (interstitial == null || !interstitial.IsLoaded())
        {
            Debug.Log("Video not ready, show video");
            showInterstitialWhenLoaded = true;
            
            RequestInterstitial();
        }
        else
        {
            interstitial.Show();
        }
    }

    #endregion

    #region REWARDED_VIDEO

    public void RequestRewardBasedVideoAd()
    {
        #if UNITY_ANDROID
        string adUnitId = AndroidRewardedVideoAdUnitID;
        #elif UNITY_IPHONE
        string adUnitId = IOSRewardedVideoAdUnitID;
        #else
        string adUnitId = "unexpected_platform";
        #endif

        rewardBasedVideo = RewardBasedVideoAd.Instance;

        if (!rewardBasedEventHandlersSet)
        {
            rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
            rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
            rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
            rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
            rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
            rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
            rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;

            rewardBasedEventHandlersSet = true;
        }
        
        AdRequest request = new AdRequest.
            Builder()
                .Build();
        rewardBasedVideo.LoadAd(request, adUnitId);
    }

    void HandleRewardBasedVideoLoaded(object sender, EventArgs e)
    {
        Debug.Log("HandleRewardBasedVideoLoaded");

        if (showRewardedVideoWhenLoaded && rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
        showRewardedVideoWhenLoaded = false;
    }

    void HandleRewardBasedVideoFailedToLoad(object sender, EventArgs e)
    {
        Debug.Log("HandleRewardBasedVideoFailedToLoad");


        currentLoadAttempts++;

        if (currentLoadAttempts < loadAttempts)
        {
            RequestRewardBasedVideoAd();
        }
        else
        {
            showRewardedVideoWhenLoaded = false;
            if (rewardedVideoCallback != null)
            {
                rewardedVideoCallback(RewardedVideoEvent.FAILED);
            }
        }
    }

    void HandleRewardBasedVideoOpened(object sender, EventArgs e)
    {
        Debug.Log("HandleRewardBasedVideoOpened");

        if (rewardedVideoCallback != null)
        {
            rewardedVideoCallback(RewardedVideoEvent.OPENED);
        }
    }

    void HandleRewardBasedVideoStarted(object sender, EventArgs e)
    {
        Debug.Log("HandleRewardBasedVideoStarted");
    }

    void HandleRewardBasedVideoRewarded(object sender, Reward e)
    {
        Debug.Log("HandleRewardBasedVideoRewarded");

        rewardBasedVideo = null;

        if (rewardedVideoCallback != null)
        {
            rewardedVideoCallback(RewardedVideoEvent.REWARDED);
        }
    }

    void HandleRewardBasedVideoClosed(object sender, EventArgs e)
    {
        Debug.Log("HandleRewardBasedVideoClosed");

        rewardBasedVideo = null;

        if (rewardedVideoCallback != null)
        {
            rewardedVideoCallback(RewardedVideoEvent.CLOSED);
        }
    }

    void HandleRewardBasedVideoLeftApplication(object sender, EventArgs e)
    {
        Debug.Log("HandleRewardBasedVideoLeftApplication");
    }

    public void ShowRewardedVideo(Action<RewardedVideoEvent> OnStatusChanged)
    {
        rewardedVideoCallback = OnStatusChanged;
        currentLoadAttempts = 0;


        if (rewardBasedVideo != null && rewardBasedVideo.IsLoaded())
        {
            Debug.Log("Video already ready, show video");
            rewardBasedVideo.Show();
            showRewardedVideoWhenLoaded = false;
        }
        else
        {
            Debug.Log("Video not ready, show video");
            showRewardedVideoWhenLoaded = true;

            RequestRewardBasedVideoAd();            
        }
    }

    public bool IsTryingToShowRewardedVideo()
    {
        return showRewardedVideoWhenLoaded;
    }

    #endregion
}

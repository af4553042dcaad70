// What AdManager and GoogleMobileAdsManager report of an ad to their callers.
public enum InterstitialEvent { Completed, LOADED, FAILED, OPENED, CLOSED }

public enum RewardedVideoEvent { OPENED, REWARDED, CLOSED, FAILED }

namespace Ad
{
}

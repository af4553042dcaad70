// Stand-in for the Google Mobile Ads plug-in (not the ad service): it serves a blank ad. A load
// answers a frame later, loaded, or failed when a test's own call sets failLoads; Show raises opening
// at once and closed a second later, as a player closes the ad; a destroyed ad is no longer loaded.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Bottom }

    public class Reward : EventArgs { }

    public class BlankAd
    {
        public static bool failLoads;
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        bool loaded;

        public void LoadAd(AdRequest request)
        {
            Engine.Later(() =>
            {
                loaded = !failLoads;
                if (loaded) Raise(OnAdLoaded);
                else if (OnAdFailedToLoad != null) OnAdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "No fill" });
            }, 0);
        }

        public bool IsLoaded() { return loaded; }

        public virtual void Show()
        {
            if (!loaded) return;
            loaded = false;
            Opened();
            Engine.Later(Closed, 1);
        }

        public virtual void Destroy() { loaded = false; }

        protected virtual void Opened() { Raise(OnAdOpening); }

        protected virtual void Closed() { Raise(OnAdClosed); }

        protected void Raise(EventHandler<EventArgs> handler)
        {
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }

    public class BannerView : BlankAd
    {
        public static BannerView last;
        public bool showing;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { last = this; }

        public override void Show() { showing = true; }

        public void Hide() { showing = false; }

        public override void Destroy() { showing = false; base.Destroy(); }
    }

    public class InterstitialAd : BlankAd
    {
        public InterstitialAd(string adUnitId) { }
    }

    public class RewardBasedVideoAd : BlankAd
    {
        public static RewardBasedVideoAd Instance = new RewardBasedVideoAd();
        public event EventHandler<EventArgs> OnAdStarted, OnAdLeavingApplication;
        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId) { LoadAd(request); }

        protected override void Opened()
        {
            base.Opened();
            Raise(OnAdStarted);
        }

        protected override void Closed()
        {
            if (OnAdRewarded != null) OnAdRewarded(this, new Reward());
            base.Closed();
        }
    }
}

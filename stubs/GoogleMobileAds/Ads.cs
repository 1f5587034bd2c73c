// Stand-in for the Google Mobile Ads service, which is not rebuilt here: no ad is fetched or drawn. A
// banner keeps whether it shows; an interstitial is loaded at once, and a show counts, unloads it and
// closes it at once, as the viewer would. Tests read BannerView.Showing and InterstitialAd.ShowCount.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    public class BannerView
    {
        public static bool Showing;

        // The position is the game's own copy of the plugin's AdPosition (src/GoogleMobileAds).
        public BannerView(string adUnitId, AdSize adSize, Enum position)
        {
        }

        public void LoadAd(AdRequest request)
        {
        }

        public void Show()
        {
            Showing = true;
        }

        public void Hide()
        {
            Showing = false;
        }
    }

    public class InterstitialAd
    {
        public static int ShowCount;
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
        }

        public event EventHandler<EventArgs> OnAdClosed;

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            if (!loaded)
            {
                return;
            }
            ShowCount++;
            loaded = false;
            if (OnAdClosed != null)
            {
                OnAdClosed(this, EventArgs.Empty);
            }
        }

        // Releases the ad: it no longer shows or tells of a close.
        public void Destroy()
        {
            loaded = false;
            OnAdClosed = null;
        }
    }
}

// Stand-in for the Google Mobile Ads plug-in, not the SDK: the events of an ad, raised through the
// listener's Fire methods.
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public abstract class AdListener : IAdListener
    {
        public event EventHandler<EventArgs> AdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
        public event EventHandler<EventArgs> AdOpened;
        public event EventHandler<EventArgs> AdClosing;
        public event EventHandler<EventArgs> AdClosed;
        public event EventHandler<EventArgs> AdLeftApplication;

        void IAdListener.FireAdLoaded()
        {
            AdLoaded?.Invoke(this, EventArgs.Empty);
        }

        void IAdListener.FireAdFailedToLoad(string message)
        {
            AdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = message });
        }

        void IAdListener.FireAdOpened()
        {
            AdOpened?.Invoke(this, EventArgs.Empty);
        }

        void IAdListener.FireAdClosing()
        {
            AdClosing?.Invoke(this, EventArgs.Empty);
        }

        void IAdListener.FireAdClosed()
        {
            AdClosed?.Invoke(this, EventArgs.Empty);
        }

        void IAdListener.FireAdLeftApplication()
        {
            AdLeftApplication?.Invoke(this, EventArgs.Empty);
        }
    }
}

/*
 * Wraps an interstitial ad client from SDKClientFactory, passing itself in as the IAdListener. The
 * public methods forward their string to the client unchanged. The client's loaded, error and
 * dismissed callbacks come back through the explicit interface methods. Each one packs the string
 * into AdListenerEventAgr and raises the matching C# event.
 */
using System;
using UnityEngine;
using SDK.Common;

namespace SDK.Api
{
    public class InterstitialAdControl : IAdListener
    {


        private IntertitialAdClient client;
        public InterstitialAdControl()
        {
            // The client is created in the constructor and holds this instance as its listener, so
            // callbacks can arrive as soon as construction finishes.
            client = SDKClientFactory.GetIAdClient(this);
        }

        void IAdListener.onLoaded(string param1)
        {
            AdListenerEventAgr eventADData = new AdListenerEventAgr()
            {
                adsType = String.Empty, param = param1, error = String.Empty,
            };
            AdLoaded(this, eventADData);
        }

        void IAdListener.onError(string param1)
        {
            // As in the other callbacks, the incoming string goes into param, while error and
            // adsType are left empty.
            AdListenerEventAgr eventADData = new AdListenerEventAgr()
            {
                adsType = String.Empty, param = param1, error =String.Empty,
            };
            AdError(this, eventADData);
        }

        void IAdListener.onDismissed(string param1)
        {
            AdListenerEventAgr eventADData = new AdListenerEventAgr()
            {
                adsType = String.Empty, param = param1, error = String.Empty,
            };
            AdDismissed(this, eventADData);
        }

        public void setAdListener()
        {
            client.setAdListener();
        }

        public void loadAds(string param)
        {
            client.loadAds(param);
        }

        public void loadAndShowAds(string param)
        {
            client.loadAndShowAds(param);
        }

        public void showAds(string param)
        {
            client.showAds(param);
        }

        public void showTest(string str)
        {
            client.showTest(str);
        }

        //---khai báo event---
        public event EventHandler<AdListenerEventAgr> AdLoaded = (a, b) => { };
        /// <summary>
        /// Each event starts with an empty handler, so raising it with no subscribers still runs
        /// without a null delegate exception.
        /// </summary>
        public event EventHandler<AdListenerEventAgr> AdError = (a, b) => { };
        public event EventHandler<AdListenerEventAgr> AdDismissed = (a, b) => { };
    }
}

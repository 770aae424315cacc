// Stand-in for the platform's ad network, which can't be had here: an ad loads at once, and once shown the player closes it.
using UnityEngine;

namespace SDK.Common {
    internal class AdNetworkClient : IntertitialAdClient {
        private IAdListener owner;
        private IAdListener listener;
        private bool loaded;

        public AdNetworkClient(IAdListener owner)
        {
            this.owner = owner;
        }

        public void setAdListener()
        {
            listener = owner;
        }

        public void loadAds(string param)
        {
            loaded = true;
            listener?.onLoaded(param);
        }

        public void loadAndShowAds(string param)
        {
            loadAds(param);
            showAds(param);
        }

        public void showAds(string param)
        {
            if (!loaded)
            {
                listener?.onError("no ad loaded");
                return;
            }
            loaded = false;
            listener?.onDismissed(param);
        }

        public void showTest(string str)
        {
            Debug.Log(str);
        }
    }
}

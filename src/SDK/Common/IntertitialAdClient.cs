/*
 * Ad client contract: setting up a listener, plus loading and showing ads, each by a string.
 */
using System;

namespace SDK.Common {
    internal interface IntertitialAdClient {
        void setAdListener();
        void loadAds(String param);
        void loadAndShowAds(String param);
        void showAds(String param);
        void showTest(String str);

    }
}

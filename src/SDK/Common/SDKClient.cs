/*
 * Starts an SDK from an app id string and also exposes a test call.
 */
using UnityEngine;

namespace SDK.Common {
    internal interface SDKClient {
        void startSDK(string app_id);
        void showTest(string str);
    }
}

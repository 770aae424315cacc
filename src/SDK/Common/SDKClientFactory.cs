/*
 * Gives each caller a new AdNetworkClient for that listener.
 */
namespace SDK.Common {
    internal static class SDKClientFactory {
        public static IntertitialAdClient GetIAdClient(IAdListener listener)
        {
            return new AdNetworkClient(listener);
        }
    }
}

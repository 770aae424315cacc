/*
 * Carries an ad event's type, parameter and error strings.
 */
using System;

namespace SDK.Common {
    public class AdListenerEventAgr : EventArgs {
        public string adsType;
        public string param;
        public string error;
    }
}

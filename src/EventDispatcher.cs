using System;
using System.Collections.Generic;
using UnityEngine;

namespace Observer
{
    /// <summary>
    /// Hands each posted EventID to every callback registered for it, in the order they registered.
    /// </summary>
    public static class EventDispatcher
    {
        static Dictionary<EventID, Action<object, object>> listeners = new Dictionary<EventID, Action<object, object>>();

        public static void RegisterListener(this MonoBehaviour listener, EventID eventID, Action<object, object> callback)
        {
            listeners[eventID] = listeners.GetValueOrDefault(eventID) + callback;
        }

        public static void PostEvent(this MonoBehaviour sender, EventID eventID)
        {
            listeners.GetValueOrDefault(eventID)?.Invoke(sender, null);
        }
    }
}

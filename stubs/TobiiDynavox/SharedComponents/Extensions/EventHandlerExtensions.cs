// Stand-in for the device maker's eye-tracking and shared-components SDK, which no package registry serves.
using System;

namespace TobiiDynavox.SharedComponents.Extensions
{
    public static class EventHandlerExtensions
    {
        /// <summary>Invokes the handler if anyone has subscribed.</summary>
        public static void Raise<T>(this EventHandler<T> handler, object sender, T e)
        {
            handler?.Invoke(sender, e);
        }
    }
}

using Talralor.DotNETLibrary.Log;
using System;
using System.Reflection;

namespace Talralor.UniversalRemoteControlLibrary.Utility
{
    /// <summary>
    /// Raises events so a throwing subscriber never propagates its exception to the code that
    /// raised the event.
    /// </summary>
    public static class EventHelper
    {
        public static void TriggerEvent<T>(this EventHandler<T> eventHandler, Object source, T args)
        {
            if (eventHandler == null)
            {
                // Event did not have any subscriptions, no need to try to invoke
                return;
            }

            // Each subscriber is called on its own, so one that throws neither stops the later ones
            // nor hides which one failed.
            foreach (EventHandler<T> handler in eventHandler.GetInvocationList())
            {
                try
                {
                    handler(source, args);
                }
                catch (Exception e)
                {
                    Log.Warn(String.Format("Exception in event handler '{0}' in '{1}'", handler.Method.Name, handler.Target?.ToString()), e);
                }
            }
        }

        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}

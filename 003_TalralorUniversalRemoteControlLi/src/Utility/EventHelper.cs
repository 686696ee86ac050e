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

            try
            {
                // For a multicast delegate, an exception from one handler stops the handlers after
                // it in the list, and only the first failure is logged.
                eventHandler(source, args);
            }
            catch (Exception e)
            {
                Log.Warn(String.Format("Exception in event handler '{0}' in '{1}'", eventHandler.Method.Name, eventHandler.Target?.ToString()), e);
            }
        }

        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}

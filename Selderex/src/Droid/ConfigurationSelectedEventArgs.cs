/*
 * Event data that carries a SettingsBase chosen as a configuration; the constructor sets the
 * settings once, and handlers can only read them.
 */
namespace Selderex.Droid
{
    using System;
    using Android.App;
    using Android.Runtime;
    using Android.Support.V7.Widget;
    using Android.Views;
    using Android.Widget;
    using Talralor.UniversalRemoteControlLibrary;
    using Talralor.UniversalRemoteControlLibrary.Product;
    using Newtonsoft.Json;


    public class ConfigurationSelectedEventArgs : EventArgs
    {
        public SettingsBase Settings { get; private set; }

        public ConfigurationSelectedEventArgs(SettingsBase settings)
        {
            Settings = settings;
        }
    }
}

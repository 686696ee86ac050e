/*
 * Activity that finishes itself as soon as the view model's IsConnected property turns false,
 * after BaseActivity has handled the same notification. Changes to other properties are only
 * passed on to the base.
 */
namespace Selderex.Droid
{
    using Android;
    using Android.App;
    using Android.OS;
    using Android.Runtime;
    using Android.Support.V7.Widget;
    using Android.Support.V7.Widget.Helper;
    using Android.Views;
    using Android.App.Usage;
    using Selderex.Droid.Helpers;
    using Talralor.UniversalRemoteControlLibrary.Product;
    using CommonServiceLocator;
    using Newtonsoft.Json;
    using Android.Widget;
    using System;
    using Talralor.UniversalRemoteControlLibrary;
    using System.ComponentModel;

    public class PopupActivity : BaseActivity
    {
        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            if (e.PropertyName.Equals("IsConnected"))
            {
                if (!this.ViewModel.IsConnected)
                {
                    this.Finish();
                }
            }
        }
    }
}

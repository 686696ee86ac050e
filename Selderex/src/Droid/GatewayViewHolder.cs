/*
 * Binds one gateway row, showing its name, whether it is connected, and a matching background. A
 * tap on the row raises ItemClick with the row's current adapter position.
 */
using System;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Talralor.BleLibrary.Extention;
using Talralor.UniversalRemoteControlLibrary.Ble;
using Selderex.Data;
using Java.Lang;

namespace Selderex.Droid
{
    public class GatewayViewHolder : RecyclerView.ViewHolder
    {
        private readonly TextView Name;
        private readonly TextView LastConnected;
        private readonly LinearLayout Substrate;

        public event Action<int> ItemClick = delegate { };

        public GatewayViewHolder(View itemView) : base(itemView)
        {
            Name = itemView.FindViewById<TextView>(Resource.Id.GatewayNameTextView);
            LastConnected = itemView.FindViewById<TextView>(Resource.Id.LastConnected);
            Substrate = itemView.FindViewById<LinearLayout>(Resource.Id.ItemSubstrate);
            // AdapterPosition is read at click time, so the reported index follows rows that have
            // moved since binding.
            itemView.Click += (s, e) => ItemClick.Invoke(AdapterPosition);
        }

        public void Populate(IGateway gateway)
        {
            // A row counts as connected only with a Direct or IndirectFast mode and a
            // ConnectedReady state. For example, Direct mode that is still connecting shows the
            // press-to-connect text.
            var isConnected = (gateway.Mode == PeripheralMode.Direct || gateway.Mode == PeripheralMode.IndirectFast) &&
                              gateway.State == PeripheralState.ConnectedReady;
            Name.Text = gateway.Name;
            Substrate.SetBackgroundResource(isConnected ? Resource.Drawable.gatewaystates__as : Resource.Drawable.gatewaystates);
            LastConnected.Text = isConnected
                ? Localization.Current.SettingsPageConnected
                : Localization.Current.SettingsPagePressToConnect;
            // Padding is applied after the background change, because setting a background
            // drawable can replace the view's padding.
            SetupPadding();
        }

        private void SetupPadding()
        {
            var padding = ItemView.Context.Resources.GetDimensionPixelSize(Resource.Dimension.SmallPadding);
            Substrate.SetPadding(padding, padding, padding, padding);
        }
    }
}

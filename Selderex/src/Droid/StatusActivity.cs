/*
 * A popup for querying product status. A spinner lists the status requests for the selected
 * product type, and picking one loads its page into the web view and stores its command and zone
 * from StatusInfo.StatusDictionary. Send then issues the stored command with the stored zone, or 0
 * when it has none. The Send button follows the connection state, and a gateway disconnect closes
 * the screen.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Webkit;
using Android.Widget;
using Android.Views;
using Talralor.UniversalRemoteControlLibrary;
using Product = Talralor.UniversalRemoteControlLibrary.Product;
using System.ComponentModel;
using System.Threading;
using System;

namespace Selderex.Droid
{
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class StatusActivity : PopupActivity
    {
        CommandButton Send;
 
        WebView ResponseView;
        Product.Command Cmd;
        /// <summary>
        /// Null when the chosen request has no zone; SendStatus sends 0 in that case.
        /// </summary>
        int? Zone;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.StatusActivity);

            InitializeViews();
            // Sets the initial state; later connection changes arrive through OnPropertyChanged.
            SetButtonsEnabled(ViewModel.IsConnected);
        }

        void InitializeViews()
        {
            FindViewById<TextView>(Resource.Id.statusRequestText).Text = Data.Localization.Current.Status;
            FindViewById<TextView>(Resource.Id.ResponseText).Text = Data.Localization.Current.Response;
            FindViewById<TextView>(Resource.Id.HousingInstruction).Text = Data.Localization.Current.StatusRequestInstruction;
            FindViewById<Button>(Resource.Id.ConfigureClose).Click += (s, e) => Finish();

            Send = FindViewById<CommandButton>(Resource.Id.SendRequest);
            Send.Text = Data.Localization.Current.Send;
            Send.Click += OnButtonClick;

            var spinner = FindViewById<SelderexSpinner>(Resource.Id.statusSpinner);
            spinner.Adapter = new SpinnerAdapter(this, GetStatusList());
            spinner.Text = Data.Localization.Current.Select;
            spinner.OnItemSelected += OnItemSelected;

            ResponseView = FindViewById<WebView>(Resource.Id.webView1);
            ResponseView.SetBackgroundColor(Color.Transparent);
        }

        void OnButtonClick(object sender, EventArgs args)
        {
            var id = (sender as View).Id;

            switch (id)
            {
                case Resource.Id.SendRequest:
                    SendStatus();
                    break;
            }
        }

        private void OnItemSelected(object sender, SpinnerSelectedItemEventArgs args)
        {
            var id = (sender as View).Id;

            switch (id)
            {
                case Resource.Id.statusSpinner:

                    var request = args.Item;
                    ResponseView.LoadStatusPage(request);
                    SelectSendParameters(request);

                    // Re-applies only Clickable after a selection; Enabled is left to
                    // SetButtonsEnabled.
                    Send.Clickable = ViewModel.IsConnected;
                    break;
            }
        }

        public string[] GetStatusList()
        {
            // The Duo and DALI Comfort types each get their own request list, and every other type
            // gets the basic list.
            switch (ViewModel.SelectedProduct.Type)
            {
                case Product.ProductType.SG360PresenceMasterDuo24m:
                    return StatusInfo.DuoStatusRequestList;
                    
                case Product.ProductType.SG360PresenceDALIMasterComfort24m:
                    return StatusInfo.ComfortStatusRequestList;
                    
                default:
                    return StatusInfo.BasicStatusRequestList;
                    
            }
        }

        public void SelectSendParameters(string itemName)
        {
            // The spinner items come from the lists returned by GetStatusList and serve directly
            // as keys into StatusDictionary.
            var statusInfo = StatusInfo.StatusDictionary[itemName];
            Cmd = statusInfo.Cmd;
            Zone = statusInfo.Zone;
        }

        public async void SendStatus()
        {
            // Sends whatever the last selection stored.
            await ViewModel.SendCommand(Cmd, CancellationToken.None, Zone ?? 0);
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only IsConnected changes the button state, but the base handler still sees every
            // property change.
            if (e.PropertyName.Equals(nameof(ViewModel.IsConnected)))
                SetButtonsEnabled(ViewModel.IsConnected);

            base.OnPropertyChanged(sender, e);
        }

        public void SetButtonsEnabled(bool isConnected)
        {
            Send.Clickable = isConnected;
            Send.Enabled = isConnected;
        }

        public void FinishView()
        {
            Finish();
        }

        public Context ViewContext => this;

        public void OnGatewayDisconnected()
        {
             Finish();
        }

    }
}

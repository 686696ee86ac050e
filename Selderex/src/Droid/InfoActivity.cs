/*
 * Shows a portrait information popup with the localized labels, the app version, the gateway's
 * software revision and the contact details for the device's country. Its buttons close the popup,
 * open the legal PDF (or show a toast when no viewer exists) and open the information site. A
 * gateway disconnect, or a request from the view model, simply closes the activity.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using Selderex.Data;
using Selderex.Droid;
using Java.Util;

namespace Selderex.Droid
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class InfoActivity : PopupActivity, IInfoView
    {
        private TextView UniversalRcVersion;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.ActivityInfo);
            InitializeViews();
        }

        public void OnGatewayDisconnected()
        {
            Finish();
        }

        public void FinishView()
        {
            Finish();
        }

        public Android.Content.Context ViewContext => this;

        private void InitializeViews()
        {
            FindViewById<Button>(Resource.Id.Button_Ok).Click += delegate { Finish(); };

            FindViewById<TextView>(Resource.Id.TextView_InfoHeader).Text = Localization.Current.InformationPageInformation;

            FindViewById<TextView>(Resource.Id.TextView_LabelAppName).Text = Localization.Current.InformationPageNameApp;
            FindViewById<TextView>(Resource.Id.TextView_LabelAppVersion).Text = Localization.Current.InformationPageAppVersion;
            // Flag 0 requests only the basic package info, which holds the version name and code.
            // For example, name 2.1 with code 45 is shown as "2.1 (45)".
            var appVersion = PackageManager.GetPackageInfo(PackageName, 0);
            FindViewById<TextView>(Resource.Id.TextView_AppVersion).Text =
				$"{appVersion.VersionName} ({appVersion.VersionCode})";

            FindViewById<TextView>(Resource.Id.TextView_LabelUniversalRCVersion).Text = Localization.Current.InformationPageLibVersion;
            UniversalRcVersion = FindViewById<TextView>(Resource.Id.TextView_UniversalRCVersion);
            SetSoftwareVersion();

            var legalButton = FindViewById<Button>(Resource.Id.Button_LegalNotice);
            legalButton.Text = Localization.Current.InformationPageLegalNotice;
            legalButton.Click += delegate
            {
                // A false result means no installed app can open the PDF, so the user is told
                // instead of nothing happening.
                if (FlowManager.OpenLegal(this) == false)
                {
                    Toast.MakeText(this, Localization.Current.NoPdfViewer, ToastLength.Short).Show();
                }
            };

            // The contact block is chosen by the device locale's country code.
            var contactInfo = Localization.GetContactInfo(Locale.Default.Country);

            FindViewById<TextView>(Resource.Id.TextView_ContactPhone).Text = contactInfo.Phone;
            FindViewById<TextView>(Resource.Id.TextView_ContactMail).Text = contactInfo.EMail;
            FindViewById<TextView>(Resource.Id.TextView_ContactName).Text = contactInfo.Name;
            FindViewById<TextView>(Resource.Id.TextView_ContactAddress).Text = contactInfo.Address;

            var webPageText = FindViewById<TextView>(Resource.Id.TextView_ContactWeb);
            webPageText.Text = contactInfo.WebPage;
            webPageText.Click += delegate { FlowManager.OpenSite(this); };
        }

        private void SetSoftwareVersion()
        {
            // The revision only exists while a gateway is connected. Otherwise the not-connected
            // text fills the field.
            var gatewayRev = ViewModel.IsConnected
                ? ViewModel.CurrentGateway.SoftwareRevision
                : Localization.Current.ServiceListNotConnection;
            UniversalRcVersion.Text = gatewayRev;
        }
    }
}

/*
 * Lets the user pick either a detection technology or an operating mode for a product, one choice
 * per screen. CreateIntent packs a flag and the product type's name, and OnCreate reads them back
 * before building the views. InitializeViews shows one of two sections and wires its buttons to
 * OnButtonClick. The click maps the button id to an enum value, loads the standard preference for
 * the product type, overwrites only Tech or Modus, saves the preference and closes the screen.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Views;
using Android.Widget;
using Android.OS;
using System;
using CommonServiceLocator;
using Talralor.UniversalRemoteControlLibrary.Product;

namespace Selderex.Droid
{
	[Activity(ScreenOrientation = ScreenOrientation.Portrait)]
	public class TechnologyActivity : PopupActivity, ITechnologyView
	{
        /// <summary>
        /// These keys are shared between CreateIntent and OnCreate, so the extras written there are
        /// the ones read back.
        /// </summary>
        const string TechnologyKey = "TechnologyKey";
        const string ProductTypeKey = "ProductTypeKey";

        bool isTechnology;
        ProductType productType;

        public static Intent CreateIntent(Android.Content.Context context, bool isTechnology, ProductType productType)
        {
            var intent = new Intent(context, typeof(TechnologyActivity));
            intent.PutExtra(TechnologyKey, isTechnology);
            // The product type travels as its name string and is parsed back in OnCreate.
            intent.PutExtra(ProductTypeKey, productType.ToString());

            return intent;
        }

       

        protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			SetContentView(Resource.Layout.TechnologyLayout);


            // This expects an intent built by CreateIntent, which supplies both extras.
            isTechnology = Intent.Extras.GetBoolean(TechnologyKey);
            var productString = Intent.Extras.GetString(ProductTypeKey);
            // Enum.Parse throws if the string is not the name of a ProductType member.
            productType = (ProductType)Enum.Parse(typeof(ProductType), productString);

            InitializeViews();
		}

        void InitializeViews()
        {
			FindViewById<Button>(Resource.Id.BackButtonToolbar).Click += (s, e) =>
			{
                Finish();
			};

            // The two sections are mutually exclusive, and Gone removes the hidden one from the
            // layout.
            FindViewById(Resource.Id.TechnologySection).Visibility = isTechnology
                            ? ViewStates.Visible
                            : ViewStates.Gone;

			FindViewById(Resource.Id.ModeSection).Visibility = !isTechnology
							? ViewStates.Visible
                            : ViewStates.Gone;
			
            if (isTechnology)
            {
				FindViewById<TextView>(Resource.Id.TechnologyPageTitle)
					.Text = Data.Localization.Current.TechnologyPageTitle;

				FindViewById<TextView>(Resource.Id.TechnologyPageDescription)
					.Text = Data.Localization.Current.TechnologyPageDescription;

                var autoButton = FindViewById<Button>(Resource.Id.TechnologyAuto);
				var dftButton = FindViewById<Button>(Resource.Id.TechnologyDistance);
				var mbButton = FindViewById<Button>(Resource.Id.TechnologyMixedBackground);
				var noDimButton = FindViewById<Button>(Resource.Id.TechnologyNoDim);
				var pirButton = FindViewById<Button>(Resource.Id.TechnologyPirOnly);


				// Each button is configured with the value it selects. This mapping must match the
				// switch in OnButtonClick.
				AndroidExtensions.ConfigureTechnologyOrMode(autoButton, Technology.PIRonHFPIRoff);
				AndroidExtensions.ConfigureTechnologyOrMode(dftButton, Technology.HF);
				AndroidExtensions.ConfigureTechnologyOrMode(mbButton, Technology.HForPIR);
				AndroidExtensions.ConfigureTechnologyOrMode(noDimButton, Technology.HFandPIR);
				AndroidExtensions.ConfigureTechnologyOrMode(pirButton, Technology.PIR);

                autoButton.Click += OnButtonClick;
                dftButton.Click += OnButtonClick;
                mbButton.Click += OnButtonClick;
                noDimButton.Click += OnButtonClick;
                pirButton.Click += OnButtonClick;
            }
            else
            {
				var discreteButton = FindViewById<Button>(Resource.Id.ModeDiscrete);
				var dynamicButton = FindViewById<Button>(Resource.Id.ModeDynamic);
				var powerDownButton = FindViewById<Button>(Resource.Id.ModePowerDown);

				// The button names differ from their values: Discrete selects Auto, Dynamic
				// selects SemiAuto, and PowerDown selects Corridor.
				AndroidExtensions.ConfigureTechnologyOrMode(discreteButton, Mode.Auto);
				AndroidExtensions.ConfigureTechnologyOrMode(dynamicButton, Mode.SemiAuto);
				AndroidExtensions.ConfigureTechnologyOrMode(powerDownButton, Mode.Corridor);

                discreteButton.Click += OnButtonClick;
                dynamicButton.Click += OnButtonClick;
                powerDownButton.Click += OnButtonClick;
            }
        }

        private void OnButtonClick(object sender, EventArgs args)
        {
	        var settingsManager = ServiceLocator.Current.GetInstance<ProductSettingsManager>();
	        var settings = settingsManager.LoadStandardPreference(productType);

	        // These initial values are placeholders. Every path either assigns the one that gets
	        // saved or throws.
	        Technology technology = Technology.PIRonHFPIRoff;
	        Mode mode = Mode.Corridor;

	        if (isTechnology)
            {
                switch ((sender as View).Id)
                {
                    case Resource.Id.TechnologyAuto:
                        technology = Technology.PIRonHFPIRoff;
                        break;
                    case Resource.Id.TechnologyDistance:
                        technology = Technology.HF;
                        break;
                    case Resource.Id.TechnologyMixedBackground:
                        technology = Technology.HForPIR;
                        break;
                    case Resource.Id.TechnologyNoDim:
                        technology = Technology.HFandPIR;
                        break;
                    case Resource.Id.TechnologyPirOnly:
                        technology = Technology.PIR;
                        break;
                    default:
                        // An unrecognized id throws before anything is saved.
                        throw new Exception("Wrong button pressed in TechnologyActivity showing technology");
                }
            }
            else
            {
                switch ((sender as View).Id)
                {
                    case Resource.Id.ModeDiscrete:
                        mode = Mode.Auto;
                        break;
                    case Resource.Id.ModeDynamic:
                        mode = Mode.SemiAuto;
                        break;
                    case Resource.Id.ModePowerDown:
                        mode = Mode.Corridor;
                        break;
                    default:
                        throw new Exception("Wrong button pressed in TechnologyActivity showing mode");
                }
            }

            // Only the field for the current page changes; every other value loaded from the
            // preference is saved back unchanged.
            if (isTechnology)
            {
                settings.Tech = technology;
            }
            else
            {
                settings.Modus = mode;
            }

			// The preference is saved before the screen closes, so any screen opened next sees the
			// new value.
			settingsManager.SavePreference(settings);

            Finish();
        }

        public void FinishView()
        {
            Finish();
        }

        public Android.Content.Context ViewContext => this;

        /// <summary>
        /// A gateway disconnect closes the screen without saving anything.
        /// </summary>
        public void OnGatewayDisconnected()
        {
            Finish();
        }
    }
}

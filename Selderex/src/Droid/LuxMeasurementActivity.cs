/*
 * Popup screen that shows live ambient light and lets the user adjust the light sensor's
 * calibration. On resume it reads the calibration from the current gateway, puts it on the seek
 * bar, subscribes to light readings and starts measuring. On pause it unsubscribes and stops
 * measuring, ignoring any error. Because the read is awaited, the resumed flag links the two. Each
 * move of the seek bar by the user is converted through Converter and written back to the gateway.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Widget;
using Android.Content.PM;
using Talralor.UniversalRemoteControlLibrary;
using Talralor.UniversalRemoteControlLibrary.Product;
using Selderex.Data;
using Android.Content;
using Talralor.UniversalRemoteControlLibrary.Ble;

namespace Selderex.Droid
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class LuxMeasurementActivity : PopupActivity
    {
		private TextView CurrentLux;
        private HorizontalSeekBarString LightSensorCalibration;
        /// <summary>
        /// True between OnResume and OnPause; checked after the awaited read in OnResume.
        /// </summary>
        private bool resumed;
        #region Android.App.Activity implementation

        protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			SetContentView(Resource.Layout.ambiant_light_Layout);

            InitializeViews();
		}

		protected async override void OnResume()
		{
			base.OnResume();
			resumed = true;

			// Example: a stored value of 1100 gives 10, which FromBleToAndroid turns into progress
			// 66.
			var currentCalibration = await GetAmbientCalibration();
			// A pause during the read has already stopped measuring; it is not started again.
			if (!resumed)
				return;

			LightSensorCalibration.Progress = Converter.FromBleToAndroid(currentCalibration);
			ViewModel.AmbientLightChange += OnLightValueChanged;
			await ViewModel.StartMeasuringAmbientLight();
		}

		protected async override void OnPause()
		{
			base.OnPause();
			resumed = false;
			// Unsubscribing before the await stops readings from updating the label after the
			// screen has paused.
			ViewModel.AmbientLightChange -= OnLightValueChanged;
            try
            {
                await ViewModel.StopMeasuringAmbientLight();
            }catch(Exception){}

        }

        #endregion

        #region Initialization

		void InitializeViews()
		{
			FindViewById<ImageButton>(Resource.Id.imageButton_close).Click += (s, e) => Finish();

            FindViewById<TextView>(Resource.Id.textView_title).Text = Localization.Current.LuxMeasurement;

            FindViewById<TextView>(Resource.Id.textView_dataTitle).Text = Localization.Current.Illuminance;
            CurrentLux = FindViewById<TextView>(Resource.Id.textView_lightValue);
            // "-" shows until the first reading arrives.
            CurrentLux.Text = "-";

            FindViewById<TextView>(Resource.Id.textView_lightSensorCalibrationTitle).Text = Localization.Current.CalibrateLightSensor;

            LightSensorCalibration = FindViewById<HorizontalSeekBarString>(Resource.Id.horizontalSeekBar6);

			// The labels match Converter's −30% to +30% range.
			LightSensorCalibration.StartText = "-30%";
            LightSensorCalibration.CenterText = "0%";
            LightSensorCalibration.EndText = "+30%";
            LightSensorCalibration.DrawProgressOverThumb = false;

			var stringItems = new System.Collections.Generic.List<string>();

			for (int i = 0; i < 7; i++)
				stringItems.Add(i.ToString());
			
			LightSensorCalibration.InitValues(stringItems);
            LightSensorCalibration.ProgressChanged += OnProgressChanged;
		}

        #endregion

        private async void OnProgressChanged(object sender, SeekBar.ProgressChangedEventArgs e)
        {
            // Each change by the user writes straight to the device; the value set in OnResume is
            // not written back.
            if (!e.FromUser)
            {
                return;
            }
            // Example: progress 100 becomes correction 30, which is written as 1300.
            await SetAmbientCalibration(Converter.FromAndroidToBle(e.Progress));
        }

        public void OnLightValueChanged(object sender, AmbientLightMeasurementEventArgs e)
        {
            // Readings are shown in lux, for example "250lx".
            CurrentLux.Text = $"{e.Level}lx";
        }

        public async Task<int> GetAmbientCalibration()
        {
			// Reverses SetAmbientCalibration: the device value is 1000 plus ten times the
			// correction, so 1100 gives 10 and 700 gives −30.
			return (await ViewModel.CurrentGateway.GetAmbientLightUserCalibration() - 1000) / 10;
        }

		public async Task SetAmbientCalibration(int factor)
        {
			// Example: factor −30 gives 700 and 30 gives 1300, both inside the ushort range.
			ushort calibration = (ushort)(factor * 10 + 1000);
			await ViewModel.CurrentGateway.SetAmbientLightUserCalibration(calibration);
        }

        public Context ViewContext { get => this; }
    }
}

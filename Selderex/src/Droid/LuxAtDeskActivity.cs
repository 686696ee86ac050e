/*
 * A portrait popup that stores lux targets for three desk zones and sends them to the product.
 * While the screen is resumed, ambient light readings arrive through AmbientLightChange. A zone
 * button copies the latest reading into that zone. Tapping a zone's label opens
 * SetLuxAtDeskDialogFragment, which reports back through HandleDialogClose. OnResume loads the
 * zone values from the comfort settings for the product's type, and OnPause writes them back and
 * saves them. Send pushes all three values, but only when connected.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Talralor.UniversalRemoteControlLibrary.Ble;
using Talralor.UniversalRemoteControlLibrary.Product;
using Selderex.Data;
using CommonServiceLocator;
using Selderex.Models.Gateways;

namespace Selderex.Droid
{
	[Activity (ScreenOrientation = ScreenOrientation.Portrait)]
	public class LuxAtDeskActivity : PopupActivity, DialogCloseListener
	{
		private TypefaceTextView currentLuxLabel;
		private TypefaceButton deskZoneOneButton;
		private TypefaceButton deskZoneTwoButton;
		private TypefaceButton deskZoneThreeButton;
		private TypefaceTextView luxZoneOneLabel;
		private TypefaceTextView luxZoneTwoLabel;
		private TypefaceTextView luxZoneThreeLabel;
		private CommandButton resetButton;
		private CommandButton sendButton;

		/// <summary>
		/// Holds the latest ambient reading as an int; it is narrowed to ushort when copied into a
		/// zone.
		/// </summary>
		private int currentLuxValue;
		private ushort luxValueZone1;
		private ushort luxValueZone2;
		private ushort luxValueZone3;

		/// <summary>
		/// Each zone property keeps its backing field and its label in step. For example, 0 shows
		/// "-" and 350 shows "350lx".
		/// </summary>
		private ushort LuxValueZone1
		{ 
			get => this.luxValueZone1; 
			set
			{ 
				this.luxValueZone1 = value;
				this.luxZoneOneLabel.Text = value < 1 ? "-" : $"{value}lx";
			}
		}

		private ushort LuxValueZone2
		{ 
			get => this.luxValueZone2; 
			set
			{ 
				this.luxValueZone2 = value;
				this.luxZoneTwoLabel.Text = value < 1 ? "-" : $"{value}lx";
			}
		}

		private ushort LuxValueZone3
		{ 
			get => this.luxValueZone3; 
			set
			{ 
				this.luxValueZone3 = value;
				this.luxZoneThreeLabel.Text = value < 1 ? "-" : $"{value}lx";
			}
		}

		/// <summary>
		/// LoadComfortSettings sets this, and ApplySettings and UpdateSettings expect it to be
		/// ComfortSettings.
		/// </summary>
		private SettingsBase currentSettings;
		public bool IsSettingsSavingAllowed = true;

		private readonly ProductSettingsManager settingsManager;
		private readonly MainViewModel viewModel;
		private readonly GatewayManager gwManager;
		/// <summary>
		/// Captured once in the constructor. Its ProductId.Type selects which comfort settings are
		/// loaded.
		/// </summary>
		private readonly IProduct product;
		/// <summary>
		/// Set while the lux dialog is open, so a second label tap cannot open another dialog.
		/// </summary>
		private bool isShowingDialog;
		/// <summary>
		/// The zone, 1 to 3, that the open dialog edits; HandleDialogClose writes the result into
		/// this zone.
		/// </summary>
		private int dialogZone;

		/// <summary>
		/// The services are resolved here, before OnCreate, so product is the gateway manager's
		/// product at construction time.
		/// </summary>
		public LuxAtDeskActivity ()
		{
			this.viewModel = ServiceLocator.Current.GetInstance<MainViewModel> ();
			this.gwManager = ServiceLocator.Current.GetInstance<GatewayManager> ();
			this.settingsManager = ServiceLocator.Current.GetInstance<ProductSettingsManager> ();
			this.product = this.gwManager.Product;
		}

		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);

			this.SetContentView (Resource.Layout.lux_at_desk);
			this.FindViewById<Button> (Resource.Id.btnCancel).Click += OnButtonClick;

			this.FindViewById<TypefaceTextView> (Resource.Id.titleLabel).Text = Localization.Current.LuxAtDesk;
			this.FindViewById<TypefaceTextView> (Resource.Id.currentLuxTitle).Text = Localization.Current.CurrentLux;
			this.currentLuxLabel = this.FindViewById<TypefaceTextView> (Resource.Id.currentLuxLabel);
			this.currentLuxLabel.Text = "-";
			this.FindViewById<TypefaceTextView> (Resource.Id.infoLabel).Text = Localization.Current.LuxAtDeskInfo;

			this.deskZoneOneButton = this.FindViewById<TypefaceButton> (Resource.Id.btnZone1);
			this.deskZoneOneButton.Text = $"{Localization.Current.DeskZone}1";
			this.deskZoneOneButton.Click += this.OnButtonClick;
			this.luxZoneOneLabel = this.FindViewById<TypefaceTextView> (Resource.Id.luxZone1Label);
			this.luxZoneOneLabel.Text = "-";
			// Tapping a zone's lux label opens the manual entry dialog for that zone.
			this.luxZoneOneLabel.Click += this.OnButtonClick;

			this.deskZoneTwoButton = this.FindViewById<TypefaceButton> (Resource.Id.btnZone2);
			this.deskZoneTwoButton.Text = $"{Localization.Current.DeskZone}2";
			this.deskZoneTwoButton.Click += this.OnButtonClick;
			this.luxZoneTwoLabel = this.FindViewById<TypefaceTextView> (Resource.Id.luxZone2Label);
			this.luxZoneTwoLabel.Text = "-";
			this.luxZoneTwoLabel.Click += this.OnButtonClick;

			this.deskZoneThreeButton = this.FindViewById<TypefaceButton> (Resource.Id.btnZone3);
			this.deskZoneThreeButton.Text = $"{Localization.Current.DeskZone}3";
			this.deskZoneThreeButton.Click += this.OnButtonClick;
			this.luxZoneThreeLabel = this.FindViewById<TypefaceTextView> (Resource.Id.luxZone3Label);
			this.luxZoneThreeLabel.Text = "-";
			this.luxZoneThreeLabel.Click += this.OnButtonClick;

			this.resetButton = this.FindViewById<CommandButton> (Resource.Id.btnReset);
			this.resetButton.Text = Localization.Current.FactoryReset;
			this.resetButton.Click += this.OnButtonClick;

			this.sendButton = this.FindViewById<CommandButton> (Resource.Id.btnSend);
			// Send starts out not clickable; OnResume sets it from the connection state.
			this.sendButton.Clickable = false;
			this.sendButton.Text = Localization.Current.Send;
			this.sendButton.Click += this.OnButtonClick;
		}

		protected override async void OnResume ()
		{
			base.OnResume ();

			// The handler is subscribed before measuring starts, so readings raised once measuring
			// begins reach the label.
			this.ViewModel.AmbientLightChange += this.OnLightValueChanged;
			// Send's clickability is refreshed only here, so it reflects the connection state at
			// the time of resume.
			this.sendButton.Clickable = this.viewModel.IsConnected;
			await this.ViewModel.StartMeasuringAmbientLight ();
			// Settings load only after the measuring call finishes, because this async method
			// awaits that call first.
			this.LoadComfortSettings ();
		}

		protected override async void OnPause ()
		{
			base.OnPause ();
			// The zone values are copied into currentSettings before saving; without this step the
			// save would write the old values.
			this.UpdateSettings ();
			this.settingsManager.SavePreference (this.currentSettings);

			// unsubscribe event and stop measuring (if currently measuring values)
			this.ViewModel.AmbientLightChange -= this.OnLightValueChanged;
			// A failure to stop measuring is ignored, so the pause continues.
			try
			{
				await this.ViewModel.StopMeasuringAmbientLight ();
			}
			catch (Exception) { }
		}

		public void LoadComfortSettings ()
		{
			// This runs on the UI thread because ApplySettings writes labels through the zone
			// properties.
			this.RunOnUiThread (() => 
			{
				this.IsSettingsSavingAllowed = false;
				this.currentSettings = this.settingsManager.LoadComfortPreference (product.ProductId.Type);
				this.ApplySettings ();
			});
		}

		private void ApplySettings ()
		{
			var settings = this.currentSettings as ComfortSettings;

			this.LuxValueZone1 = settings.LuxZone1;
			this.LuxValueZone2 = settings.LuxZone2;
			this.LuxValueZone3 = settings.LuxZone3;
		}

		private void OnLightValueChanged (object sender, AmbientLightMeasurementEventArgs e)
		{
			this.currentLuxLabel.Text = $"{e.Level}lx";
			this.currentLuxValue = e.Level;
		}

		private void UpdateSettings()
		{
			// If currentSettings is missing or of another type, nothing is copied, but OnPause
			// still saves currentSettings.
			if (!(this.currentSettings is ComfortSettings settings))
			{
				return;
			}

			settings.LuxZone1 = this.LuxValueZone1;
			settings.LuxZone2 = this.LuxValueZone2;
			settings.LuxZone3 = this.LuxValueZone3;
		}

		private async void OnButtonClick(object sender, EventArgs args)
		{
			if (!(sender is View btn))
			{
				return;
			}
			switch (btn.Id)
			{
			case Resource.Id.btnCancel:
			case Resource.Id.btnFinished:
				this.Finish ();
				break;
			case Resource.Id.btnZone1:
				// The cast keeps the low 16 bits, so readings up to 65535 carry over unchanged; a
				// reading of 0 shows as "-".
				this.LuxValueZone1 = (ushort)this.currentLuxValue;
				break;
			case Resource.Id.btnZone2:
				this.LuxValueZone2 = (ushort)this.currentLuxValue;
				break;
			case Resource.Id.btnZone3:
				this.LuxValueZone3 = (ushort)this.currentLuxValue;
				break;
			case Resource.Id.luxZone1Label:
				// The tap is ignored while a dialog is open; HandleDialogClose clears the flag.
				if (this.isShowingDialog)
				{
					return;
				}
				this.ShowSetLuxDialog (1, this.LuxValueZone1);
				break;
			case Resource.Id.luxZone2Label:
				if (this.isShowingDialog)
				{
					return;
				}
				this.ShowSetLuxDialog (2, this.LuxValueZone2);
				break;
			case Resource.Id.luxZone3Label:
				if (this.isShowingDialog)
				{
					return;
				}
				this.ShowSetLuxDialog (3, this.LuxValueZone3);
				break;
			case Resource.Id.btnReset:
				// Reset only clears the local values to 0. Nothing reaches the product until Send.
				this.LuxValueZone1 = 0;
				this.LuxValueZone2 = 0;
				this.LuxValueZone3 = 0;
				break;
			case Resource.Id.btnSend:
				if (this.viewModel.IsConnected)
				{
					// The values go out in zone order 1, 2, 3, read from the backing fields.
					await this.viewModel.SendLuxLevelAtDesk (new ushort[] { this.luxValueZone1, this.luxValueZone2, this.luxValueZone3 });
				}
				break;
			}
		}

		private void ShowSetLuxDialog (int zone, ushort luxLevel)
		{
			// The zone is recorded before the dialog shows, so HandleDialogClose knows where the
			// result goes. The current value prefills the entry.
			this.isShowingDialog = true;
			this.dialogZone = zone;
			SetLuxAtDeskDialogFragment.NewInstance (luxLevel).Show (this.SupportFragmentManager, SetLuxAtDeskDialogFragment.FragmentTag);
		}

		/// <summary>
		/// The dialog's OnPause calls this. On Cancel, the dialog's LuxValue is still the value it
		/// opened with, so writing it back leaves the zone unchanged. On OK, it holds the entered
		/// value, or 0 if the entry was empty.
		/// </summary>
		public void HandleDialogClose (IBaseView view)
		{
			if (view is SetLuxAtDeskDialogFragment dialog)
			{
				if (this.dialogZone == 1)
				{
					this.LuxValueZone1 = dialog.LuxValue;
				}
				else if (this.dialogZone == 2)
				{
					this.LuxValueZone2 = dialog.LuxValue;
				}
				if (this.dialogZone == 3)
				{
					this.LuxValueZone3 = dialog.LuxValue;
				}
			}
			// The flag is cleared for any view, so the labels can open dialogs again.
			this.isShowingDialog = false;
		}
	}
}

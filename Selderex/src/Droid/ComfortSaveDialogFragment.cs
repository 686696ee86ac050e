/*
 * Dialog that names the current settings and then either saves them or sends them by email. The
 * constructor keeps the settings and product number. OnCreateView inflates the layout, and
 * InitializeViews fills the texts, keeping both action buttons disabled and half transparent while
 * the name field is empty. Both handlers copy the typed name into the settings before using them,
 * then dismiss the dialog. A gateway disconnect also dismisses it.
 */
using Android.App;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using System;
using Selderex.Data;
using Talralor.UniversalRemoteControlLibrary.Product;
using Android.Content;
using CommonServiceLocator;

namespace Selderex.Droid
{
	public class ComfortSaveDialogFragment : BaseDialogFragment, IComfortSaveView
	{
		public static readonly string FragmentTag = typeof(ComfortSaveDialogFragment).Name;

		EditText ConfigName;
		SettingsBase currentSettings;
		int productNr;

		protected override string Label => Localization.Current.SaveConfiguration;

		public ComfortSaveDialogFragment(SettingsBase settings, int productTypeNr)
		{
			currentSettings = settings;
			productNr = productTypeNr;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View rootView = inflater.Inflate(Resource.Layout.campfort_save_dialog_Layout, container, false);
			InitializeViews(rootView);
			return rootView;
		}

		private void InitializeViews(View view)
		{
			ConfigName = view.FindViewById<EditText>(Resource.Id.et_configNname);
			ConfigName.Hint = Localization.Current.EnterName;

			view.FindViewById<TextView>(Resource.Id.tv_preview).Text = Localization.Current.Data;

			var saveButton = view.FindViewById(Resource.Id.button_save);
			saveButton.Click += OnSaveClicked;
			saveButton.Enabled = false;
			saveButton.Alpha = 0.5f;

			var emailButton = view.FindViewById(Resource.Id.button_email);
			emailButton.Click += OnClick;
			emailButton.Enabled = false;
			emailButton.Alpha = 0.5f;

			var name = view.FindViewById<EditText>(Resource.Id.et_configNname);

			// Runs on every edit, so clearing the field disables both buttons again.
			name.TextChanged += (sender, e) =>
			{
				if (name.Text.Length > 0)
				{
					saveButton.Enabled = emailButton.Enabled = true;
					saveButton.Alpha = emailButton.Alpha = 1;
				}

				else
				{
					saveButton.Enabled = emailButton.Enabled = false;
					saveButton.Alpha = emailButton.Alpha = 0.5f;
				}
			};

			// Preview of the settings as localized text, the same text the email handler sends.
			view.FindViewById<TextView>(Resource.Id.tv_comfort_setting).Text = SettingsLocalization.ToLocalizedString(currentSettings);
		}

		void OnClick(object sender, EventArgs eventArgs)
		{
			currentSettings.Name = ConfigName.Text;
			// The attached image is named from the product type number, for example 12.png for
			// product 12.
			FlowManager.SendEmail(Activity, currentSettings, SettingsLocalization.ToLocalizedString(currentSettings), $"{productNr}.png");
			Dismiss();
		}

		void OnSaveClicked(object sender, EventArgs e)
		{
			var settingsManager = ServiceLocator.Current.GetInstance<ProductSettingsManager>();
			currentSettings.Name = ConfigName.Text;
			// Marking the settings as not built in makes ConfigurationViewHolder show a remove
			// button for this entry.
			currentSettings.IsBuiltin = false;
			settingsManager.SaveSettings(currentSettings);
			Dismiss();
		}

		#region IView implementation

		public Context ViewContext => Activity;

		public void OnGatewayDisconnected()
		{
			FinishView();
		}

		public void FinishView()
		{
			Dismiss();
		} 
		#endregion

	}

}

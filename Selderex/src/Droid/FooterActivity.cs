/*
 * Base activity for screens with a footer that shows the connected gateway's name and a battery
 * icon. InitializeViews finds the views and hides the battery. OnResume refreshes the footer from
 * the view model and subscribes to battery updates, and OnPause unsubscribes. IsConnected and
 * GatewayName change notifications keep the footer in step with the connection.
 */
using System.ComponentModel;
using Android.Content;
using Android.Views;
using Android.Widget;
using Selderex.Data;

namespace Selderex.Droid
{
	public abstract class FooterActivity : BaseActivity
	{
		protected TextView Connection;
		protected TextView BatteryText;
		protected ImageView BatteryImage;

		protected override void InitializeViews()
		{
			base.InitializeViews();

			Connection = FindViewById<TextView>(Resource.Id.gateway_connection);
			Connection.Text = Localization.Current.FooterNotConnected;
			BatteryText = FindViewById<TextView>(Resource.Id.gateway_battery);
			BatteryText.Text = Localization.Current.BatteryLevel;
			BatteryImage = FindViewById<ImageView>(Resource.Id.gateway_battery_image);

			// Battery views start hidden; UpdateFooterView shows them only while connected.
			BatteryText.Visibility = ViewStates.Gone;
			BatteryImage.Visibility = ViewStates.Gone;
		}

		protected override void OnCreate(Android.OS.Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		protected override void OnPause()
		{
			// This pairs with the subscription in OnResume, so each resume adds one handler and a
			// paused screen gets no icon updates.
			ViewModel.BatteryLevelUpdate -= OnBatteryLevelChanged;
			base.OnPause();
		}

		protected override void OnResume()
		{
			base.OnResume();
			
			UpdateFooterView();

			ViewModel.BatteryLevelUpdate += OnBatteryLevelChanged;
		}

		public void OnBatteryLevelChanged(object sender, byte batteryLevel)
		{
			// The icon change is posted through RunOnUiThread, so the event may be raised on any
			// thread.
			RunOnUiThread(() => BatteryImage.SetImageResource(BatteryIconMapper.GetIcon(batteryLevel)));
		}
		
		protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(sender, e);
			if (e.PropertyName.Equals("IsConnected"))
			{
				UpdateFooterView();
			}
			else if(e.PropertyName.Equals("GatewayName"))
			{
				// A name change updates only the text; visibility and icon follow IsConnected.
				Connection.Text = ViewModel.IsConnected ? ViewModel.GatewayName : Localization.Current.FooterNotConnected;
			}
		}

		void UpdateFooterView()
		{
			// Connection is null until InitializeViews has run, so calls before that do nothing.
			if (Connection != null)
			{
				Connection.Text = ViewModel.IsConnected ? ViewModel.GatewayName : Localization.Current.FooterNotConnected;
				var display = ViewModel.IsConnected ? ViewStates.Visible : ViewStates.Gone;
				BatteryText.Visibility = display;
				BatteryImage.Visibility = display;
				BatteryImage.SetImageResource(BatteryIconMapper.GetIcon(ViewModel.BatteryLevel));
			}
		}

		public void FinishView()
		{
			Finish();
		}
		public void OnGatewayDisconnected()
		{
			BatteryText.Visibility = ViewStates.Gone;
			BatteryImage.Visibility = ViewStates.Gone;
		}

		public Context ViewContext => this;
	}
}

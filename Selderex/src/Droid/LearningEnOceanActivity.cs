/*
 * A portrait popup that runs EnOcean learning for a daylight zone and for zones 3 and 4. When
 * connected, OnCreate sends Command.RfLearn, and Finish sends the same command again before
 * closing. Cancel, Finished and any failed send all close the screen through Finish. A zone press
 * sends that zone's command and locks the three zone buttons for lockTimeout. The timer callback
 * then calls SetButtonEnabled on the UI thread, which sets the buttons from the connection state.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Talralor.UniversalRemoteControlLibrary.Product;
using Selderex.Data;
using System.Threading;

namespace Selderex.Droid
{
	[Activity (ScreenOrientation = ScreenOrientation.Portrait)]
	public class LearningEnOceanActivity : PopupActivity
	{
		/// <summary>
		/// 11 * 1000 = 11000 ms, so the zone buttons stay locked for 11 seconds after a press.
		/// </summary>
		private const int lockTimeout = 11 * 1000;

		private CommandButton zoneDaylight;
		private CommandButton zoneThree;
		private CommandButton zoneFour;
		private Button finished;
		/// <summary>
		/// This is non-null only while a lock runs, and StartLockTimeout checks it to skip starting
		/// a second lock.
		/// </summary>
		private Timer lockTimer;

		protected override async void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);

			this.SetContentView (Resource.Layout.learning_endcean);
			this.FindViewById<Button> (Resource.Id.btnCancel).Click += this.OnButtonClick;

			this.FindViewById<TypefaceTextView>(Resource.Id.titleLabel).Text = Localization.Current.LearningEnOcean;
			this.FindViewById<TypefaceTextView>(Resource.Id.infoLabel).Text = Localization.Current.LearningEnOceanInfo;
			this.FindViewById<TypefaceTextView>(Resource.Id.daylightZoneLabel).Text = Localization.Current.LearningEnOceanDailyZones;
			this.FindViewById<TypefaceTextView>(Resource.Id.secondaryZoneLabel).Text = Localization.Current.LearningEnOceanSecondaryZone;
			this.FindViewById<TypefaceTextView>(Resource.Id.secondaryZoneInfoLabel).Text = Localization.Current.LearningEnOceanSecondaryZoneInfo;

			this.zoneDaylight = this.FindViewById<CommandButton> (Resource.Id.btnZoneDaylight);
			this.zoneDaylight.Text = Localization.Current.LearningEnOceanZone;
			this.zoneDaylight.Click += this.OnButtonClick;

			this.zoneThree = this.FindViewById<CommandButton> (Resource.Id.btnZone3);
			this.zoneThree.Text = Localization.Current.LearningEnOceanZone3;
			this.zoneThree.Click += this.OnButtonClick;

			this.zoneFour = this.FindViewById<CommandButton> (Resource.Id.btnZone4);
			this.zoneFour.Text = Localization.Current.LearningEnOceanZone4;
			this.zoneFour.Click += this.OnButtonClick;

			this.finished = this.FindViewById<Button> (Resource.Id.btnFinished);
			this.finished.Text = Localization.Current.Finished;
			this.finished.Click += OnButtonClick;

			// When not connected, the buttons are disabled before any command is sent.
			this.SetButtonEnabled ();
			if (this.ViewModel.IsConnected)
			{
				try
				{
					// If this send throws, the catch closes the screen through Finish.
					await this.ViewModel.SendCommand (Command.RfLearn, CancellationToken.None);
				}
				catch (Exception e)
				{
					this.Finish ();
				}
			}
		}

		/// <summary>
		/// One handler serves all five buttons and dispatches by view id. An exception from any
		/// send closes the screen.
		/// </summary>
		private async void OnButtonClick(object sender, EventArgs args)
		{
			if (!(sender is View btn))
			{
				return;
			}
			try
			{
				switch (btn.Id)
				{
				case Resource.Id.btnCancel:
				case Resource.Id.btnFinished:
					this.Finish ();
					break;
				case Resource.Id.btnZoneDaylight:
					// The lock starts before the send, so the 11 seconds count from the press, not
					// from when the command completes.
					this.StartLockTimeout ();
					await this.ViewModel.EnOceanSendZoneDayGroupsCommand ();
					break;
				case Resource.Id.btnZone3:
					this.StartLockTimeout ();
					await this.ViewModel.EnOceanSendZoneCommand (3);
					break;
				case Resource.Id.btnZone4:
					this.StartLockTimeout ();
					await this.ViewModel.EnOceanSendZoneCommand (4);
					break;
				}
			}
			catch (Exception e)
			{
				this.Finish ();
			}
		}

		/// <summary>
		/// Sets the Finished button and the three zone buttons from the connection state. btnCancel
		/// is not touched here.
		/// </summary>
		public void SetButtonEnabled()
		{
			bool isConnected = this.ViewModel.IsConnected;
			this.finished.Clickable = isConnected;
			this.finished.Enabled = isConnected;
			this.zoneDaylight.Clickable = isConnected;
			this.zoneDaylight.Enabled = isConnected;
			this.zoneThree.Clickable = isConnected;
			this.zoneThree.Enabled = isConnected;
			this.zoneFour.Clickable = isConnected;
			this.zoneFour.Enabled = isConnected;
		}

		/// <summary>
		/// Only one lock at a time; the timer is cleared when it fires and in Finish, so each later
		/// press locks the buttons again.
		/// </summary>
		private void StartLockTimeout ()
		{
			if (this.lockTimer != null)
			{
				return;
			}
			// The Finished button stays usable during the lock; only the zone buttons are
			// disabled.
			this.zoneDaylight.Clickable = false;
			this.zoneDaylight.Enabled = false;
			this.zoneThree.Clickable = false;
			this.zoneThree.Enabled = false;
			this.zoneFour.Clickable = false;
			this.zoneFour.Enabled = false;
			// Fires once; the callback runs on a thread-pool thread and hands the views to the UI
			// thread.
			lockTimer = new Timer (new TimerCallback (
				o =>
				{
					this.RunOnUiThread (() =>
					{
						// The timer is disposed and cleared on the UI thread, as in Finish, so a
						// later press can start a new lock.
						this.lockTimer?.Dispose ();
						this.lockTimer = null;
						// The buttons are re-enabled from the current connection state, so a
						// disconnect during the lock keeps them disabled.
						this.SetButtonEnabled ();
					});
				}), null, LearningEnOceanActivity.lockTimeout, Timeout.Infinite);
		}

		public override async void Finish ()
		{
			this.lockTimer?.Dispose ();
			this.lockTimer = null;
			if (this.ViewModel.IsConnected)
			{
				// RfLearn is sent again on the way out, matching the send in OnCreate. base.Finish
				// runs only after this await completes.
				await this.ViewModel.SendCommand (Command.RfLearn, CancellationToken.None);
			}
			base.Finish ();
		}
	}
}

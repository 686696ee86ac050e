/*
 * A popup screen that runs a zone-assignment session on the connected product, in either build
 * mode or change mode. CreateIntent stores the mode flag as an extra, and OnCreate reads it back
 * before it sets up the views, because the texts and the visible buttons depend on it. When
 * connected, OnCreate also sends the start command for that mode. Every button feeds one click
 * handler that switches on the view id. The handler turns each press into a Product.Command, with
 * a zone number where needed, and sends it through ViewModel.SendCommand. Closing or finishing
 * sends the finish command first, but only when connected, and then ends the activity.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using Android.Views;
using Talralor.UniversalRemoteControlLibrary;
using Product = Talralor.UniversalRemoteControlLibrary.Product;
using System.Threading;
using System;

namespace Selderex.Droid
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class BuildChangeZonesActivity : PopupActivity
    {
        /// <summary>
        /// Extra key shared by CreateIntent and OnCreate. Bundle.GetBoolean returns false for a
        /// missing key, so an intent built without it opens in change mode.
        /// </summary>
        const string BuildChangeZoneKey = "BuildChangeZoneKey";

        /// <summary>
        /// True for build mode, false for change mode. It is set once in OnCreate and read by both
        /// view initializers.
        /// </summary>
        bool IsBuildZones;

        Button Finished;
        Button NextLuminaire;
        Button Info;

        CommandButton ZoneOne;
        CommandButton ZoneTwo;
        CommandButton ZoneThree;
        CommandButton ZoneThree_2;
        CommandButton ZoneFour;
        CommandButton DaliHlk;
        CommandButton DaliCutOf;
        CheckBox MultizoneCheckBox;
        TextView BuildZonesDescription;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.BuildZones);

            // Must be read before InitializeViews, because the heading, the instruction text and
            // the Next luminaire visibility are all chosen from it.
            IsBuildZones = Intent.Extras.GetBoolean(BuildChangeZoneKey);
            InitializeViews();

            // The start command goes out only while connected. When not connected,
            // SetButtonEnabled has already made the buttons non-clickable.
            if(ViewModel.IsConnected)
                SendCommand(IsBuildZones ? Product.Command.AssignZonesStart : Product.Command.ChangeZonesStart);
        }

        void InitializeViews()
        {
            InitializeTextViews();

            FindViewById<Button>(Resource.Id.ConfigureClose).Click += OnButtonClick;
            Info = FindViewById<Button>(Resource.Id.InstallationIntrctnBtn);
            Info.Click += OnButtonClick;
            NextLuminaire = FindViewById<Button>(Resource.Id.ButtonNextLuminaire);
            NextLuminaire.Text = Data.Localization.Current.NextLuminaire;
            NextLuminaire.Click += OnButtonClick;
            // Stepping to the next luminaire is offered only in change mode.
            NextLuminaire.Visibility = IsBuildZones ? ViewStates.Gone : ViewStates.Visible;
            Finished = FindViewById<Button>(Resource.Id.buttonFinished);
            Finished.Text = Data.Localization.Current.Finished;
            Finished.Click += OnButtonClick;

            ZoneOne = FindViewById<CommandButton>(Resource.Id.BuildZoneOne);
            ZoneTwo = FindViewById<CommandButton>(Resource.Id.BuildZoneTwo);
            ZoneThree = FindViewById<CommandButton>(Resource.Id.BuildZoneThree);
            ZoneThree_2 = FindViewById<CommandButton>(Resource.Id.BuildZoneThree_2);
            ZoneFour = FindViewById<CommandButton>(Resource.Id.BuildZoneFour);
            DaliHlk = FindViewById<CommandButton>(Resource.Id.ButtonWipeUnit);
            DaliCutOf = FindViewById<CommandButton>(Resource.Id.ButtonResetAddress);
            MultizoneCheckBox = FindViewById<CheckBox>(Resource.Id.Multizone);
            // Starts unchecked on every opening, so zone buttons one to three send a plain
            // AssignZone until the user ticks it.
            MultizoneCheckBox.Checked = false;
            MultizoneCheckBox.Text = Data.Localization.Current.DaylightGroupMultizone;

            ZoneOne.Text = Data.Localization.Current.Zone1;
            ZoneTwo.Text = Data.Localization.Current.Zone2;
            ZoneThree.Text = Data.Localization.Current.Zone3;
            ZoneThree_2.Text = Data.Localization.Current.Zone3;
            ZoneFour.Text = Data.Localization.Current.Zone4;
            DaliHlk.Text = Data.Localization.Current.DaliHlk;
            DaliCutOf.Text = Data.Localization.Current.DaliCutOf;

            ZoneOne.Click += OnButtonClick;
            ZoneTwo.Click += OnButtonClick;
            ZoneThree.Click += OnButtonClick;
            ZoneThree_2.Click += OnButtonClick;
            ZoneFour.Click += OnButtonClick;
            DaliHlk.Click += OnButtonClick;
            DaliCutOf.Click += OnButtonClick;

            // Without DALI comfort support, the multizone option and the secondary-zone and relay
            // blocks and titles are hidden. The texts for SecZoneText and DaliRelaisZonesText are
            // only set when support exists, so those views are never shown empty.
            if (!ViewModel.IsDaliComfortSupported)
            {
                MultizoneCheckBox.Visibility = ViewStates.Gone;
                FindViewById(Resource.Id.block8).Visibility = ViewStates.Gone;
                FindViewById(Resource.Id.block7).Visibility = ViewStates.Gone;
                FindViewById<TextView>(Resource.Id.SecZoneText).Visibility = ViewStates.Gone;
                FindViewById(Resource.Id.block5).Visibility = ViewStates.Gone;
                FindViewById<TextView>(Resource.Id.daliRelaisTitle).Visibility = ViewStates.Gone;
                FindViewById(Resource.Id.block10).Visibility = ViewStates.Gone;
            }

            // Runs last because it touches every button field assigned above, and those fields are
            // still null before the FindViewById calls.
            SetButtonEnabled();
        }

        void InitializeTextViews()
        {
            FindViewById<TextView>(Resource.Id.BuildZonesText).Text = IsBuildZones ? Data.Localization.Current.InstallationBuildZones : Data.Localization.Current.InstallationChangeZones;
            BuildZonesDescription = FindViewById<TextView>(Resource.Id.BuildZonesDescription);
            BuildZonesDescription.Text = IsBuildZones ? Data.Localization.Current.BuildZonesInstruction : Data.Localization.Current.ChangeZonesInstruction;
            FindViewById<TextView>(Resource.Id.DaylightGroupText).Text = Data.Localization.Current.DaylightGroup;
            FindViewById<TextView>(Resource.Id.DaylightZonesText).Text = Data.Localization.Current.Zone1NearWindow;
            FindViewById<TextView>(Resource.Id.daliRelaisTitle).Text = Data.Localization.Current.DaliRelaisTitle;
            FindViewById<TextView>(Resource.Id.textView2).Text = Data.Localization.Current.DaliRelaisDetail;

            // Mirrors the support check in InitializeViews. These views are hidden otherwise, so
            // they need no text.
            if (ViewModel.IsDaliComfortSupported)
            {
                FindViewById<TextView>(Resource.Id.SecZoneText).Text = Data.Localization.Current.SecondaryZone;
                FindViewById<TextView>(Resource.Id.DaliRelaisZonesText).Text = Data.Localization.Current.Zone3ConfigureAsSecondaryZone;
            }
        }

        /// <summary>
        /// Shared by every button. A view id that matches no case is ignored.
        /// </summary>
        void OnButtonClick(object sender, EventArgs args)
        {
            var view = sender as View;
            var id = view.Id;

            switch (id)
            {
                case Resource.Id.InstallationIntrctnBtn:
                    // The info button toggles the instruction text between shown and gone.
                    if (BuildZonesDescription.Visibility == ViewStates.Gone)
                        BuildZonesDescription.Visibility = ViewStates.Visible;
                    else
                        BuildZonesDescription.Visibility = ViewStates.Gone;

                    break;

                case Resource.Id.ButtonNextLuminaire:
                    SendNextCommand();
                    break;

                // Finished and Close behave alike: they send the finish command, which
                // SendFinishCommand skips when disconnected, and close the screen either way.
                case Resource.Id.buttonFinished:
                case Resource.Id.ConfigureClose:
                    SendFinishCommand();
                    Finish();
                    break;                    

                // Zones one to three in the first group follow the multizone checkbox. For
                // example, with the box ticked, zone two sends AssignZoneWithMultizone with zone
                // 2. The second zone-three button and zone four always send plain AssignZone.
                case Resource.Id.BuildZoneOne:
                    SendZoneCommandOrMultizone(1);
                    break;

                case Resource.Id.BuildZoneTwo:
                    SendZoneCommandOrMultizone(2);
                    break;

                case Resource.Id.BuildZoneThree:
                    SendZoneCommandOrMultizone(3);
                    break;

                case Resource.Id.BuildZoneThree_2:
                    SendZoneCommand(3);
                    break;

                case Resource.Id.BuildZoneFour:
                    SendZoneCommand(4);
                    break;

                case Resource.Id.ButtonWipeUnit:
                    SendCommand(Product.Command.AssignHlk);
                    break;

                case Resource.Id.ButtonResetAddress:
                    SendCommand(Product.Command.AssignCutOf);
                    break;
            }
        }

        /// <summary>
        /// Reflects the connection state at the moment of the call. Finished and Next luminaire are
        /// also greyed out through Enabled, while the zone and DALI buttons only lose Clickable.
        /// </summary>
        public void SetButtonEnabled()
        {
            var connected = ViewModel.IsConnected;

            Finished.Clickable = connected;
            Finished.Enabled = connected;
            NextLuminaire.Clickable = connected;
            NextLuminaire.Enabled = connected;
            ZoneOne.Clickable = connected;
            ZoneTwo.Clickable = connected;
            ZoneThree.Clickable = connected;
            ZoneThree_2.Clickable = connected;
            ZoneFour.Clickable = connected;
            DaliHlk.Clickable = connected;
            DaliCutOf.Clickable = connected;
        }

        /// <summary>
        /// Unlike the next and zone commands, the finish command is guarded by the connection
        /// check.
        /// </summary>
        public void SendFinishCommand()
        {
            if (ViewModel.IsConnected)
                SendCommand(Product.Command.AssignZonesFinish);
        }

        public void SendNextCommand()
        {
            SendCommand(Product.Command.AssignNext);
        }

        public void SendZoneCommand(int zone)
        {
            SendCommand(Product.Command.AssignZone,  zone); 
        }

        public void SendZoneCommandOrMultizone(int zone)
        {
            if (MultizoneCheckBox.Checked)
            {
                SendCommand(Product.Command.AssignZoneWithMultizone, zone);
            }
            else
            {
                SendCommand(Product.Command.AssignZone, zone);
            }
        }

        /// <summary>
        /// The method is async void, so click handlers return before the send completes. Zone
        /// defaults to 0 for commands that carry no zone.
        /// </summary>
        public async void SendCommand(Product.Command cmd, int zone = 0)
        {
            await ViewModel.SendCommand(cmd, CancellationToken.None, zone);
        }

        public void FinishView()
        {
            Finish();
        }

        public Context ViewContext => this;

        /// <summary>
        /// The only place the mode flag is written. Callers pass true for build mode and false for
        /// change mode.
        /// </summary>
        public static Intent CreateIntent(Context context, bool isBuildZones)
        {
            return new Intent(context, typeof(BuildChangeZonesActivity))
                .PutExtra(BuildChangeZoneKey, isBuildZones);
        }
    }
}

/*
 * Runs the light-tuning screen, which sends standby, night-level and calibration commands through
 * the shared view model and shows live lux readings while the screen is in the foreground. Below
 * it, a pager holds one fragment per daylight zone, each with its own lux plus and minus buttons.
 * Press-and-hold buttons share one pattern: on touch down the handler picks a single command and a
 * hold command, then starts a 1000 ms HandlerTimer whose two callbacks send them. Touch up or
 * cancel stops the timer. The activity sends with zone 0, while each fragment sends with its own
 * 1-based zone ordinal.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Selderex.Data;
using Talralor.UniversalRemoteControlLibrary.Ble;
using Talralor.UniversalRemoteControlLibrary.Product;
using System;
using Android.Support.V4.View;
using CommonServiceLocator;
using System.Threading.Tasks;
using System.Threading;

namespace Selderex.Droid
{
    /// <summary>
    /// The screen is locked to portrait; ViewModel and the base InitializeViews come from
    /// PopupActivity.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class DaylightActivity : PopupActivity
    {
        private TextView CalibrationLabel;
        private TextView illuminationFineAdjustmentLabel;

        /// <summary>
        /// Assigned in InitializeButtons, so it is null until InitializeViews has run.
        /// </summary>
        private CommandButton Calibration;
        private TextView CurrentLux;
        /// <summary>
        /// One timer serves both standby buttons, so the command fields below hold whichever button
        /// was pressed last.
        /// </summary>
        private HandlerTimer CommandTimer;
        /// <summary>
        /// The hold command is set on touch down and read by the timer's Work callback.
        /// </summary>
        private Command CmdSentRepeatedly;
        /// <summary>
        /// The single command is set on touch down and read by the timer's SecondWork callback.
        /// </summary>
        private Command CmdSent;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.DaylightLayout);
            this.InitializeViews();

            // This must follow InitializeViews, because Calibration is only assigned there. The
            // value reflects the connection state at creation time only.
            Calibration.Clickable = ViewModel.IsConnected;

            // Both callbacks read CmdSent or CmdSentRepeatedly when they fire, so those fields
            // must be set before Start is called.
            CommandTimer = new HandlerTimer()
            {
                IntervalMillisec = 1000,
                Work = SendCommandRepeatedlyAsync,
                SecondWork = SendCommandAsync
            };
        }


        protected override async void OnResume()
        {
            base.OnResume();
            // The handler is subscribed before measurement starts, so readings raised once
            // measuring begins reach the lux label.
            ViewModel.AmbientLightChange += OnLightValueChanged;
            if (ViewModel.IsCommandSupported(Command.CalibrateLux))
            {
                // Calibration is shown only when the product supports CalibrateLux. Invisible
                // keeps the buttons' layout space, so the rows do not shift.
                Calibration.Visibility = CalibrationLabel.Visibility = ViewStates.Visible;
            }
            else
            {
                Calibration.Visibility = CalibrationLabel.Visibility = ViewStates.Invisible;
            }

            // ConfigureAwait(true) resumes on the UI thread after the await.
            await ViewModel.StartMeasuringAmbientLight().ConfigureAwait(true);
        }

        protected override async void OnPause()
        {
            base.OnPause();
            // The unsubscribe runs only after the stop completes, so readings that arrive while
            // stopping still update CurrentLux.
            await ViewModel.StopMeasuringAmbientLight().ConfigureAwait(true);
            ViewModel.AmbientLightChange -= OnLightValueChanged;
        }

        protected override void OnStop()
        {
            base.OnStop();
        }

        /// <summary>
        /// Order matters here. AlterAmbientDependentViews assigns CurrentLux, InitializeButtons
        /// assigns Calibration, and the pager's PageSelected handler writes to
        /// illuminationFineAdjustmentLabel, which is assigned a few lines earlier.
        /// </summary>
        protected override void InitializeViews()
        {
            base.InitializeViews();
            FindViewById<TextView>(Resource.Id.LightTuningTitle).Text = Localization.Current.LightTuning;
            FindViewById<TextView>(Resource.Id.StandbyIlluminanceLabel).Text = Localization.Current.StandbyIlluminance;
            // Only this product type gets the corridor instructions, appended after a blank line.
            if (ViewModel.SelectedProduct.Type == ProductType.SG360PresenceDALIMasterComfort24m)
            {
                FindViewById<TextView>(Resource.Id.LightTuningInstructions).Text =
                    Localization.Current.LightTuningInstructions + "\n\n" + Localization.Current.CorridorInstructions;
            }
            else
            {
                FindViewById<TextView>(Resource.Id.LightTuningInstructions).Text = Localization.Current.LightTuningInstructions;
            }

            illuminationFineAdjustmentLabel = FindViewById<TextView>(Resource.Id.IlluminationFineAdjustmentLabel);
            // Starts at zone 1 to match the pager's first page; PageSelected rewrites it as pages
            // change.
            illuminationFineAdjustmentLabel.Text = $"{Localization.Current.IlluminanceFineAdjustment} {Localization.Current.Zone} 1";
            
            CalibrationLabel = FindViewById<TextView>(Resource.Id.CalibrationInstruction);
            CalibrationLabel.Text = Localization.Current.CalibrationInstruction;

            AlterAmbientDependentViews();
            InitializeButtons();
            InitializePager();
        }

        private void InitializeButtons()
        {
            FindViewById<Button>(Resource.Id.BackButtonToolbar).Click += (s, e) =>
            {
                Finish();
            };

            Calibration = FindViewById<CommandButton>(Resource.Id.CalibrationButton);
            this.Calibration.Text = Localization.Current.Calibration;
            // Every click-driven button shares OnButtonClick, which dispatches on the view id.
            this.Calibration.Click += this.OnButtonClick;

            var startButton = FindViewById<CommandButton>(Resource.Id.LightSettingStartButton);
            var nightButton = FindViewById<CommandButton>(Resource.Id.NightLevelSetButton);
            var stopButton = FindViewById<CommandButton>(Resource.Id.SetStopButton);
            var standByAdjustmentPlusButton = FindViewById<CommandButton>(Resource.Id.StandbyAdjustmentPlusButton);
            var standByAdjustmentMinusButton = FindViewById<CommandButton>(Resource.Id.StandbyAdjustmentMinusButton);

            startButton.Text = Localization.Current.StartSetting;
            nightButton.Text = Localization.Current.NightLevel;
            stopButton.Text = Localization.Current.StopSetting;
            standByAdjustmentPlusButton.Text = Localization.Current.Standby + " +";
            standByAdjustmentMinusButton.Text = Localization.Current.Standby + " -";

            startButton.Click += this.OnButtonClick;
            nightButton.Click += this.OnButtonClick;
            stopButton.Click += this.OnButtonClick;
            // OnButtonClick has no case for the standby plus and minus ids, so their clicks fall
            // to default. Their commands come from ButtonTouched.
            standByAdjustmentPlusButton.Click += this.OnButtonClick;
            standByAdjustmentMinusButton.Click += this.OnButtonClick;

            // The touch handler drives press-and-hold: it starts the timer on down and stops it on
            // up or cancel.
            standByAdjustmentPlusButton.ButtonTouched += OnStandByPlusMinusTouch;
            standByAdjustmentMinusButton.ButtonTouched += OnStandByPlusMinusTouch;


            // The chained assignment gives each listed property the current connection state.
            startButton.Clickable =
                nightButton.Clickable =
                stopButton.Clickable =
                standByAdjustmentPlusButton.Clickable =
                standByAdjustmentMinusButton.Clickable =
                startButton.Enabled =
                stopButton.Enabled =
                standByAdjustmentPlusButton.Enabled =
                standByAdjustmentMinusButton.Enabled = ViewModel.IsConnected;
            // The night-level button is shown only for the same product type that gets the
            // corridor instructions.
            nightButton.Visibility = ViewModel.SelectedProduct.Type == ProductType.SG360PresenceDALIMasterComfort24m ? ViewStates.Visible : ViewStates.Invisible;
        }

        private void InitializePager()
        {
            var viewPager = FindViewById<ViewPager>(Resource.Id.LightTuningPager);
            // The zone count comes from the saved comfort preference. Zones2 gives 2 pages, and
            // any other value gives 3.
            var settings = ServiceLocator.Current.GetInstance<ProductSettingsManager>().LoadComfortPreference(ViewModel.SelectedProduct.Type);
            viewPager.Adapter = new DaylightZoneAdapter(this.SupportFragmentManager, (settings.DaylightZones == Talralor.UniversalRemoteControlLibrary.Product.Zones.Zones2 ? 2 : 3));

            var dotsIndicator = FindViewById<DotsIndicator>(Resource.Id.LightTuningDotsIndicator);
            // The dot count is taken from the adapter so it always matches the number of pages.
            dotsIndicator.DotsNumber = viewPager.Adapter.Count;
            viewPager.PageSelected += (s, e) =>
            {
                dotsIndicator.SelectedDot = e.Position;
                // Position is 0-based, so position 1 shows "Zone 2".
                illuminationFineAdjustmentLabel.Text = $"{Localization.Current.IlluminanceFineAdjustment} {Localization.Current.Zone} {e.Position + 1}";
            };
        }

        private void AlterAmbientDependentViews()
        {
            // Gone removes the lux row entirely when the product cannot measure ambient light.
            ViewStates viewState = ViewModel.IsAmbientLightMeasurementSupported() ? ViewStates.Visible : ViewStates.Gone;
            var currentIlluminationLabel = FindViewById<TextView>(Resource.Id.CurrentIluminationLabel);
            currentIlluminationLabel.Text = Localization.Current.Illuminance;
            currentIlluminationLabel.Visibility = viewState;
            FindViewById(Resource.Id.CurrentIlluminanceHorizontalLine).Visibility = viewState;
            CurrentLux = FindViewById<TextView>(Resource.Id.SensorLux);
            CurrentLux.Visibility = viewState;
            // "-" stays until the first AmbientLightChange reading arrives.
            CurrentLux.Text = "-";

        }

        private async void SendCommandAsync()
        {
            // Zone 0 is used for activity-level commands; zone fragments pass their own ordinal
            // instead.
            await this.ViewModel.SendCommand(this.CmdSent, CancellationToken.None, 0).ConfigureAwait(true);
        }

        private async void SendCommandRepeatedlyAsync()
        {
            await this.ViewModel.SendCommand(this.CmdSentRepeatedly, CancellationToken.None, 0).ConfigureAwait(true);
        }

        private void OnStandByPlusMinusTouch(object sender, View.TouchEventArgs e)
        {
            switch (e.Event.Action)
            {
                case MotionEventActions.Down:

                    (sender as TouchButton).Pressed = true;
                    // The touch sender sits two levels below the CommandButton, so its
                    // grandparent's id identifies the button. Any id other than the plus button
                    // selects the minus commands.
                    this.CmdSent = ((((((sender as View).Parent as View).Parent) as View).Id == Resource.Id.StandbyAdjustmentPlusButton) ? Command.StandbyPlus : Command.StandbyMinus);
                    this.CmdSentRepeatedly = ((((((sender as View).Parent as View).Parent) as View).Id == Resource.Id.StandbyAdjustmentPlusButton) ? Command.StandbyPlusHold : Command.StandbyMinusHold);

                    // Both commands are set before the timer starts, so its callbacks send this
                    // press's commands.
                    this.StartSendingCommand();
                    break;
                // Cancel is treated like Up, so an interrupted gesture also stops the timer and
                // clears the pressed state.
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    (sender as TouchButton).Pressed = false;
                    this.StopSendingCommand();
                    break;
            }
        }

        private void StartSendingCommand()
        {
            CommandTimer.Start();
        }

        private void StopSendingCommand()
        {
            CommandTimer.Stop();
        }

        async void OnButtonClick(object sender, EventArgs args)
        {
            // The sender's id selects the command. Ids without a case, such as the standby plus
            // and minus buttons, send nothing.
            var senderButtonId = (sender as View).Id;
            switch (senderButtonId)
            {
                case Resource.Id.LightSettingStartButton:
                    await this.ViewModel.SendCommand(Command.StandbyStart, CancellationToken.None, 0).ConfigureAwait(true);
                    break;
                case Resource.Id.SetStopButton:
                    await this.ViewModel.SendCommand(Command.StandbyStop, CancellationToken.None, 0).ConfigureAwait(true);
                    break;
                case Resource.Id.NightLevelSetButton:
                    await this.ViewModel.SendCommand(Command.NightLevel, CancellationToken.None, 0).ConfigureAwait(true);
                    break;
                case Resource.Id.CalibrationButton:
                    await this.ViewModel.SendCommand(Command.CalibrateLux, CancellationToken.None, 0).ConfigureAwait(true);
                    break;
                default:
                    break;
            }
        }

        public void OnLightValueChanged(object sender, AmbientLightMeasurementEventArgs e)
        {
            // For example, a Level of 350 is shown as "350lx".
            this.CurrentLux.Text = String.Format("{0}lx", e.Level);
        }
    }

    /// <summary>
    /// Supplies one DaylightZoneFragment per zone. The page count is fixed at construction, and
    /// GetItem maps a 0-based position to a 1-based zone ordinal, so position 0 becomes zone 1.
    /// </summary>
    public class DaylightZoneAdapter : Android.Support.V4.App.FragmentStatePagerAdapter
    {
        private int PagesCount;

        public override int Count => this.PagesCount;

        public DaylightZoneAdapter(Android.Support.V4.App.FragmentManager fm, int count) : base(fm)
        {
            this.PagesCount = count;
        }

        public override Android.Support.V4.App.Fragment GetItem(int position)
        {
            return DaylightZoneFragment.NewInstance(position + 1);
        }
    }

    /// <summary>
    /// Shows one zone's lux plus and minus buttons. It uses the same touch-down and timer pattern
    /// as the activity but sends every command with its zone ordinal.
    /// </summary>
    public class DaylightZoneFragment : Android.Support.V4.App.Fragment
    {
        const string KeyZoneOrdinal = "KeyZoneOrdinal"; 

        CommandButton Plus;
        CommandButton Minus;
        int ZoneOrdinal;
        MainViewModel viewModel;
        Command CmdSentRepeatedly;
        Command CmdSent;
        HandlerTimer CommandTimer;

        /// <summary>
        /// The ordinal is stored in Arguments so it is still available when the fragment manager
        /// recreates the fragment; OnCreateView reads it back.
        /// </summary>
        public static DaylightZoneFragment NewInstance(int zoneOrdinal)
        {
            var bundle = new Bundle();
            bundle.PutInt(KeyZoneOrdinal, zoneOrdinal);

            return new DaylightZoneFragment() { Arguments = bundle };
        }

        private bool IsPlus;
        /// <summary>
        /// The zone is captured when a press starts, and both timer callbacks read it.
        /// </summary>
        private int ZoneToSend;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Resolves the same MainViewModel instance the service locator hands out elsewhere.
            viewModel = ServiceLocator.Current.GetInstance<MainViewModel>();
            var view = inflater.Inflate(Resource.Layout.DaylightZoneFragment, container, false);

            ZoneOrdinal = this.Arguments.GetInt(KeyZoneOrdinal);
            InitializeViews(view);
            // The enabled state is set once from the connection state at view creation.
            this.SetButtonsEnabled(viewModel.IsConnected);

            CommandTimer = new HandlerTimer()
            {
                IntervalMillisec = 1000,
                Work = SendCommandRepeatedlyAsync,
                SecondWork = SendCommandAsync
            };
            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
        }


        private void InitializeViews(View view)
        {
            Plus = view.FindViewById<CommandButton>(Resource.Id.DaylightAdjustmentPlusButton);
            Minus = view.FindViewById<CommandButton>(Resource.Id.DaylightAdjustmentMinusButton);
            Plus.Text = $"{Localization.Current.Lux} +";
            Minus.Text = $"{Localization.Current.Lux} -";

            Plus.ButtonTouched += OnLuxPlusMinusTouch;
            Minus.ButtonTouched += OnLuxPlusMinusTouch;
        }

        private async void OnLuxPlusMinusTouch(object sender, View.TouchEventArgs e)
        {
            switch (e.Event.Action)
            {
                case MotionEventActions.Down:
                    // As in the activity, the sender's grandparent id identifies the button;
                    // anything but the plus id selects LuxMinus and LuxMinusHold.
                    this.CmdSent = ((((((sender as View).Parent) as View).Parent) as View).Id == Resource.Id.DaylightAdjustmentPlusButton
                        ? Command.LuxPlus : Command.LuxMinus);
                    this.CmdSentRepeatedly = ((((((sender as View).Parent) as View).Parent) as View).Id == Resource.Id.DaylightAdjustmentPlusButton
                        ? Command.LuxPlusHold : Command.LuxMinusHold);
                    await this.StartSendingCommand(ZoneOrdinal).ConfigureAwait(true);
                    break;
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    await this.StopSendingCommand().ConfigureAwait(true);
                    break;
            }
        }

        /// <summary>
        /// Contains no awaits, so it runs synchronously. It stores the zone before starting the
        /// timer so the first send already uses it.
        /// </summary>
        public async Task StartSendingCommand(int zone)
        {
            this.ZoneToSend = zone;
            CommandTimer.Start();
        }

        public async Task StopSendingCommand()
        {
            CommandTimer.Stop();
        }

        private async void SendCommandAsync()
        {
            await this.viewModel.SendCommand(this.CmdSent, CancellationToken.None, this.ZoneToSend).ConfigureAwait(true);
        }

        private async void SendCommandRepeatedlyAsync()
        {
            await this.viewModel.SendCommand(this.CmdSentRepeatedly, CancellationToken.None, this.ZoneToSend).ConfigureAwait(true);
        }
        
        /// <summary>
        /// The tuple assignment gives all four properties the same value in one statement.
        /// </summary>
        public void SetButtonsEnabled(bool isConnected)
        {
            (Plus.Clickable, Plus.Enabled, Minus.Clickable, Minus.Enabled) = (isConnected, isConnected, isConnected, isConnected);
        }

        public void FinishView()
        {
        }

        /// <summary>
        /// Returns the hosting activity.
        /// </summary>
        public Android.Content.Context ViewContext => this.Activity;
    }
}

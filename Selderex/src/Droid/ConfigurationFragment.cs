/*
 * Shows and edits the configuration of the gateway manager's current product. It uses either a
 * DALI panel (comfort or basic) or a non-DALI panel, whose sliders are filled from the gateway's
 * supported configuration. OnResume and PageInFocus run OnProductChanged, which picks the panel,
 * sets value lists and visibilities, then loads a stored preference that ApplySettings writes into
 * the controls. UpdateSettings reads the controls back into currentSettings for OnPause,
 * PageOutOfFocus, Save and Send, and its comfort branch also pushes values into the gateway
 * configuration. Handlers keep dependent visibilities in step and forward commands to the view
 * model and the shared interactor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Animation;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using Talralor.BleLibrary;
using Selderex.Data;
using Talralor.UniversalRemoteControlLibrary.Product;
using Selderex.Models.Gateways;
using CommonServiceLocator;
using System.Threading.Tasks;
using Android.Views.InputMethods;
using Selderex.Droid.Helpers;
using Selderex;

namespace Selderex.Droid
{
    /// <summary>
    /// Besides currentSettings and the two selected enums, the fragment reads product, supported
    /// configuration and connection state from the gateway manager and view model when it needs
    /// them, rather than caching them.
    /// </summary>
    public class ConfigurationFragment : BaseFragment
    {
        /// <summary>
        /// The three services are resolved once in the constructor, so the locators must be set up
        /// before this fragment is created.
        /// </summary>
        readonly MainViewModel viewModel;
        readonly GatewayManager gwManager;
        readonly ProductSettingsManager settingsManager;

        /// <summary>
        /// A snapshot of the gateway's product, taken in the constructor and refreshed at the start
        /// of OnProductChanged. Some methods read gwManager.Product instead. The two can therefore
        /// differ between a product switch on the gateway and the next OnProductChanged.
        /// </summary>
        Talralor.UniversalRemoteControlLibrary.Product.IProduct product;

        View NotDaliContainer;
        HorizontalSeekBarSensitivity NotDaliSense;
        HorizontalSeekBarLightLevel NotDaliLux1;
        HorizontalSeekBarTime NotDaliTime1;
        HorizontalSeekBarTime NotDaliStandBy;
        Button TechnologyOrModeButton;
        /// <summary>
        /// selectedMode and selectedTechnology are assigned in this class only by
        /// ApplyStandardSettings from a loaded preset, and UpdateStandardSettings writes them back
        /// out. Until a preset sets them they hold the enums' default values.
        /// </summary>
        Mode selectedMode;
        Technology selectedTechnology;
        SelderexSpinner NotDaliModeOrPetSpinner;
        SelderexSpinner DetectionLedSpinner;

        /// <summary>
        /// Lowered for the duration of OnProductChanged and of the preference apply step, then
        /// raised again afterwards. This class writes the flag but never reads it.
        /// </summary>
        public bool IsSettingsSavingAllowed = true;

        /// <summary>
        /// Maps each supported mode to its two spinner labels; for example, Pet gives the
        /// PetCommandOn and PetCommandOff texts. The texts are read from Localization.Current when
        /// the fragment is constructed.
        /// </summary>
        public Dictionary<SupportedMode, string[]> NotDaliModeValues = new Dictionary<SupportedMode, string[]>
        {
            { SupportedMode.Auto, new string[] { Localization.Current.Auto, Localization.Current.SemiAuto } },
            { SupportedMode.Pet, new string[] { Localization.Current.PetCommandOn, Localization.Current.PetCommandOff } }
        };

        /// <summary>
        /// A flat list of (mode, flag, label) triples, where the bool picks one label of a pair.
        /// For example, (Auto, false) is the SemiAuto text and (Pet, true) is the PetCommandOn
        /// text.
        /// </summary>
        public List<Tuple<SupportedMode, bool, string>> NotDaliModeStates = new List<Tuple<SupportedMode, bool, string>>
        {
            Tuple.Create(SupportedMode.Auto, true, Localization.Current.Auto),
            Tuple.Create(SupportedMode.Auto, false, Localization.Current.SemiAuto),
            Tuple.Create(SupportedMode.Pet, true, Localization.Current.PetCommandOn),
            Tuple.Create(SupportedMode.Pet, false, Localization.Current.PetCommandOff)
        };

        // standad dali comfort vies
        ScrollView DaliComfortContainer;
        /// <summary>
        /// The secondary zones title and its divider are shown on comfort devices and changed by
        /// AlterComfortBasicControls for basic ones.
        /// </summary>
        TextView ComfortSecondaryZonesText;
        View ComfortSecondaryZonesDivider;
        HorizontalSeekBarSensitivity DaliComfortSense;
        HorizontalSeekBarSensitivity DaliComfortSenseA;
        HorizontalSeekBarSensitivity DaliComfortSenseB;
        HorizontalSeekBarSensitivity DaliComfortSenseC;
        HorizontalSeekBarPercent DaliComfortNightPresence;
        HorizontalSeekBarPercent DaliComfortNightAbsence;
        HorizontalSeekBarLightLevel DaliComfortLux;
        HorizontalSeekBarLightLevel DaliComfortLuxMax;
        HorizontalSeekBarTime DaliComfortLight;
        HorizontalSeekBarTime DaliComfortHvac;
        HorizontalSeekBarTime DaliComfortCutOff;
        HorizontalSeekBarTime DaliComfortStandby;
        HorizontalSeekBarPercent DaliComfortStandbyPercent;
        CommandButton SaveButton;
        CommandButton LoadButton;
        SelderexSpinner SectorsSpinner;
        SelderexSpinner FunctionSpinner;
        SelderexSpinner RelaySpinner;
        SelderexSpinner ZoneThreeSpinner;
        SelderexSpinner ZoneFourSpinner;
        SelderexSpinner DlcZoneSpinner;
        SelderexSpinner DlcModeSpinner;
        SelderexSpinner DlcMinIlluminationSpinner;
        SelderexSpinner DlcOnSpinner;
        Button ComfortLuxAtDesk;
        Button ComfortDaylightControl;
        Button R11InfoButton;
        /// <summary>
        /// The R11 checkbox gates the night sliders, the night-absence timer checkbox, lux-at-desk,
        /// standby percent and the daylight-control spinner. It does so through OnCheckboxChanged,
        /// the function spinner handler and the standby slider's progress handler.
        /// </summary>
        TypefaceCheckBox DaliComfortR11FeaturesCheckBox;
        TypefaceCheckBox DaliComfortNightAbsenceStandbyTimerCheckBox;
        TypefaceTextView R11FeaturesInformation;

        /// <summary>
        /// Lazily filled backing arrays for the two zone mode properties below; they stay null
        /// until first read.
        /// </summary>
        object[] zoneModeEnumValues;
        string[] zoneModeStringValues;

        bool IsPreviousSettingsLoadedFromEmail;

        /// <summary>
        /// Both zone mode arrays are reversed the same way, so index i of the strings always
        /// matches index i of the enum values. They are cached after first use.
        /// </summary>
        public object[] ZoneModeEnumValues
        {
            get
            {
                if (zoneModeEnumValues == null)
                {
                    // Cast to object boxes each value, because the spinners' EnumValues takes
                    // object[]. With an enum declared as A, B, C, the array reads C, B, A.
                    zoneModeEnumValues = Enum.GetValues(typeof(ZoneMode)).Cast<object>().Reverse().ToArray();
                }

                return zoneModeEnumValues;
            }
        }

        /// <summary>
        /// The text is localised when first read, so a later language change does not update it.
        /// </summary>
        public string[] ZoneModeStringValues
        {
            get
            {
                if (zoneModeStringValues == null)
                {
                    // Each value is localised before the reversal, so the label list lines up with
                    // the reversed enum list. The zone spinners and the daylight mode spinner
                    // share these same array instances.
                    zoneModeStringValues = Enum.GetValues(typeof(ZoneMode)).Cast<ZoneMode>().Select(zoneEnum => LocalizationHelper.GetLocalizedEnumValue(Localization.Current, zoneEnum)).Reverse().ToArray();
                }

                return zoneModeStringValues;
            }
        }

        /// <summary>
        /// This is built fresh on every read. Its keys are the localised labels, so two labels with
        /// the same text would throw.
        /// </summary>
        public Dictionary<string, SensType> SectorsValues
        {
            get
            {
                // Three entries in display order. AlterComfortBasicControls reads this property
                // twice, once for the labels and once for the enum values, and each read builds a
                // new dictionary.
                Dictionary<string, SensType> dict = new Dictionary<string, SensType>
                {
                    { Localization.Current.NoChange, SensType.NoChange },
                    { Localization.Current.Single, SensType.Single },
                    { Localization.Current.Sectors, SensType.Sectors }
                };

                if (!viewModel.IsDaliComfortSupported)
                {
                    // On a device without comfort support, the spinner is left with NoChange and
                    // Single. The check uses the view model's flag, not the product field.
                    dict.Remove(Localization.Current.Sectors);
                }
                return dict;
            }
        }

        Button BroadcastLuxMinus;
        Button BroadcastLuxPlus;

        /// <summary>
        /// A Handler built without a looper binds to the constructing thread's looper; SendCommand
        /// posts its work onto it.
        /// </summary>
        Android.OS.Handler DelayHandler;

        View channel1divider;
        TextView channel1text;
        View channel2divider;
        TextView channel2text;
        View extPushButtonDivider;
        TextView extPushButtonText;
        HorizontalSeekBarLightLevel NotDaliLux2;
        HorizontalSeekBarTime NotDaliTime2;
        SelderexSpinner ecoSettingSpinner;
        SelderexSpinner extFunctionSpinner;

        /// <summary>
        /// Null until the first preference load runs. After that it holds a ComfortSettings or a
        /// StandardSettings, depending on the product type, and the Load dialog can also replace
        /// it.
        /// </summary>
        Talralor.UniversalRemoteControlLibrary.Product.SettingsBase currentSettings;

        CommandButton SendButton;

        /// <summary>
        /// Runs before any view exists, so it only gathers services and the product; view lookups
        /// wait for OnCreateView.
        /// </summary>
        public ConfigurationFragment()
        {
            viewModel = ViewModelLocator.Instance.ViewModel;
            gwManager = ServiceLocator.Current.GetInstance<GatewayManager>();
            settingsManager = ServiceLocator.Current.GetInstance<ProductSettingsManager>();
            product = gwManager.Product;
            DelayHandler = new Android.OS.Handler();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment manager adds the returned view to the
            // container itself.
            View view = inflater.Inflate(Resource.Layout.FragementCofiguration, container, false);
            // All view fields are looked up and wired here, so they are set before OnResume
            // reaches OnProductChanged.
            InitializeViews(view);
            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
        }

        public override void OnResume()
        {
            base.OnResume();
            // Rebuilding on each resume lets the panel follow a product that changed while the
            // fragment was in the background.
            OnProductChanged();
        }

        public override void OnPause()
        {
            // Reads the controls back into currentSettings before it is persisted. This needs
            // currentSettings to be non-null, so the first load posted from OnResume must already
            // have run.
            UpdateSettings();
            settingsManager.SavePreference(currentSettings);
            base.OnPause();
        }

        public override void PageInFocus()
        {
            // The same rebuild as OnResume, for a page that becomes visible without a resume.
            OnProductChanged();
        }

        public override void PageOutOfFocus()
        {
            // Same read-and-persist as OnPause, for when the page loses focus without the fragment
            // being paused.
            UpdateSettings();
            settingsManager.SavePreference(currentSettings);
        }

        void InitializeViews(View view)
        {
            // Each step finds and wires its own views and sets their static texts.
            // Product-dependent visibility is decided later by OnProductChanged.
            InitializeNotDaliContainer(view);
            InitializeDaliViews(view);
            InitializeOtherViews(view);
            InitializeDaliComfortViews(view);
        }

        void InitializeDaliComfortViews(View view)
        {
            // This scroll view is the DALI container that OnProductChanged shows for both basic
            // and comfort devices.
            DaliComfortContainer = view.FindViewById<ScrollView>(Resource.Id.ScrollViewDaliComfort);

            TextView generalText = view.FindViewById<TextView>(Resource.Id.general_text);
            generalText.Text = Localization.Current.General;

            TextView daylightControlGroupText = view.FindViewById<TextView>(Resource.Id.daylightControlGroupText);
            daylightControlGroupText.Text = Localization.Current.DaylightGroup;

            ComfortSecondaryZonesText = view.FindViewById<TextView>(Resource.Id.secondaryZonesText);
            ComfortSecondaryZonesText.Text = Localization.Current.SecondaryZones;

            TextView timerText = view.FindViewById<TextView>(Resource.Id.timerText);
            timerText.Text = Localization.Current.Timer;

            // The info button toggles the R11 information text through OnButtonClick; the text
            // starts with whatever visibility the layout gives it.
            R11InfoButton = view.FindViewById<Button>(Resource.Id.configr11FeaturesActivationInfoButton);
            R11InfoButton.Click += OnButtonClick;
            R11FeaturesInformation = view.FindViewById<TypefaceTextView>(Resource.Id.configr11FeaturesActivationInfoText);
            R11FeaturesInformation.Text = Localization.Current.R11FeaturesInformationText;

            ComfortSecondaryZonesDivider = view.FindViewById(Resource.Id.secondaryZonesDivider);

            // Each spinner receives a label array and, where it is needed, a parallel EnumValues
            // array in the same order; for example, index 1 is RoomControl and Mode.Room. The save
            // path decodes by label text through the StringTo converters, not through EnumValues.
            string[] functionList = { Localization.Current.NoChange, Localization.Current.RoomControl, Localization.Current.CoridorControl };
            FunctionSpinner = view.FindViewById<SelderexSpinner>(Resource.Id.configFunctionSpinner);
            FunctionSpinner.Adapter = new SpinnerAdapter(Activity, functionList);
            FunctionSpinner.EnumValues = new object[] { Mode.NoChange, Mode.Room, Mode.Corridor };
            FunctionSpinner.Text = Localization.Current.Function;
            FunctionSpinner.DefaultText = Localization.Current.Function;

            string[] relayList = { Localization.Current.NoChange, Localization.Current.RelayCutOff, Localization.Current.RelayHVAC, Localization.Current.RelayLight };
            RelaySpinner = view.FindViewById<SelderexSpinner>(Resource.Id.configRelaySpinner);
            RelaySpinner.Adapter = new SpinnerAdapter(Activity, relayList);
            RelaySpinner.EnumValues = new object[] { Relay.NoChange, Relay.CutOff, Relay.HVAC, Relay.Light };
            RelaySpinner.Text = Localization.Current.SelectRelay;
            RelaySpinner.DefaultText = Localization.Current.Relay;

            string[] sensList = { Localization.Current.NoChange, Localization.Current.Single, Localization.Current.Sectors };
            SectorsSpinner = view.FindViewById<SelderexSpinner>(Resource.Id.dalicomfort_sensors_spinner);
            SectorsSpinner.Adapter = new SpinnerAdapter(Activity, sensList);
            SectorsSpinner.EnumValues = new object[] { SensType.NoChange, SensType.Single, SensType.Sectors };
            SectorsSpinner.Text = Localization.Current.SensSliderTitle;
            SectorsSpinner.DefaultText = Localization.Current.SensSliderTitle;

            string[] dlcOnList = { Localization.Current.DaylightControlPickerActive, Localization.Current.DaylightControlPickerNotActive };
            DlcOnSpinner = view.FindViewById<SelderexSpinner>(Resource.Id.config_dlc_on_spinner);
            DlcOnSpinner.Adapter = new SpinnerAdapter(Activity, dlcOnList);
            // The daylight-control spinner has two entries and no NoChange label.
            // StringToDaylightControl gives null instead whenever the R11 checkbox is clear.
            DlcOnSpinner.EnumValues = new object[] { DaylightControl.Active, DaylightControl.NoActive };
            // The relay and daylight-control spinners are subscribed, but OnSpinnerItemSelected
            // has no case for their ids, so their selections reach its default branch.
            FunctionSpinner.OnItemSelected += OnSpinnerItemSelected;
            RelaySpinner.OnItemSelected += OnSpinnerItemSelected;
            SectorsSpinner.OnItemSelected += OnSpinnerItemSelected;
            DlcOnSpinner.OnItemSelected += OnSpinnerItemSelected;

            // The two zone labels are plain literals, not localised text. StringToZones,
            // StringToZone3ModeCommand, the zone spinner handler and ApplyComfortSettings compare
            // against the same literals, so they must change together.
            string[] dlcZoneList = { Localization.Current.NoChange, "1+2", "1+2+3" };
            DlcZoneSpinner = view.FindViewById<SelderexSpinner>(Resource.Id.config_dlc_zone_spinner);
            DlcZoneSpinner.Adapter = new SpinnerAdapter(Activity, dlcZoneList);
            DlcZoneSpinner.DefaultText = Localization.Current.DLCZones;

            DlcModeSpinner = view.FindViewById<SelderexSpinner>(Resource.Id.config_dlc_group_spinner);
            // The daylight mode handler casts the selected EnumValue to ZoneMode, which depends on
            // this EnumValues assignment.
            DlcModeSpinner.Adapter = new SpinnerAdapter(Activity, ZoneModeStringValues);
            DlcModeSpinner.EnumValues = ZoneModeEnumValues;
            DlcModeSpinner.Text = Localization.Current.SelectMode;
            DlcModeSpinner.DefaultText = Localization.Current.Mode;

            // The minimum illumination spinner has no EnumValues; StringToIlluminationMode decodes
            // its text into a nullable bool.
            string[] dlcIllumList = { Localization.Current.NoChange, Localization.Current.On, Localization.Current.Off };
            DlcMinIlluminationSpinner = view.FindViewById<SelderexSpinner>(Resource.Id.config_dlc_minillum_spinner);
            DlcMinIlluminationSpinner.Adapter = new SpinnerAdapter(Activity, dlcIllumList);
            DlcMinIlluminationSpinner.Text = Localization.Current.MinIllumination;
            DlcMinIlluminationSpinner.DefaultText = Localization.Current.MinIllumination;

            DlcZoneSpinner.OnItemSelected += OnSpinnerItemSelected;
            DlcModeSpinner.OnItemSelected += OnSpinnerItemSelected;
            DlcMinIlluminationSpinner.OnItemSelected += OnSpinnerItemSelected;

            // Zone three and zone four use the same cached label and enum arrays as the daylight
            // mode spinner.
            ZoneThreeSpinner = view.FindViewById<SelderexSpinner>(Resource.Id.config_light_zone_three_spinner);
            ZoneThreeSpinner.Adapter = new SpinnerAdapter(Activity, ZoneModeStringValues);
            ZoneThreeSpinner.EnumValues = ZoneModeEnumValues;
            ZoneThreeSpinner.Text = Localization.Current.Zone3;
            ZoneThreeSpinner.DefaultText = Localization.Current.Zone3;

            ZoneFourSpinner = view.FindViewById<SelderexSpinner>(Resource.Id.config_light_zone_four_spinner);
            ZoneFourSpinner.Adapter = new SpinnerAdapter(Activity, ZoneModeStringValues);
            ZoneFourSpinner.EnumValues = ZoneModeEnumValues;
            ZoneFourSpinner.Text = Localization.Current.Zone4;
            ZoneFourSpinner.DefaultText = Localization.Current.Zone4;

            ZoneThreeSpinner.OnItemSelected += OnSpinnerItemSelected;
            ZoneFourSpinner.OnItemSelected += OnSpinnerItemSelected;

            // FindViewById casts to the requested widget type, so the layout must declare these
            // ids with matching widget types.
            DaliComfortSense = view.FindViewById<HorizontalSeekBarSensitivity>(Resource.Id.DaliComfortSeekBarSens);
            DaliComfortSenseA = view.FindViewById<HorizontalSeekBarSensitivity>(Resource.Id.DaliComfortSeekBarSensA);
            DaliComfortSenseB = view.FindViewById<HorizontalSeekBarSensitivity>(Resource.Id.DaliComfortSeekBarSensB);
            DaliComfortSenseC = view.FindViewById<HorizontalSeekBarSensitivity>(Resource.Id.DaliComfortSeekBarSensC);

            DaliComfortNightPresence = view.FindViewById<HorizontalSeekBarPercent>(Resource.Id.DaliComfortSeekBarNightPresence);
            DaliComfortNightAbsence = view.FindViewById<HorizontalSeekBarPercent>(Resource.Id.DaliComfortSeekBarNightAbsence);

            DaliComfortLux = view.FindViewById<HorizontalSeekBarLightLevel>(Resource.Id.DaliComfortSeekBarLux);
            DaliComfortLuxMax = view.FindViewById<HorizontalSeekBarLightLevel>(Resource.Id.DaliComfortSeekBarLuxMax);
            DaliComfortLight = view.FindViewById<HorizontalSeekBarTime>(Resource.Id.DaliComfortSeekBarLight);
            DaliComfortHvac = view.FindViewById<HorizontalSeekBarTime>(Resource.Id.DaliComfortSeekBarHVAC);
            DaliComfortCutOff = view.FindViewById<HorizontalSeekBarTime>(Resource.Id.DaliComfortSeekBarCutOff);
            DaliComfortStandby = view.FindViewById<HorizontalSeekBarTime>(Resource.Id.DaliComfortSeekBarStandby);
            DaliComfortStandbyPercent = view.FindViewById<HorizontalSeekBarPercent>(Resource.Id.DaliComfortSeekBarStandbyPercent);

            DaliComfortSense.Name = Localization.Current.SensSliderTitle;
            DaliComfortSenseA.Name = Localization.Current.SensSliderATitle;
            DaliComfortSenseB.Name = Localization.Current.SensSliderBTitle;
            DaliComfortSenseC.Name = Localization.Current.SensSliderCTitle;

            DaliComfortNightPresence.Name = Localization.Current.NightPresenceTitle;
            DaliComfortNightAbsence.Name = Localization.Current.NightAbsenceTitle;

            DaliComfortLux.Name = Localization.Current.LuxSliderTitle;
            DaliComfortLuxMax.Name = Localization.Current.LuxMax;
            DaliComfortLight.Name = Localization.Current.Light;
            DaliComfortHvac.Name = Localization.Current.HVAC;
            DaliComfortCutOff.Name = Localization.Current.CutOff;
            DaliComfortStandby.Name = Localization.Current.Standby;
            DaliComfortStandbyPercent.Name = Localization.Current.StandbyPercent;

            // Each slider gets its own ConfigType tag, except the three percent sliders, which
            // share Percent.
            DaliComfortSense.ConfigType = ConfigType.Sensitivity;
            DaliComfortSenseA.ConfigType = ConfigType.SensitivityA;
            DaliComfortSenseB.ConfigType = ConfigType.SensitivityB;
            DaliComfortSenseC.ConfigType = ConfigType.SensitivityC;

            DaliComfortNightPresence.ConfigType = ConfigType.Percent;
            DaliComfortNightAbsence.ConfigType = ConfigType.Percent;

            DaliComfortLux.ConfigType = ConfigType.Lux;
            DaliComfortLuxMax.ConfigType = ConfigType.LuxMax;
            DaliComfortLight.ConfigType = ConfigType.Time;
            DaliComfortHvac.ConfigType = ConfigType.Hvac;
            DaliComfortCutOff.ConfigType = ConfigType.CutOff;
            DaliComfortStandby.ConfigType = ConfigType.Standby;
            DaliComfortStandbyPercent.ConfigType = ConfigType.Percent;

            // While standby is Off, the standby percent slider stays hidden regardless of R11.
            DaliComfortStandby.ProgressChanged += delegate {
                // The handler reads gwManager.Product on each change. When standby percent is
                // unsupported, it leaves that slider's visibility as it was.
                if (gwManager.Product.IsStandbyPercentSupported) {
                    DaliComfortStandbyPercent.Visibility =
                        DaliComfortStandby.CurrentValue == Time.TOff
                        ? ViewStates.Gone
                        : DaliComfortR11FeaturesCheckBox.Checked ? ViewStates.Visible : ViewStates.Gone;
                }
            };

            // The lux-at-desk button is shown or hidden together with the R11 checkbox, in
            // OnCheckboxChanged and ApplyComfortSettings.
            ComfortLuxAtDesk = view.FindViewById<Button>(Resource.Id.configComfortLuxAtDesk);
            ComfortLuxAtDesk.Text = Localization.Current.LuxAtDesk;
            ComfortLuxAtDesk.Click += OnButtonClick;

            ComfortDaylightControl = view.FindViewById<Button>(Resource.Id.configComfortLightControl);
            ComfortDaylightControl.Text = Localization.Current.LightTuning;
            ComfortDaylightControl.Click += OnButtonClick;

            // Both checkboxes report to OnCheckboxChanged. A change to Checked made from code
            // raises the same event as a tap.
            DaliComfortR11FeaturesCheckBox = view.FindViewById<TypefaceCheckBox>(Resource.Id.configr11FeaturesActivationCheckbox);
            DaliComfortNightAbsenceStandbyTimerCheckBox = view.FindViewById<TypefaceCheckBox>(Resource.Id.configNightAbsenceAndStandbyTimerCheckBox);
            DaliComfortR11FeaturesCheckBox.Text = Localization.Current.ActivateR11FeaturesTitle;
            DaliComfortNightAbsenceStandbyTimerCheckBox.Text = Localization.Current.StandbyTimerNightAbsenceTitle;
            DaliComfortR11FeaturesCheckBox.CheckedChange += OnCheckboxChanged;
            DaliComfortNightAbsenceStandbyTimerCheckBox.CheckedChange += OnCheckboxChanged;

            // Save and Load get no Clickable setting here; OnProductChanged makes both clickable.
            SaveButton = view.FindViewById<CommandButton>(Resource.Id.SaveButton);
            SaveButton.Text = Localization.Current.Save;
            SaveButton.Click += OnButtonClick;
            LoadButton = view.FindViewById<CommandButton>(Resource.Id.LoadButton);
            LoadButton.Text = Localization.Current.Load;
            LoadButton.Click += OnButtonClick;
        }

        void InitializeNotDaliContainer(View view)
        {
            NotDaliContainer = view.FindViewById<View>(Resource.Id.configNotDaliContainer);
            NotDaliSense = view.FindViewById<HorizontalSeekBarSensitivity>(Resource.Id.config_comp_sens);
            NotDaliLux1 = view.FindViewById<HorizontalSeekBarLightLevel>(Resource.Id.config_comp_lux_1);
            NotDaliTime1 = view.FindViewById<HorizontalSeekBarTime>(Resource.Id.config_comp_time_1);
            NotDaliStandBy = view.FindViewById<HorizontalSeekBarTime>(Resource.Id.config_comp_time_standby);

            channel1divider = view.FindViewById<View>(Resource.Id.config_comp_channel_1_divider);
            channel1text = view.FindViewById<TextView>(Resource.Id.configComfortChannel1);
            channel2divider = view.FindViewById<View>(Resource.Id.config_comp_channel_2_divider);
            channel2text = view.FindViewById<TextView>(Resource.Id.configComfortChannel2);
            extPushButtonDivider = view.FindViewById<View>(Resource.Id.configExtPushButtonDivider);
            extPushButtonText = view.FindViewById<TextView>(Resource.Id.configExtPushButtonText);
            NotDaliLux2 = view.FindViewById<HorizontalSeekBarLightLevel>(Resource.Id.config_comp_lux_2);
            NotDaliTime2 = view.FindViewById<HorizontalSeekBarTime>(Resource.Id.config_comp_time_2);

            NotDaliSense.Name = Localization.Current.SensSliderTitle;
            NotDaliLux1.Name = Localization.Current.LuxSliderTitle;
            NotDaliLux2.Name = Localization.Current.LuxSliderTitle;
            NotDaliTime1.Name = Localization.Current.TimeSliderTitle;
            NotDaliTime2.Name = Localization.Current.TimeSliderTitle;
            NotDaliStandBy.Name = Localization.Current.Standby;

            channel1text.Text = Localization.Current.Channel1;
            channel2text.Text = Localization.Current.Channel2;
            extPushButtonText.Text = Localization.Current.ExternalPushButtons;

            // The non-DALI sensitivity slider is tagged as sector A, matching ApplySeekBarsConfig,
            // which fills it from SensitivityA.
            NotDaliSense.ConfigType = ConfigType.SensitivityA;
            NotDaliLux1.ConfigType = ConfigType.Lux;
            NotDaliLux2.ConfigType = ConfigType.Lux;
            NotDaliTime1.ConfigType = ConfigType.Time;
            NotDaliTime2.ConfigType = ConfigType.Time;
            NotDaliStandBy.ConfigType = ConfigType.Standby;

            TechnologyOrModeButton = view.FindViewById<Button>(Resource.Id.configTechnologyOrModeButton);
            TechnologyOrModeButton.Click += OnButtonClick;
            // No adapter is set here. OnProductChanged gives this spinner On/Off or Auto/SemiAuto
            // labels, depending on pet or mode support. Its selections reach the default branch of
            // OnSpinnerItemSelected.
            NotDaliModeOrPetSpinner = view.FindViewById<SelderexSpinner>(Resource.Id.config_comp_mode_pet_spinner);
            NotDaliModeOrPetSpinner.DefaultText = Localization.Current.Mode;
            NotDaliModeOrPetSpinner.OnItemSelected += OnSpinnerItemSelected;

            string[] onoffList = { Localization.Current.On, Localization.Current.Off };
            // LED selections go to SetSwissGuardLedState through the spinner handler, so the
            // interactor's LED command follows each change.
            DetectionLedSpinner = view.FindViewById<SelderexSpinner>(Resource.Id.config_comp_led_spinner);
            DetectionLedSpinner.Adapter = new SpinnerAdapter(Activity, onoffList);
            DetectionLedSpinner.DefaultText = Localization.Current.DetectionLed;
            DetectionLedSpinner.OnItemSelected += OnSpinnerItemSelected;
            // The LED spinner starts at On before any preset is applied.
            DetectionLedSpinner.CurrentItem = Localization.Current.On;

            // The same local array variable is reused for the eco and external function labels.
            // These two spinners get no selection handler here, and ApplySeekBarsConfig hides
            // them.
            onoffList = new string[] { Localization.Current.ExtEcoSettingDisable, Localization.Current.ExtEcoSettingEnable };
            ecoSettingSpinner = view.FindViewById<SelderexSpinner>(Resource.Id.configExtEcoSetting);
            ecoSettingSpinner.Adapter = new SpinnerAdapter(Activity, onoffList);
            ecoSettingSpinner.DefaultText = Localization.Current.EcoSetting;

            onoffList = new string[] { Localization.Current.OnOnly, Localization.Current.OnOff };
            extFunctionSpinner = view.FindViewById<SelderexSpinner>(Resource.Id.configExtFunction);
            extFunctionSpinner.Adapter = new SpinnerAdapter(Activity, onoffList);
            extFunctionSpinner.DefaultText = Localization.Current.Function;
        }

        void InitializeDaliViews(View view)
        {
            // The lux buttons subscribe to Touch rather than Click, so press and release can start
            // and stop the broadcast separately.
            BroadcastLuxMinus = view.FindViewById<Button>(Resource.Id.butLuxMinus);
            BroadcastLuxPlus = view.FindViewById<Button>(Resource.Id.butLuxPlus);
            BroadcastLuxMinus.Text = Localization.Current.LuxButton + " -";
            BroadcastLuxPlus.Text = Localization.Current.LuxButton + " +";
            BroadcastLuxMinus.Touch += OnBroadcastLuxTouch;
            BroadcastLuxPlus.Touch += OnBroadcastLuxTouch;
        }

        void InitializeOtherViews(View view)
        {
            // Send is wired to OnButtonClick, which awaits Send with the sectors spinner text.
            SendButton = view.FindViewById<CommandButton>(Resource.Id.SendButton);
            SendButton.Click += OnButtonClick;
            SendButton.Text = Localization.Current.Send;
            // Send starts disabled and is enabled only once a product change finds a connection.
            SendButton.Clickable = false;
        }

        /// <summary>
        /// Touch down starts the lux broadcast and touch up stops it. Any other touch action is
        /// ignored.
        /// </summary>
        async void OnBroadcastLuxTouch(object sender, View.TouchEventArgs e)
        {
            // The sender is taken as a View; only the two lux buttons subscribe here. Pressing
            // plus sends (true, true), releasing it sends (false, true), and pressing minus sends
            // (true, false).
            int senderId = (sender as View).Id;
            switch (e.Event.Action)
            {
                case MotionEventActions.Down:
                    // Which button was pressed decides the direction; any sender other than the
                    // plus button counts as minus.
                    await SendBroadcastCommand(true, senderId == Resource.Id.butLuxPlus);
                    break;
                case MotionEventActions.Up:
                    await SendBroadcastCommand(false, senderId == Resource.Id.butLuxPlus);
                    break;
            }
        }

        async void OnButtonClick(object sender, EventArgs e)
        {
            // A sender that is not a View ends the handler with no effect.
            View senderView = sender as View;
            if (senderView == null)
            {
                return;
            }
            switch (senderView.Id)
            {
                case Resource.Id.SendButton:
                    // The sectors argument is not used by Send, which reads the controls itself.
                    await Send(SectorsSpinner.CurrentItem);
                    break;
                case Resource.Id.configTechnologyOrModeButton:
                    // The support flag is read from gwManager.Product, while the product type
                    // comes from the product field. A device that shows the button through
                    // ModeCorridor support alone passes false.
                    var isNewModeCommand = gwManager.Product.SupportedCommand().IsSupported(Command.TechNext);
                    FlowManager.OpenTechnologyActivity(Activity, isNewModeCommand, product.ProductId.Type);
                    break;
                case Resource.Id.configComfortLuxAtDesk:
                    // Lux-at-desk and daylight tuning open separate screens through FlowManager,
                    // passing only the Activity.
                    FlowManager.OpenLuxAtDesk(Activity);
                    break;
                case Resource.Id.configComfortLightControl:
                    FlowManager.OpenDaylightActivity(Activity);
                    break;
                case Resource.Id.butLuxMinus:
                    // These two ids send a single command each through SendCommand with zero
                    // delay. The lux buttons' Touch events use the broadcast path instead.
                    SendCommand(Command.LuxMinus);
                    break;
                case Resource.Id.butLuxPlus:
                    SendCommand(Command.LuxPlus);
                    break;
                case Resource.Id.SaveButton:
                    UpdateSettings();
                    // The controls are read into currentSettings before the save dialog gets it,
                    // so the preset holds what is on screen.
                    new ComfortSaveDialogFragment(currentSettings, gwManager.ProductInfo.TypNr).Show(ChildFragmentManager, ComfortSaveDialogFragment.FragmentTag);
                    break;
                case Resource.Id.LoadButton:
                    // A new dialog is created for each tap, so the ConfigurationSelected
                    // subscription does not pile up on one instance.
                    var settingsDialog = new ComfortLoadDialogFragment(product.ProductId.Type);
                    settingsDialog.ConfigurationSelected += (o, args) =>
                    {
                        // The loaded preset replaces currentSettings and is applied straight away.
                        // It must match the product type, or Apply throws.
                        currentSettings = args.Settings;
                        // IsSettingsSavingAllowed is not lowered around this apply, unlike the
                        // preference load paths; ApplyComfortSettings still ends by setting it
                        // true.
                        ApplySettings();
                    };
                    settingsDialog.Show(ChildFragmentManager, ComfortLoadDialogFragment.FragmentTag);
                    break;
                case Resource.Id.configr11FeaturesActivationInfoButton:
                    // Toggles the R11 information text open and closed.
                    R11FeaturesInformation.Visibility = R11FeaturesInformation.Visibility == ViewStates.Gone ? ViewStates.Visible : ViewStates.Gone;
                    break;
            }
        }

        void OnSpinnerItemSelected(object sender, SpinnerSelectedItemEventArgs args)
        {
            // The sender is taken as a View, and its id tells which spinner fired.
            int senderId = (sender as View).Id;
            switch (senderId)
            {
                case Resource.Id.config_comp_led_spinner:
                    // The selected label text, not an enum value, is passed on.
                    SetSwissGuardLedState(args.Item);
                    break;
                case Resource.Id.configFunctionSpinner:
                    // Corridor control locks the relay to HVAC. The night options also need R11
                    // features.
                    if (args.Item.Equals(Localization.Current.CoridorControl))
                    {
                        // The relay label is set before the spinner is locked. The else branch
                        // unlocks the relay but keeps whatever value was left, for example HVAC
                        // after leaving corridor mode.
                        RelaySpinner.CurrentItem = Localization.Current.RelayHVAC;
                        RelaySpinner.Clickable = false;
                        ViewStates visibility = DaliComfortR11FeaturesCheckBox.Checked ? ViewStates.Visible : ViewStates.Gone;
                        DaliComfortNightPresence.Visibility = visibility;
                        DaliComfortNightAbsence.Visibility = visibility;
                        DaliComfortNightAbsenceStandbyTimerCheckBox.Visibility = visibility;
                    }
                    else
                    {
                        RelaySpinner.Clickable = true;
                        DaliComfortNightPresence.Visibility = ViewStates.Gone;
                        DaliComfortNightAbsence.Visibility = ViewStates.Gone;
                        DaliComfortNightAbsenceStandbyTimerCheckBox.Visibility = ViewStates.Gone;
                    }
                    break;
                case Resource.Id.dalicomfort_sensors_spinner:
                    AlterSenseVisibilityOnSpinnerChange(args.Item);
                    break;
                case Resource.Id.config_dlc_group_spinner:
                    // The shared interactor receives the daylight group mode. Because of the
                    // reversed parallel arrays, label i maps to enum value i.
                    DaylightZoneMode = (ZoneMode)args.EnumValue;
                    break;
                case Resource.Id.config_dlc_zone_spinner:
                    // Choosing 1+2+3 hands zone three over to daylight control, so its own spinner
                    // is hidden.
                    if (product.IsDaliComfortSupported)
                    {
                        // On a device without comfort support, this case leaves zone three
                        // untouched; AlterComfortBasicControls hides it on basic devices.
                        ZoneThreeSpinner.Visibility = args.Item.Equals("1+2+3") ? ViewStates.Gone : ViewStates.Visible;
                    }
                    break;
                default: break;
            }
        }

        void OnCheckboxChanged(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            // Only the R11 checkbox has a case. The night-absence timer checkbox also subscribes
            // but reaches the default branch, so toggling it changes no visibility.
            int senderId = (sender as View).Id;
            switch (senderId)
            {
                case Resource.Id.configr11FeaturesActivationCheckbox:
                    if (DaliComfortR11FeaturesCheckBox.Checked)
                    {
                        // The night options need both R11 and corridor control, which mirrors the
                        // function spinner handler.
                        ViewStates visibility = FunctionSpinner.CurrentItem.Equals(Localization.Current.CoridorControl) ? ViewStates.Visible : ViewStates.Gone;
                        DaliComfortNightPresence.Visibility = visibility;
                        DaliComfortNightAbsence.Visibility = visibility;
                        DaliComfortNightAbsenceStandbyTimerCheckBox.Visibility = visibility;

                        ComfortLuxAtDesk.Visibility = ViewStates.Visible;
                        // Standby percent reappears only when standby is not Off.
                        DaliComfortStandbyPercent.Visibility = DaliComfortStandby.CurrentValue != Time.TOff ? ViewStates.Visible : ViewStates.Gone;
                        DlcOnSpinner.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        DaliComfortNightPresence.Visibility = ViewStates.Gone;
                        DaliComfortNightAbsence.Visibility = ViewStates.Gone;
                        DaliComfortNightAbsenceStandbyTimerCheckBox.Visibility = ViewStates.Gone;
                        ComfortLuxAtDesk.Visibility = ViewStates.Gone;
                        DaliComfortStandbyPercent.Visibility = ViewStates.Gone;
                        DlcOnSpinner.Visibility = ViewStates.Gone;
                    }
                    break;
                default: break;
            }
        }

        void ApplySeekBarsConfig()
        {
            // config is the gateway's supported configuration, and InitValues gives each slider
            // its list of allowed values. In OnProductChanged this runs before the preference
            // load, so the sliders have their lists before ApplySettings sets current values.
            var config = gwManager.SupportedConfiguration;

            bool isBasicSupported = product.IsDaliBasicSupported;
            bool isComfortSupported = product.IsDaliComfortSupported;
            if (isComfortSupported || isBasicSupported)
            {
                // The R11 checkbox and its info button only exist on comfort devices, not basic
                // ones.
                R11InfoButton.Visibility = DaliComfortR11FeaturesCheckBox.Visibility = isComfortSupported ? ViewStates.Visible : ViewStates.Gone;
                // The same list instance goes to the lux and max-lux sliders, so both start with
                // the inserted entry. For example, a device list [a, b, c] becomes [Unused, a, b,
                // c] for each slider.
                var lightValues = config.LightLevelChannel1.Values.List.ToList();
                // Max is put first so it is the lowest slider position, ahead of the device's own
                // light levels.
                lightValues.Insert(0, LightLevel.Unused);
                DaliComfortLuxMax.InitValues(lightValues);
                // Basic devices hide the max-lux slider, and UpdateComfortSettings then stores
                // LightLevel.Unused for it.
                DaliComfortLuxMax.Visibility = isBasicSupported ? ViewStates.Gone : ViewStates.Visible;
                DaliComfortLux.InitValues(lightValues);
                if (config.SensitivityA != null)
                {
                    DaliComfortSenseA.InitValues(config.SensitivityA.Values.List.ToList());
                    // The single sensitivity slider leaves out Off, while sector A keeps it, so a
                    // single value can never switch detection off.
                    DaliComfortSense.InitValues(config.SensitivityA.Values.List.Where(e => e != Sensitivity.Off).ToList());
                }
                // SensitivityB and SensitivityC are used without the null check that A has, so
                // DALI devices must always report them.
                DaliComfortSenseB.InitValues(config.SensitivityB.Values.List.ToList());
                DaliComfortSenseC.InitValues(config.SensitivityC.Values.List.ToList());

                // AlterComfortBasicControls runs after this in OnProductChanged and sets HVAC and
                // cut-off visibility again from comfort support alone. On DALI devices, its result
                // is the one left on screen.
                DaliComfortHvac.Visibility = gwManager.Product.IsHvacTimeSupported ? ViewStates.Visible : ViewStates.Gone;
                if (gwManager.Product.IsHvacTimeSupported)
                {
                    var hvacValues = config.Hvac.Values.List.ToList();
                    // NoChange is placed at index 0 of each time and percent list, so the first
                    // slider position leaves the device value unchanged.
                    hvacValues.Insert(0, Time.Unused);
                    DaliComfortHvac.InitValues(hvacValues);
                }

                DaliComfortCutOff.Visibility = gwManager.Product.IsCutOffSupported
                    ? ViewStates.Visible
                    : ViewStates.Gone;
                if (gwManager.Product.IsCutOffSupported)
                {
                    var cutoffValues = config.CutOff.Values.List.ToList();
                    cutoffValues.Insert(0, Time.Unused);
                    DaliComfortCutOff.InitValues(cutoffValues);
                }

                DaliComfortStandby.Visibility = gwManager.Product.IsStandbyTimeSupported
                    ? ViewStates.Visible
                    : ViewStates.Gone;
                if (gwManager.Product.IsStandbyTimeSupported)
                {
                    var standbyValues = config.Standby.Values.List.ToList();
                    standbyValues.Insert(0, Time.Unused);
                    DaliComfortStandby.InitValues(standbyValues);
                }

                // Standby percent is shown only when all of these hold: comfort, percent
                // supported, R11 checked, and a gateway standby value other than Off.
                DaliComfortStandbyPercent.Visibility = gwManager.Product.IsDaliComfortSupported
                    ? gwManager.Product.IsStandbyPercentSupported
                        ? DaliComfortR11FeaturesCheckBox.Checked
                            ? config.Standby.CurrentValue != Time.TOff
                                ? ViewStates.Visible
                                : ViewStates.Gone
                            : ViewStates.Gone
                        : ViewStates.Gone
                    : ViewStates.Gone;
                // The value list is set whenever the product supports standby percent, even if the
                // slider is hidden, so a later R11 toggle can show it with values ready.
                if (gwManager.Product.IsStandbyPercentSupported)
                {
                    var standbyPercentValues = config.StandbyPercent.Values.List.ToList();
                    standbyPercentValues.Insert(0, Percentage.NoChange);
                    DaliComfortStandbyPercent.InitValues(standbyPercentValues);
                }

                // Night presence, night absence and the timer checkbox appear only in corridor
                // mode with R11 features active.
                DaliComfortNightPresence.Visibility = config.Mode != Mode.Corridor
                    ? ViewStates.Gone
                    : DaliComfortR11FeaturesCheckBox.Checked ? ViewStates.Visible : ViewStates.Gone;
                // Night presence and night absence value lists are set by capability alone, apart
                // from the corridor and R11 conditions that decide their visibility.
                if (gwManager.Product.IsNightPresenceSupported)
                {
                    var nightPresenceValues = config.NightPresence.Values.List.ToList();
                    nightPresenceValues.Insert(0, Percentage.NoChange);
                    DaliComfortNightPresence.InitValues(nightPresenceValues);
                }

                DaliComfortNightAbsence.Visibility = config.Mode != Mode.Corridor
                    ? ViewStates.Gone
                    : DaliComfortR11FeaturesCheckBox.Checked ? ViewStates.Visible : ViewStates.Gone;
                if (gwManager.Product.IsNightAbsenceSupported)
                {
                    var nightAbsenceValues = config.NightAbsence.Values.List.ToList();
                    nightAbsenceValues.Insert(0, Percentage.NoChange);
                    DaliComfortNightAbsence.InitValues(nightAbsenceValues);
                }

                DaliComfortNightAbsenceStandbyTimerCheckBox.Visibility = config.Mode != Mode.Corridor
                    ? ViewStates.Gone
                    : DaliComfortR11FeaturesCheckBox.Checked ? ViewStates.Visible : ViewStates.Gone;

                // The light time slider is filled from time channel 1, with the Unused entry
                // first, like the other DALI time sliders.
                DaliComfortLight.Visibility = gwManager.Product.IsTimeSupported ? ViewStates.Visible : ViewStates.Gone;
                if (gwManager.Product.IsTimeSupported)
                {
                    var lightTimeValues = config.TimeChannel1.Values.List.ToList();
                    lightTimeValues.Insert(0, Time.Unused);
                    DaliComfortLight.InitValues(lightTimeValues);
                }
            }
            else
            {
                // Both broadcast buttons depend on support for the decrease command alone.
                var buttonEnabled = product.SupportedCommand().IsSupported(Command.LuxMinus);
                BroadcastLuxMinus.Visibility = buttonEnabled ? ViewStates.Visible : ViewStates.Gone;
                BroadcastLuxPlus.Visibility = buttonEnabled ? ViewStates.Visible : ViewStates.Gone;

                // The non-DALI sensitivity slider gets the full SensitivityA list, Off included,
                // unlike the DALI single slider.
                NotDaliSense.Visibility = product.IsSensitivitySupported ? ViewStates.Visible : ViewStates.Gone;
                if (product.IsSensitivitySupported)
                {
                    NotDaliSense.InitValues(config.SensitivityA.Values.List.ToList());
                }

                // The headers and the eco and external function controls are hidden first. The
                // channel headers may be shown again below; the eco and external function controls
                // stay hidden.
                channel1divider.Visibility = ViewStates.Gone;
                channel1text.Visibility = ViewStates.Gone;
                channel2divider.Visibility = ViewStates.Gone;
                channel2text.Visibility = ViewStates.Gone;
                extPushButtonDivider.Visibility = ViewStates.Gone;
                extPushButtonText.Visibility = ViewStates.Gone;
                extFunctionSpinner.Visibility = ViewStates.Gone;
                ecoSettingSpinner.Visibility = ViewStates.Gone;

                // The channel headers appear as soon as either lux or time has a second channel.
                if (product.LightLevelChannels > 1 || product.TimeChannels > 1)
                {
                    channel1divider.Visibility = ViewStates.Visible;
                    channel1text.Visibility = ViewStates.Visible;
                    channel2divider.Visibility = ViewStates.Visible;
                    channel2text.Visibility = ViewStates.Visible;
                }

                NotDaliLux1.Visibility = product.IsLightLevelSupported ? ViewStates.Visible : ViewStates.Gone;
                if (product.IsLightLevelSupported)
                {
                    NotDaliLux1.InitValues(config.LightLevelChannel1.Values.List.ToList());
                }

                // Example: LightLevelChannels 1 and TimeChannels 2 show the channel headers, hide
                // the second lux slider and show the second time slider.
                NotDaliLux2.Visibility = product.LightLevelChannels > 1 ? ViewStates.Visible : ViewStates.Gone;
                if (product.LightLevelChannels > 1)
                {
                    // Channel 2 reuses channel 1's value lists for both lux and time.
                    NotDaliLux2.InitValues(config.LightLevelChannel1.Values.List.ToList());
                }

                NotDaliStandBy.Visibility = product.IsStandbyTimeSupported ? ViewStates.Visible : ViewStates.Gone;
                if (product.IsStandbyTimeSupported)
                {
                    NotDaliStandBy.InitValues(config.Standby.Values.List.ToList());
                }

                // Time channel 1 is initialised on every non-DALI device, with no support check.
                NotDaliTime1.InitValues(config.TimeChannel1.Values.List.ToList());
                NotDaliTime2.Visibility = product.TimeChannels > 1 ? ViewStates.Visible : ViewStates.Gone;
                if (product.TimeChannels > 1)
                {
                    NotDaliTime2.InitValues(config.TimeChannel1.Values.List.ToList());
                }
            }
        }

        void AlterDaliSeekbarsVisibility()
        {

        }

        /// <summary>
        /// The button is used for both technology and mode and is shown if the device supports
        /// either command.
        /// </summary>
        void AlterTechnologyButtonState()
        {
            // Once OnProductChanged has refreshed the product field, gwManager.Product and product
            // are the same object, so both checks read one device.
            bool isButtonEnabled = gwManager.Product.SupportedCommand().IsSupported(Command.TechNext)
                || product.SupportedCommand().IsSupported(Command.ModeCorridor);
            TechnologyOrModeButton.Visibility = isButtonEnabled ? ViewStates.Visible : ViewStates.Gone;
        }

        void AlterComfortSenseVisibilityOnProductChange()
        {
            // Without comfort support, only the single sensitivity slider is shown and the three
            // sector sliders are hidden.
            if (!product.IsDaliComfortSupported)
            {
                // Comfort devices keep the slider visibility chosen by the sectors spinner, which
                // ApplyComfortSettings sets through AlterSenseVisibilityOnSpinnerChange.
                DaliComfortSense.Visibility = ViewStates.Visible;
                DaliComfortSenseA.Visibility = DaliComfortSenseB.Visibility = DaliComfortSenseC.Visibility = ViewStates.Gone;
            }
        }

        void AlterSenseVisibilityOnSpinnerChange(string selectedItem)
        {
            // Matching is by localised text. A label that is neither NoChange nor Single gets the
            // sectors layout, with A, B and C visible and the single slider hidden.
            bool isNoChange = selectedItem.Equals(Localization.Current.NoChange);
            bool isSingle = selectedItem.Equals(Localization.Current.Single);

            // NoChange hides every sensitivity slider, Single shows only the combined one, and
            // Sectors shows A, B and C.
            ViewStates senseVisibility = isNoChange ? ViewStates.Gone : isSingle ? ViewStates.Visible : ViewStates.Gone;
            ViewStates abcVisibility = isNoChange ? ViewStates.Gone : isSingle ? ViewStates.Gone : ViewStates.Visible;

            DaliComfortSense.Visibility = senseVisibility;
            DaliComfortSenseA.Visibility = abcVisibility;
            DaliComfortSenseB.Visibility = abcVisibility;
            DaliComfortSenseC.Visibility = abcVisibility;
        }

        void AlterDaliViewsVisibility()
        {
            // Only the lux button state is refreshed here, from the view model's connection flag.
            CheckLuxButtonsVisibility();
        }

        void AlterComfortBasicControls()
        {
            // Non-DALI devices leave these controls untouched, since their whole container is
            // hidden.
            if (product.IsDaliComfortSupported || product.IsDaliBasicSupported)
            {
                // Basic devices get Gone for the comfort-only controls, and comfort devices get
                // Visible.
                var visibility = product.IsDaliComfortSupported ? ViewStates.Visible : ViewStates.Gone;
                FunctionSpinner.Visibility = visibility;
                RelaySpinner.Visibility = visibility;
                DlcZoneSpinner.Visibility = visibility;
                ZoneThreeSpinner.Visibility = visibility;
                ZoneFourSpinner.Visibility = visibility;

                DaliComfortHvac.Visibility = visibility;
                DaliComfortCutOff.Visibility = visibility;

                // The secondary zones title becomes Invisible rather than Gone, so it still takes
                // up layout space on basic devices.
                ComfortSecondaryZonesText.Visibility = product.IsDaliComfortSupported ? ViewStates.Visible : ViewStates.Invisible;
                ComfortSecondaryZonesDivider.Visibility = visibility;

                (SectorsSpinner.Adapter as SpinnerAdapter).Data = SectorsValues.Keys.ToArray();
                SectorsSpinner.EnumValues = SectorsValues.Values.Cast<Object>().ToArray();
            }
        }

        void CheckLuxButtonsVisibility()
        {
            // Called from OnProductChanged and OnGatewayDisconnected, so the button state tracks
            // the connection at those two moments.
            bool isConnected = viewModel.IsConnected;
            // When disconnected, the lux buttons stay visible but are dimmed to half opacity and
            // cannot be clicked.
            float alpha = isConnected ? 1.0f : 0.5f;
            BroadcastLuxMinus.Alpha = alpha;
            BroadcastLuxPlus.Alpha = alpha;
            BroadcastLuxMinus.Clickable = isConnected;
            BroadcastLuxPlus.Clickable = isConnected;
        }

        public void OnProductChanged()
        {
            // Saving is blocked while the controls are rebuilt, so that handler side effects
            // during the rebuild do not count as user edits.
            IsSettingsSavingAllowed = false;
            // Everything below reads this fresh product.
            product = gwManager.Product;

            // One of the two containers is visible. DALI basic or comfort shows the comfort scroll
            // view, and any other product shows the non-DALI container.
            bool isDaliSupported = product.IsDaliBasicSupported || product.IsDaliComfortSupported;
            DaliComfortContainer.Visibility = isDaliSupported ? ViewStates.Visible : ViewStates.Gone;
            NotDaliContainer.Visibility = !isDaliSupported ? ViewStates.Visible : ViewStates.Gone;

            AlterComfortSenseVisibilityOnProductChange();
            ApplySeekBarsConfig();
            AlterDaliSeekbarsVisibility();
            AlterTechnologyButtonState();
            AlterDaliViewsVisibility();
            AlterComfortBasicControls();
            // Save and Load become clickable for any product, while Send follows the connection
            // state at this moment.
            SaveButton.Clickable
                = LoadButton.Clickable
                = true;
            SendButton.Clickable = viewModel.IsConnected;

            // Example: a device reporting both ModeAuto and ModeCorridor gets isMode false.
            // Without PET_On its spinner is hidden, and the technology/mode button is used
            // instead.
            bool isPet = product.SupportedCommand().IsSupported(Command.PET_On);
            // The mode spinner is used only when the device reports mode support but not SetMode;
            // SetMode devices use the technology/mode button instead.
            bool isMode = product.SupportedCommand().IsSupported(Command.ModeAuto)
                && !product.SupportedCommand().IsSupported(Command.ModeCorridor);

            bool isModePetSupported = isPet || isMode;

            NotDaliModeOrPetSpinner.Visibility = isModePetSupported ? ViewStates.Visible : ViewStates.Gone;

            // Pet takes precedence over mode when a device reports both. The spinner adapter is
            // replaced, which discards the previous selection.
            if (isPet)
            {
                var names = new string[] { Localization.Current.On, Localization.Current.Off };
                NotDaliModeOrPetSpinner.Adapter = new SpinnerAdapter(Activity, names);
                NotDaliModeOrPetSpinner.Text = Localization.Current.On;
                NotDaliModeOrPetSpinner.DefaultText = Localization.Current.Pet;
            }
            else if (isMode)
            {
                var names = new string[] { Localization.Current.Auto, Localization.Current.SemiAuto };
                NotDaliModeOrPetSpinner.Adapter = new SpinnerAdapter(Activity, names);
                NotDaliModeOrPetSpinner.Text = Localization.Current.Auto;
                NotDaliModeOrPetSpinner.DefaultText = Localization.Current.Mode;
            }

            // The LED spinner is shown for devices that support IndicationOn and hidden otherwise.
            DetectionLedSpinner.Visibility = product.SupportedCommand().IsSupported(Command.IndicationOn)
                ? ViewStates.Visible
                : ViewStates.Gone;

            // Comfort and ComfortDimOnly share the comfort preset format; every other type uses
            // the standard format.
            if (product.ProductId.Type == ProductType.SG360PresenceDALIMasterComfort24m || product.ProductId.Type == ProductType.SG360PresenceDALIMasterBasic12m)
            {
                // The same two product types select the comfort path in ApplySettings and
                // UpdateSettings, so a type added here must be added there too.
                LoadComfortSettings();
            }
            else
            {
                LoadStandardSettings();
            }

            // The flag is raised again here, possibly before the load action has run; both load
            // actions manage the flag themselves.
            IsSettingsSavingAllowed = true;
        }

        void ApplySettings()
        {
            // Dispatch uses the product field's type, while UpdateSettings uses
            // gwManager.ProductInfo.Type.
            if (product.ProductId.Type == ProductType.SG360PresenceDALIMasterComfort24m || product.ProductId.Type == ProductType.SG360PresenceDALIMasterBasic12m)
            {
                ApplyComfortSettings();
            }
            else
            {
                ApplyStandardSettings();
            }
        }

        void ApplyComfortSettings()
        {
            // The cast yields null for a StandardSettings or a null currentSettings, and both
            // cases throw with the product type in the message.
            var comfortSettings = currentSettings as ComfortSettings;
            if (comfortSettings == null)
            {
                throw new Exception($"Wrong settings type for product {product.ProductId.Type}");
            }

            // Example: Function Room gives the RoomControl label, and NoChange or any other value
            // gives the NoChange label. The relay line works the same way, showing unmatched
            // values as NoChange.
            FunctionSpinner.CurrentItem = comfortSettings.Function == Mode.Corridor ? Localization.Current.CoridorControl : comfortSettings.Function == Mode.Room ? Localization.Current.RoomControl : Localization.Current.NoChange;
            RelaySpinner.CurrentItem = comfortSettings.Relay == Relay.HVAC ? Localization.Current.RelayHVAC : comfortSettings.Relay == Relay.CutOff ? Localization.Current.RelayCutOff : comfortSettings.Relay == Relay.Light ? Localization.Current.RelayLight : Localization.Current.NoChange;

            // The sectors spinner is made visible, whatever its earlier state.
            SectorsSpinner.Visibility = ViewStates.Visible;
            // Basic devices support only single sensitivity, so any stored sectors choice is shown
            // as Single.
            if (comfortSettings.SensType == SensType.NoChange)
            {
                SectorsSpinner.CurrentItem = Localization.Current.NoChange;
            }
            else if (viewModel.IsDaliBasicSupported)
            {
                SectorsSpinner.CurrentItem = Localization.Current.Single;
            }
            else
            {
                SectorsSpinner.CurrentItem = comfortSettings.SensType == SensType.Sectors ? Localization.Current.Sectors : Localization.Current.Single;
            }
            // The sensitivity sliders follow the spinner text directly, since setting CurrentItem
            // here may not fire the selection handler.
            AlterSenseVisibilityOnSpinnerChange(SectorsSpinner.CurrentItem);

            // Each slider value is copied only when the preset holds one. A null field leaves the
            // slider at whatever it showed before, such as a value from an earlier preset.
            if (comfortSettings.SensSingle != null)
            {
                DaliComfortSense.CurrentValue = (Sensitivity)comfortSettings.SensSingle;
            }

            if (comfortSettings.SensA != null)
            {
                DaliComfortSenseA.CurrentValue = (Sensitivity)comfortSettings.SensA;
            }

            if (comfortSettings.SensB != null)
            {
                DaliComfortSenseB.CurrentValue = (Sensitivity)comfortSettings.SensB;
            }

            if (comfortSettings.SensC != null)
            {
                DaliComfortSenseC.CurrentValue = (Sensitivity)comfortSettings.SensC;
            }

            // Set here and again after the R11 checkbox below.
            DlcOnSpinner.CurrentItem = comfortSettings.DaylightControlActive == DaylightControl.Active ? Localization.Current.DaylightControlPickerActive : Localization.Current.DaylightControlPickerNotActive;
            // Example: Zones2 shows 1+2, Zones3 shows 1+2+3, and NoChange or any other value shows
            // the NoChange label.
            DlcZoneSpinner.CurrentItem = comfortSettings.DaylightZones == Zones.Zones2 ? "1+2" : comfortSettings.DaylightZones == Zones.Zones3 ? "1+2+3" : Localization.Current.NoChange;
            // DaylightGroup is used without a null check; its label comes from the same
            // localisation helper that built ZoneModeStringValues.
            DlcModeSpinner.CurrentItem = LocalizationHelper.GetLocalizedEnumValue(Localization.Current, comfortSettings.DaylightGroup);
            // A null MinIllumination shows NoChange, true shows On and false shows Off.
            DlcMinIlluminationSpinner.CurrentItem = comfortSettings.MinIllumination == null ? Localization.Current.NoChange
                : (bool)comfortSettings.MinIllumination ? Localization.Current.On : Localization.Current.Off;

            if (comfortSettings.Lux != null)
            {
                DaliComfortLux.CurrentValue = (LightLevel)comfortSettings.Lux;
            }

            if (comfortSettings.LuxMax != null)
            {
                DaliComfortLuxMax.CurrentValue = (LightLevel)comfortSettings.LuxMax;
            }

            if (comfortSettings.Zone3 != null)
            {
                ZoneThreeSpinner.CurrentItem = LocalizationHelper.GetLocalizedEnumValue(Localization.Current, (ZoneMode)comfortSettings.Zone3);
            }

            if (comfortSettings.Zone4 != null)
            {
                ZoneFourSpinner.CurrentItem = LocalizationHelper.GetLocalizedEnumValue(Localization.Current, (ZoneMode)comfortSettings.Zone4);
            }

            // Time and percent fields need both the gateway capability and a stored value; a field
            // for an unsupported feature is ignored.
            if (gwManager.Product.IsTimeSupported)
            {
                if (comfortSettings.Light != null)
                {
                    DaliComfortLight.CurrentValue = (Time)comfortSettings.Light;
                }
            }

            if (gwManager.Product.IsStandbyTimeSupported)
            {
                if (comfortSettings.Standby != null)
                {
                    DaliComfortStandby.CurrentValue = (Time)comfortSettings.Standby;
                }
            }

            if (gwManager.Product.IsHvacTimeSupported)
            {
                if (comfortSettings.HVAC != null)
                {
                    DaliComfortHvac.CurrentValue = (Time)comfortSettings.HVAC;
                }
            }

            if (gwManager.Product.IsCutOffSupported)
            {
                if (comfortSettings.CutOff != null)
                {
                    DaliComfortCutOff.CurrentValue = (Time)comfortSettings.CutOff;
                }
            }

            if (gwManager.Product.IsNightPresenceSupported)
            {
                if (comfortSettings.NightPresence != null)
                {
                    DaliComfortNightPresence.CurrentValue = (Percentage)comfortSettings.NightPresence;
                }
            }

            if (gwManager.Product.IsNightAbsenceSupported)
            {
                if (comfortSettings.NightAbsence != null)
                {
                    DaliComfortNightAbsence.CurrentValue = (Percentage)comfortSettings.NightAbsence;
                }
            }

            if (gwManager.Product.IsStandbyPercentSupported)
            {
                if (comfortSettings.StandbyPercent != null)
                {
                    DaliComfortStandbyPercent.CurrentValue = (Percentage)comfortSettings.StandbyPercent;
                    // Standby percent is shown only with R11 active and a standby time other than
                    // Off. The cast of Standby throws if Standby is null while StandbyPercent is
                    // set.
                    DaliComfortStandbyPercent.Visibility = DaliComfortR11FeaturesCheckBox.Checked
                        ? (Time)comfortSettings.Standby == Time.TOff
                            ? ViewStates.Gone
                            : ViewStates.Visible
                        : ViewStates.Gone;
                }
            }

            // Setting Checked raises OnCheckboxChanged, which recomputes the night, lux-at-desk,
            // standby percent and DLC visibilities from the current spinner state.
            DaliComfortR11FeaturesCheckBox.Checked = comfortSettings.R11FeaturesActive;
            // The night-absence timer checkbox is set without any capability check.
            DaliComfortNightAbsenceStandbyTimerCheckBox.Checked = comfortSettings.NightAbsenceStandbyTimerOn;
            // DLC visibility is recomputed directly from the checkbox, matching what
            // OnCheckboxChanged sets.
            DlcOnSpinner.Visibility = DaliComfortR11FeaturesCheckBox.Checked ? ViewStates.Visible : ViewStates.Gone;
            // DlcOnSpinner is set a second time after the R11 checkbox, so it ends up with the
            // stored value after the checkbox event has changed visibility.
            DlcOnSpinner.CurrentItem = comfortSettings.DaylightControlActive == DaylightControl.Active ? Localization.Current.DaylightControlPickerActive : Localization.Current.DaylightControlPickerNotActive;

            // Lux-at-desk follows the preset's flag, the same value just given to the R11
            // checkbox.
            ComfortLuxAtDesk.Visibility = comfortSettings.R11FeaturesActive ? ViewStates.Visible : ViewStates.Gone;
            IsSettingsSavingAllowed = true;
        }

        void ApplyStandardSettings()
        {
            var standardSettings = currentSettings as StandardSettings;
            if (standardSettings == null)
            {
                throw new Exception($"Wrong settings type for product {product.ProductId.Type}");
            }
            // Each optional field needs both device support and a stored value; otherwise the
            // slider keeps its current position.
            if (product.IsSensitivitySupported && standardSettings.Sens != null)
            {
                NotDaliSense.CurrentValue = (Sensitivity)standardSettings.Sens;
            }

            if (product.IsLightLevelSupported && standardSettings.LuxChannel1 != null)
            {
                NotDaliLux1.CurrentValue = (LightLevel)standardSettings.LuxChannel1;
            }
            if (product.LightLevelChannels > 1 && standardSettings.LuxChannel2 != null)
            {
                NotDaliLux2.CurrentValue = (LightLevel)standardSettings.LuxChannel2;
            }

            // TimeChannel1 is assigned without a null check or capability check because every
            // standard device has a first time channel.
            NotDaliTime1.CurrentValue = standardSettings.TimeChannel1;
            if (product.TimeChannels > 1 && standardSettings.TimeChannel2 != null)
            {
                NotDaliTime2.CurrentValue = (Time)standardSettings.TimeChannel2;
            }
            if (product.IsStandbyTimeSupported && standardSettings.Standby != null)
            {
                NotDaliStandBy.CurrentValue = (Time)standardSettings.Standby;
            }

            if (product.SupportedCommand().IsSupported(Command.TechNext))
            {
                if (standardSettings.Tech != null)
                {
                    selectedTechnology = (Technology)standardSettings.Tech;
                    // The button and the gateway's configured technology are both updated from the
                    // preset.
                    TechnologyOrModeButton.ConfigureTechnologyOrMode(standardSettings.Tech);
                    // The gateway's technology is kept in step with the loaded preset so the
                    // technology screen opens with it.
                    gwManager.SupportedConfiguration.Technology = (Technology)standardSettings.Tech;
                }
            }
            // ModeCorridor devices store the mode in selectedMode and on the button, while
            // ModeAuto-only devices set the spinner. The mode call runs after the technology call,
            // so on a device with both TechNext and ModeCorridor the button is configured twice.
            if (standardSettings.Modus != null)
            {
                if (product.SupportedCommand().IsSupported(Command.ModeCorridor))
                {
                    selectedMode = (Mode)standardSettings.Modus;
                    TechnologyOrModeButton.ConfigureTechnologyOrMode(standardSettings.Modus);
                }
                else if (product.SupportedCommand().IsSupported(Command.ModeAuto))
                {
                    // SetModeSupported devices choose their mode from the spinner. Anything other
                    // than Auto maps to SemiAuto.
                    NotDaliModeOrPetSpinner.CurrentItem = (Mode)standardSettings.Modus == Mode.Auto ? Localization.Current.Auto : Localization.Current.SemiAuto;
                }
            }
            if (product.SupportedCommand().IsSupported(Command.PET_On) && standardSettings.PetCmd != null)
            {
                // Pet runs after mode, and both write the same spinner. PetCmd Off shows Off, and
                // any other stored command shows On.
                NotDaliModeOrPetSpinner.CurrentItem = standardSettings.PetCmd == PetCommand.Off ? Localization.Current.Off : Localization.Current.On;
            }
            if (product.SupportedCommand().IsSupported(Command.IndicationOn) && standardSettings.DetectionLedCmd != null)
            {
                // Example: IndicationOff shows Off, while IndicationOn or any other command shows
                // On.
                DetectionLedSpinner.CurrentItem = (Command)standardSettings.DetectionLedCmd == Command.IndicationOff ? Localization.Current.Off : Localization.Current.On;
            }

            if (standardSettings.EcoSetting != null)
            {
                // Eco and external function labels are looked up through the localisation helper,
                // even though ApplySeekBarsConfig keeps these spinners hidden.
                ecoSettingSpinner.CurrentItem = LocalizationHelper.GetLocalizedEnumValue(Localization.Current, (ExtEcoSetting)standardSettings.EcoSetting);
            }

            if (standardSettings.ExtFunction != null)
            {
                extFunctionSpinner.CurrentItem = LocalizationHelper.GetLocalizedEnumValue(Localization.Current, (ExtFunction)standardSettings.ExtFunction);
            }
        }

        public void OnGatewayDisconnected()
        {
            // Disconnecting disables Send and dims the lux buttons; the next product change
            // enables them again.
            SendButton.Clickable = false;
            CheckLuxButtonsVisibility();
        }

        public void LoadStandardSettings()
        {
            // A fragment that is not attached has no Activity to post to, so nothing is loaded and
            // currentSettings keeps whatever it held before.
            if (Activity == null)
            {
                return;
            }
            // Loading and applying run as a posted UI-thread action, so they can complete after
            // OnProductChanged has already set IsSettingsSavingAllowed to true; the flag is set to
            // false again inside the action for that reason.
            Activity.RunOnUiThread(() =>
            {
                // The preference is chosen by the product field's type as read when the action
                // runs.
                currentSettings = settingsManager.LoadStandardPreference(product.ProductId.Type);
                IsSettingsSavingAllowed = false;
                ApplySettings();
                IsSettingsSavingAllowed = true;
            });
        }

        public void LoadComfortSettings()
        {
            if (Activity == null)
            {
                return;
            }
            // Activity.RunOnUiThread runs the action at once when called on the UI thread and
            // queues it otherwise. Its timing relative to the rest of OnProductChanged therefore
            // depends on the calling thread.
            Activity.RunOnUiThread(() =>
            {
                IsSettingsSavingAllowed = false;
                // Unlike LoadStandardSettings, this path does not set IsSettingsSavingAllowed back
                // to true itself; ApplyComfortSettings ends by setting it true, so the flag only
                // recovers if that call finishes without throwing.
                currentSettings = settingsManager.LoadComfortPreference(product.ProductId.Type);
                ApplySettings();
            });
        }

        void UpdateSettings()
        {
            // The product type is taken from the gateway each time, so it selects the comfort or
            // standard update path even if currentSettings was loaded for a different type. A
            // mismatch makes the cast below fail and throw.
            currentSettings.ProductType = gwManager.ProductInfo.Type;
            // Dispatch uses the product type just taken from the gateway; these are the same two
            // types that select the comfort path in OnProductChanged and ApplySettings.
            if (currentSettings.ProductType == ProductType.SG360PresenceDALIMasterComfort24m || currentSettings.ProductType == ProductType.SG360PresenceDALIMasterBasic12m)
            {
                UpdateComfortSettings();
            }
            else
            {
                UpdateStandardSettings();
            }
        }

        void UpdateStandardSettings()
        {
            // The cast yields null for a ComfortSettings instance, which throws here.
            var standardSettings = currentSettings as StandardSettings;
            if (standardSettings == null)
            {
                throw new Exception($"Wrong settings type for product {product.ProductId.Type}");
            }

            // UpdateSettings has already set the type; it is written again from the same source.
            standardSettings.ProductType = gwManager.ProductInfo.Type;
            // Each optional field is first cleared to null and then filled only if the device
            // supports it, so values from another device type never leak into a saved preset.
            standardSettings.Tech = null;
            if (product.SupportedCommand().IsSupported(Command.TechNext))
            {
                // selectedTechnology holds the value from the last applied preset, and it goes to
                // the gateway as well as the preset.
                standardSettings.Tech = selectedTechnology;
                gwManager.SupportedConfiguration.Technology = selectedTechnology;
            }

            standardSettings.Modus = null;
            if (product.SupportedCommand().IsSupported(Command.ModeCorridor))
            {
                standardSettings.Modus = selectedMode;
            }
            else if (product.SupportedCommand().IsSupported(Command.ModeAuto))
            {
                // This compares localised strings by reference equality; anything other than the
                // Auto text is saved as SemiAuto.
                standardSettings.Modus = NotDaliModeOrPetSpinner.CurrentItem == Localization.Current.Auto ? Mode.Auto : Mode.SemiAuto;
            }

            standardSettings.DetectionLedCmd = null;
            if (product.SupportedCommand().IsSupported(Command.IndicationOn))
            {
                // Any label other than Off is saved as IndicationOn.
                standardSettings.DetectionLedCmd = (DetectionLedSpinner.CurrentItem == Localization.Current.Off) ? Command.IndicationOff : Command.IndicationOn;
            }

            standardSettings.Sens = null;
            if (product.IsSensitivitySupported)
            {
                standardSettings.Sens = NotDaliSense.CurrentValue;
            }

            standardSettings.LuxChannel1 = null;
            if (product.IsLightLevelSupported)
            {
                standardSettings.LuxChannel1 = NotDaliLux1.CurrentValue;
            }

            standardSettings.LuxChannel2 = null;
            if (product.LightLevelChannels > 1)
            {
                standardSettings.LuxChannel2 = NotDaliLux2.CurrentValue;
            }

            standardSettings.PetCmd = null;
            if (product.SupportedCommand().IsSupported(Command.PET_On))
            {
                // Example: the On label saves PetCommand.On, while Off or any other text saves
                // PetCommand.Off.
                standardSettings.PetCmd = NotDaliModeOrPetSpinner.CurrentItem == Localization.Current.On ? PetCommand.On : PetCommand.Off;
            }

            // Time channel 1 is saved for each standard device, matching ApplyStandardSettings,
            // which restores it without a check.
            standardSettings.TimeChannel1 = NotDaliTime1.CurrentValue;
            standardSettings.TimeChannel2 = null;
            if (product.TimeChannels > 1)
            {
                standardSettings.TimeChannel2 = NotDaliTime2.CurrentValue;
            }

            standardSettings.Standby = null;
            if (product.IsStandbyTimeSupported)
            {
                standardSettings.Standby = NotDaliStandBy.CurrentValue;
            }

            // Eco setting and external function are always saved as null, because this screen
            // keeps those spinners hidden.
            standardSettings.EcoSetting = null;
            standardSettings.ExtFunction = null;
        }

        void UpdateComfortSettings()
        {
            // A StandardSettings or null currentSettings throws here.
            var comfortSettings = currentSettings as ComfortSettings;
            if (comfortSettings == null)
            {
                throw new Exception($"Wrong settings type for product {product.ProductId.Type}");
            }

            comfortSettings.R11FeaturesActive = DaliComfortR11FeaturesCheckBox.Checked;
            // This overwrites the type that UpdateSettings took from gwManager.ProductInfo with
            // the view model's selected product type.
            comfortSettings.ProductType = viewModel.SelectedProduct.Type;

            // Each spinner's text is decoded by a StringTo converter, and text it does not
            // recognise falls to that converter's own fallback value.
            comfortSettings.Function = StringToMode(FunctionSpinner.CurrentItem);
            comfortSettings.Relay = StringToRelay(RelaySpinner.CurrentItem);

            comfortSettings.SensType = StringToSensType(SectorsSpinner.CurrentItem);
            comfortSettings.DaylightControlActive = StringToDaylightControl(DlcOnSpinner.CurrentItem);
            comfortSettings.DaylightZones = StringToZones(DlcZoneSpinner.CurrentItem);
            comfortSettings.DaylightGroup = StringToDLModeCommand(DlcModeSpinner.CurrentItem);
            comfortSettings.MinIllumination = StringToIlluminationMode(DlcMinIlluminationSpinner.CurrentItem);
            comfortSettings.Zone3 = StringToZone3ModeCommand(ZoneThreeSpinner.CurrentItem);
            comfortSettings.Zone4 = StringToZone4ModeCommand(ZoneFourSpinner.CurrentItem);
            // IsBasic comes from the view model's comfort flag.
            comfortSettings.IsBasic = !viewModel.IsDaliComfortSupported;

            // All four sensitivity slider values are stored whatever the sectors choice; the
            // gateway configuration below follows the chosen type.
            comfortSettings.SensSingle = DaliComfortSense.CurrentValue;
            comfortSettings.SensA = DaliComfortSenseA.CurrentValue;
            comfortSettings.SensB = DaliComfortSenseB.CurrentValue;
            comfortSettings.SensC = DaliComfortSenseC.CurrentValue;
            // Single mode pushes the one slider value to all three sectors. NoChange resets all
            // sectors in the gateway configuration to Medium, while the stored settings still keep
            // the slider values.
            if (comfortSettings.SensType == SensType.Single)
            {
                // Example: Single with the slider at Medium sets sectors A, B and C in the gateway
                // to Medium.
                gwManager.SupportedConfiguration.SensitivityA.SetCurrentValue(DaliComfortSense.CurrentValue);
                gwManager.SupportedConfiguration.SensitivityB.SetCurrentValue(DaliComfortSense.CurrentValue);
                gwManager.SupportedConfiguration.SensitivityC.SetCurrentValue(DaliComfortSense.CurrentValue);
            }
            else if (comfortSettings.SensType == SensType.Sectors)
            {
                gwManager.SupportedConfiguration.SensitivityA.SetCurrentValue(DaliComfortSenseA.CurrentValue);
                gwManager.SupportedConfiguration.SensitivityB.SetCurrentValue(DaliComfortSenseB.CurrentValue);
                gwManager.SupportedConfiguration.SensitivityC.SetCurrentValue(DaliComfortSenseC.CurrentValue);
            }
            else
            {
                gwManager.SupportedConfiguration.SensitivityA.SetCurrentValue(Sensitivity.Medium);
                gwManager.SupportedConfiguration.SensitivityB.SetCurrentValue(Sensitivity.Medium);
                gwManager.SupportedConfiguration.SensitivityC.SetCurrentValue(Sensitivity.Medium);
            }

            comfortSettings.Lux = DaliComfortLux.CurrentValue;
            // Lux is stored and pushed to the gateway without a capability check; LuxMax is stored
            // but not pushed.
            gwManager.SupportedConfiguration.LightLevelChannel1.SetCurrentValue(DaliComfortLux.CurrentValue);
            // Basic devices have no max-lux slider, so LuxMax is forced to Max and the hidden
            // slider's value is ignored.
            comfortSettings.LuxMax = LightLevel.Unused;
            if (viewModel.IsDaliComfortSupported)
            {
                comfortSettings.LuxMax = DaliComfortLuxMax.CurrentValue;
            }

            // The remaining fields follow one pattern: when the gateway product supports the
            // feature, the slider value is stored in the preset and set as the gateway
            // configuration's current value. Otherwise the preset field keeps what it held before.
            if (gwManager.Product.IsTimeSupported)
            {
                comfortSettings.Light = DaliComfortLight.CurrentValue;
                gwManager.SupportedConfiguration.TimeChannel1.SetCurrentValue(DaliComfortLight.CurrentValue);
            }

            if (gwManager.Product.IsStandbyTimeSupported)
            {
                comfortSettings.Standby = DaliComfortStandby.CurrentValue;
                gwManager.SupportedConfiguration.Standby.SetCurrentValue(DaliComfortStandby.CurrentValue);
            }

            if (gwManager.Product.IsStandbyPercentSupported)
            {
                comfortSettings.StandbyPercent = DaliComfortStandbyPercent.CurrentValue;
                gwManager.SupportedConfiguration.StandbyPercent.SetCurrentValue(DaliComfortStandbyPercent.CurrentValue);
            }

            if (gwManager.Product.IsHvacTimeSupported)
            {
                comfortSettings.HVAC = DaliComfortHvac.CurrentValue;
                gwManager.SupportedConfiguration.Hvac.SetCurrentValue(DaliComfortHvac.CurrentValue);
            }

            if (gwManager.Product.IsCutOffSupported)
            {
                comfortSettings.CutOff = DaliComfortCutOff.CurrentValue;
                gwManager.SupportedConfiguration.CutOff.SetCurrentValue(DaliComfortCutOff.CurrentValue);
            }

            if (gwManager.Product.IsNightPresenceSupported)
            {
                comfortSettings.NightPresence = DaliComfortNightPresence.CurrentValue;
                gwManager.SupportedConfiguration.NightPresence.SetCurrentValue(DaliComfortNightPresence.CurrentValue);
            }

            // The night absence standby timer flag is written only together with night absence, so
            // devices without night absence keep the flag as it was stored.
            if (gwManager.Product.IsNightAbsenceSupported)
            {
                comfortSettings.NightAbsence = DaliComfortNightAbsence.CurrentValue;
                gwManager.SupportedConfiguration.NightAbsence.SetCurrentValue(DaliComfortNightAbsence.CurrentValue);
                comfortSettings.NightAbsenceStandbyTimerOn = DaliComfortNightAbsenceStandbyTimerCheckBox.Checked;
                gwManager.SupportedConfiguration.NightAbsenceStandbyTimerActive = DaliComfortNightAbsenceStandbyTimerCheckBox.Checked;
            }
        }

        /// <summary>
        /// On maps to true, Off to false, and any other text, including NoChange, to null, meaning
        /// no change.
        /// </summary>
        bool? StringToIlluminationMode(string value)
        {
            // Comparison is by string value against the localised texts.
            if (value.Equals(Localization.Current.On))
            {
                return true;
            }
            else if (value.Equals(Localization.Current.Off))
            {
                return false;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Any text that is not Corridor or NoChange maps to Room.
        /// </summary>
        Mode StringToMode(string value)
        {
            // Example: RoomControl, or any text not recognised, gives Mode.Room; only the NoChange
            // text gives Mode.NoChange.
            if (value.Equals(Localization.Current.CoridorControl))
            {
                return Mode.Corridor;
            }
            else if (value.Equals(Localization.Current.NoChange))
            {
                return Mode.NoChange;
            }
            else
            {
                return Mode.Room;
            }
        }

        /// <summary>
        /// Any text that is not HVAC, CutOff or NoChange maps to Light.
        /// </summary>
        Relay StringToRelay(string value)
        {
            // Example: RelayLight gives Relay.Light, and so does any text that is not recognised.
            if (value.Equals(Localization.Current.RelayHVAC))
            {
                return Relay.HVAC;
            }
            else if (value.Equals(Localization.Current.RelayCutOff))
            {
                return Relay.CutOff;
            }
            else if (value.Equals(Localization.Current.NoChange))
            {
                return Relay.NoChange;
            }
            else
            {
                return Relay.Light;
            }
        }

        /// <summary>
        /// Any text other than 1+2 or NoChange maps to all zones.
        /// </summary>
        Zones StringToZones(string value)
        {
            // Example: 1+2+3 gives Zones3, and so would any text that is not recognised.
            if (value.Equals("1+2"))
            {
                return Zones.Zones2;
            }
            else if (value.Equals(Localization.Current.NoChange))
            {
                return Zones.NoChange;
            }
            else
            {
                return Zones.Zones3;
            }
        }

        ZoneMode StringToZone3ModeCommand(string value)
        {
            // When daylight control covers zones 1+2+3, zone three belongs to the daylight group
            // and is always stored as NoChange, whatever its spinner shows; the zone spinner
            // handler hides it for the same reason.
            if (DlcZoneSpinner.CurrentItem.Equals("1+2+3"))
            {
                return ZoneMode.NoChange;
            }
            else if (value.Equals(Localization.Current.Auto))
            {
                return ZoneMode.Auto;
            }
            else if (value.Equals(Localization.Current.GetLocalizedEnumValue(ZoneMode.SemiAuto)))
            {
                return ZoneMode.SemiAuto;
            }
            else
            {
                return ZoneMode.NoChange;
            }
        }

        ZoneMode StringToZone4ModeCommand(string value)
        {
            // Same mapping as zone three, without the daylight-zone override.
            if (value.Equals(Localization.Current.Auto))
            {
                return ZoneMode.Auto;
            }
            else if (value.Equals(Localization.Current.GetLocalizedEnumValue(ZoneMode.SemiAuto)))
            {
                return ZoneMode.SemiAuto;
            }
            else
            {
                return ZoneMode.NoChange;
            }
        }

        ZoneMode StringToDLModeCommand(string value)
        {
            // Used for the daylight group spinner, with the same mapping as zone four.
            if (value.Equals(Localization.Current.Auto))
            {
                return ZoneMode.Auto;
            }
            else if (value.Equals(Localization.Current.GetLocalizedEnumValue(ZoneMode.SemiAuto)))
            {
                return ZoneMode.SemiAuto;
            }
            else
            {
                return ZoneMode.NoChange;
            }
        }

        /// <summary>
        /// Any text that is not Single or Sectors maps to NoChange.
        /// </summary>
        SensType StringToSensType(string value)
        {
            // Example: the Sectors text gives SensType.Sectors, while NoChange or text that is not
            // recognised gives NoChange.
            if (value.Equals(Localization.Current.Single))
            {
                return SensType.Single;
            }
            else if (value.Equals(Localization.Current.Sectors))
            {
                return SensType.Sectors;
            }
            else
            {
                return SensType.NoChange;
            }
        }

        DaylightControl? StringToDaylightControl(string value)
        {
            // Daylight control is only written when the R11 features are active; otherwise it is
            // null, so no change is sent.
            if (DaliComfortR11FeaturesCheckBox.Checked)
            {
                // Example: with R11 checked, the Active label gives Active and the NotActive label
                // gives NoActive; any other text falls through to null.
                if (value == Localization.Current.DaylightControlPickerActive)
                {
                    return DaylightControl.Active;
                }
                else if (value == Localization.Current.DaylightControlPickerNotActive)
                {
                    return DaylightControl.NoActive;
                }
            }

            return null;
        }

        public void FinishView()
        {
        }

        /// <summary>
        /// Activity is null while the fragment is detached, so this can be null.
        /// </summary>
        public Context ViewContext => Activity;

        /// <summary>
        /// This forwards to the shared interactor, so the value lasts beyond this fragment.
        /// </summary>
        public ZoneMode DaylightZoneMode
        {
            // Reads and writes go straight to MainViewModelInteractor.Instance; the fragment keeps
            // no copy.
            get => MainViewModelInteractor.Instance.DaylightZoneMode;
            set
            {
                MainViewModelInteractor.Instance.DaylightZoneMode = value;
            }
        }

        /// <summary>
        /// Called by the LED spinner handler with the selected label, and the resulting command
        /// goes to the shared interactor.
        /// </summary>
        public void SetSwissGuardLedState(string ledString)
        {
            // Any text other than the localised On switches the LED off.
            MainViewModelInteractor.Instance.SG180PresenceMasterLedCommand = ledString == Localization.Current.On ? Command.IndicationOn : Command.IndicationOff;
        }
        
        /// <summary>
        /// Reads the controls into currentSettings and then sends them to the device.
        /// </summary>
        public async Task Send(string currentSectors)
        {
            // UpdateSettings runs before the first await, so the preset sent holds the screen's
            // values at the moment Send was called.
            UpdateSettings();
            await viewModel.SendConfiguration(currentSettings);
        }

        public async Task SendBroadcastCommand(bool isDown, bool isPlus)
        {
            // Press and release both go through the interactor, which receives the press state and
            // the plus or minus choice.
            await MainViewModelInteractor.Instance.SendBroadcastLuxCommand(isDown, isPlus);
        }

        /// <summary>
        /// Example: SendCommand(Command.LuxPlus) posts with delay 0, so the command is queued to
        /// run as soon as the handler's looper is free.
        /// </summary>
        public void SendCommand(Command cmd, long delay = 0)
        {
            // The command runs on the handler's thread after delay milliseconds, and the default
            // of zero posts it at once.
            DelayHandler.PostDelayed(async () =>
            {
                // The posted lambda is async void, so the handler's looper moves on to other work
                // without waiting for the command to finish.
                await ViewModel.SendCommand(cmd);
            }, delay);

        }
    }
}

/*
 * Holds the app's user-facing texts as public string fields of Language, so screens read labels
 * from one object rather than from literal strings. The base class declares the fields and an
 * empty virtual Init, and no field has an initializer, so a plain Language instance leaves every
 * field null. EnglishLanguage overrides Init and assigns the English texts with plain assignments.
 * A caller must construct the subclass and call Init before reading any field, or it reads null. A
 * further language means another subclass whose Init assigns the same fields; any field it leaves
 * out stays null for that language.
 */
using System;
using System.Reflection;

namespace Selderex.Data
{
	/// <summary>
	/// The fields are public and mutable, not properties, so any code holding the instance can
	/// overwrite a text after Init has run.
	/// </summary>
	public class Language
	{
		/// <summary>
		/// Each field here is set in EnglishLanguage.Init by name, so a new field needs a matching
		/// assignment in each subclass's Init, or it stays null in that language.
		/// </summary>
		public string Ok;
		public string TabCommand;
		public string TabPresets;
		public string TabInstallation;
		public string TabConfiguration;
		public string TabSettings;

		/// <summary>
		/// InformationPageTitle and InformationPageInformation are separate fields although English
		/// gives both "Information", so changing one leaves the other as it is.
		/// </summary>
		public string InformationPageLegalTerms;
		public string InformationPageInformation;
		public string InformationPageTitle;
		public string InformationPageNameApp;
		public string InformationPageAppVersion;
		public string InformationPageLibVersion;
		public string InformationPageLegalNotice;
		public string InformationPageCopyright;
		public string InformationPageNotConnected;
		/// <summary>
		/// The location-service popup and the runtime-permission popup each have their own title
		/// and text fields, so the two cases can be worded differently even though English repeats
		/// the same sentences for both.
		/// </summary>
		public string LocationPopupServiceTitle;
		public string LocationPopupServiceText;
		public string LocationPopupRuntimePermissionTitle;
		public string LocationPopupRuntimePermissionText;
		 /// <summary>
		 /// These two warnings are complete sentences, so they can be shown on their own in place
		 /// of an empty list.
		 /// </summary>
		 public string InstallationScreenEmptyWarn;
		 public string PresetsScreenEmptyWarn;

		public string ServiceListConnections;
		public string ServiceListNotConnection;
		/// <summary>
		/// Multi-line texts such as this one carry their line breaks as \n inside the string. The
		/// view must render newlines for the numbered steps to appear on separate lines.
		/// </summary>
		public string ServiceListUniversalRCInfo;
		 public string SwitchOnBt;

		/// <summary>
		/// The English text puts escaped double quotes around the menu path "Check Status -&gt;
		/// Version", so the quotes appear literally on screen.
		/// </summary>
		public string R11FeaturesInformationText;
		public string ActivateR11FeaturesTitle;

		/// <summary>
		/// The plain title and the A, B and C variants are separate fields, so each slider can
		/// carry its own label.
		/// </summary>
		public string SensSliderTitle;
		public string SensSliderATitle;
		public string SensSliderBTitle;
		public string SensSliderCTitle;
		public string NightPresenceTitle;
		public string NightAbsenceTitle;
		public string StandbyTimerNightAbsenceTitle;
		public string LuxSliderTitle;
		public string LuxButton;
		public string TimeSliderTitle;

		// Technology screen
		public string ProductsPageTitle;
		public string TechnologyPageTitle;
		public string TechnologyPageDescription;
		public string TechnologyPageGreenText1;
		public string TechnologyPageGreenText2;
		public string TechnologyPageGreenText3;
		public string TechnologyPageBlueText1;
		public string TechnologyPageBlueText2;
		public string TechnologyPageBlueText3;
		public string TechnologyPageOrangeText1;
		public string TechnologyPageOrangeText2;
		public string TechnologyPageOrangeText3;
		public string TechnologyPageRedText1;
		public string TechnologyPageRedText2;
		public string TechnologyPageRedText3;
		public string TechnologyPageWhiteText1;
		public string TechnologyPageWhiteText2;
		public string TechnologyPageWhiteText3;

		// Settings screen
		public string SettingsPageConnection;
		/// <summary>
		/// SettingsPageConnected and SettingsPageNotConnected are separate from
		/// SettingsPageNeverConnected and SettingsPageLastConnected, so connection state and
		/// connection history can be worded apart.
		/// </summary>
		public string SettingsPageConnected;
		public string SettingsPageNotConnected;
		public string SettingsPageTalmevexLabel;
		public string SettingsPagePersonalize;
		public string SettingsPagePressToConnect;
		/// <summary>
		/// The text holds the composite-format placeholder {0}, so it has to go through
		/// String.Format with one argument. Shown raw, the braces appear on screen, and
		/// String.Format with no argument throws a FormatException.
		/// </summary>
		public string SettingsPageLastConnected;
		public string SettingsPageNeverConnected;

		// Mode screen
		public string ModesPageTitle;
		/// <summary>
		/// Each mode button uses three lines: the mode name, its automatic behaviour and its
		/// push-button behaviour. In English only the corridor mode's third line differs from the
		/// others.
		/// </summary>
		public string ModeButtonAutoText1;
		public string ModeButtonAutoText2;
		public string ModeButtonAutoText3;
		public string ModeButtonSemiAutoText1;
		public string ModeButtonSemiAutoText2;
		public string ModeButtonSemiAutoText3;
		public string ModeButtonCorridorText1;
		public string ModeButtonCorridorText2;
		public string ModeButtonCorridorText3;

		// Setup screen
		public string EasySetupPageSituation;
		public string EasySetupPageLamp;

		// Footer
		public string FooterConnected;
		public string FooterNotConnected;

		// Products screen
		public string Sheet;
		public string SelectProduct;
		public string ChangeProduct;

		// Auto settings
		public string Aus6h;
		public string Ein6h;
		public string Automatic;
		public string Holiday;
		public string Test;
		public string TestOn;
		public string TestOff;
		public string TestExchange;
		public string OnOff;
		public string PushShort;
		public string PushLong;

		/// <summary>
		/// The two channel toggles and the LED toggle are separate fields, so each button can be
		/// labelled on its own.
		/// </summary>
		public string LightOnOffChannel1;
		public string LightOnOffChannel2;
		public string IndicationOnOff;

		// Sensitivity
		public string SensitivityMin;
		public string SensitivityDistance6m;
		public string SensitivityDistance8m;
		public string SensitivityMax;
		public string SensitivitySens1;
		public string SensitivitySens2;
		public string SensitivitySens3;
		public string SensitivitySens4;
		public string SensitivityOff;

		//light sensors
		public string LightLevelMin;
		public string LightLevelLearn;
		public string LightLevelLux20;
		public string LightLevelLux25;
		public string LightLevelLux50;
		public string LightLevelLux75;
		public string LightLevelLux100;
		public string LightLevelLux150;
		public string LightLevelLux200;
		public string LightLevelLux250;
		public string LightLevelLux300;
		public string LightLevelLux400;
		public string LightLevelLux500;
		public string LightLevelLux700;
		public string LightLevelLux800;
		public string LightLevelLux900;
		public string LightLevelLux2000;
		public string LightLevelLux600;
		public string LightLevelLux1000;
		public string LightLevelLuxEndless;

		// Time sensor
		public string TimeImpulse;
		public string TimeImpulse20s;
		public string TimeImpulse60s;
		public string TimeT10s;
		public string TimeT30s;
		public string TimeT1min;
		public string TimeT2min;
		public string TimeT4min;
		public string TimeT6min;
		public string TimeT10min;
		public string TimeT20min;
		public string TimeT5min;
		public string TimeT15min;
		public string TimeT30min;
		public string TimeT45min;
		public string TimeT60min;
		public string TimeTOff;
		public string TimeTOn;

		// Percent slider
		public string Percent0;
		public string Percent5;
		public string Percent10;
		public string Percent15;
		public string Percent20;
		public string Percent25;
		public string Percent30;
		public string Percent35;
		public string Percent40;
		public string Percent45;
		public string Percent50;
		public string Percent55;
		public string Percent60;
		public string Percent65;
		public string Percent70;
		public string Percent75;
		public string Percent80;
		public string Percent85;
		public string Percent90;
		public string Percent95;
		public string Percent100;

		// Save pop up
		public string Cancel;
		public string EnterName;

		// Device values in popup
		public string StatusPopupChannel1;
		public string StatusPopupChannel2;
		public string StatusPopupTime1;
		public string StatusPopupTime2;
		public string StatusPopupTime3;
		public string StatusPopupTime4;
		public string StatusPopupBurnIn;
		public string StatusPopupLuxLevel;
		public string StatusPopupMode;
		public string StatusPopupMinimumOrOff;
		public string StatusPopupDaylightZonesSwitch;
		public string StatusPopupAutoSemiDaylightZones;
		public string StatusPopupAutoSemiZone2;
		public string StatusPopupAutoSemiZone3;
		public string StatusPopupCalibration;
		public string StatusPopupVersion;

		/// <summary>
		/// These four are single generic words, so any screen can reuse them.
		/// </summary>
		public string Status;
		public string Response;
		public string Select;
		public string Request;

		//installation
		public string DLCPopupTitle;
		public string Teach;
		public string Calibration;
		public string Lux;
		public string SetLux;
		public string SetLuxMax;
		public string Yes;
		public string No;
		public string MinLight;
		public string LuxMax;
		public string Zone;
		public string Dim;
		public string Auto;
		public string SemiAuto;
		public string Scene;
		public string Scenes;
		public string ScenesPopupTitle;
		public string RecallScene;
		public string BuildZonesPopupTitle;
		public string Finished;
		public string DaylightGroup;
		public string DaylightGroupMultizone;
		public string Daylight;
		public string Send;


		/// <summary>
		/// The confirmation question is a field of its own, separate from the FactoryReset button
		/// label.
		/// </summary>
		public string FactoryReset;
		public string FactoryResetAreYouSure;

		/// <summary>
		/// In English these hold the action words "Stop" and "Start" rather than state names.
		/// </summary>
		public string BurnInOff;
		public string BurnInOn;

		//configuration
		public string Mode;
		public string Pet;
		public string Sectors;
		public string Single;
		public string On;
		public string OnOnly;
		public string Off;
		public string Relay;
		public string SelectMode;
		public string SelectRelay;
		public string SelectDaylightGroup;


		/// <summary>
		/// These are the entries of the installation menu. The learning entry's English text is the
		/// same as LearningEnOcean, but the two are separate fields.
		/// </summary>
		public string InstallationConfigureMode;
		public string InstallationBuildZones;
		public string InstallationChangeZones;
		public string InstallationCheckStatus;
		public string InstallationLearningEnOcean;

		public string RoomControl;
		/// <summary>
		/// CoridorControl and ModeCorridor carry the same English text, as do RoomControl and
		/// ModeRoom, but they are separate fields, so one can change without the other.
		/// </summary>
		public string CoridorControl;
		public string ThreeZones;
		public string TwoZones;
		public string CutOff;
		public string HVAC;
		public string Light;
		public string Standby;
		public string StandbyPercent;

		/// <summary>
		/// The instruction texts are whole paragraphs with \n-separated numbered steps. Button
		/// names are written inside them as escaped quoted text, so changing a button label field
		/// does not change the instruction that mentions it.
		/// </summary>
		public string NoPdfViewer;
		public string UpdatingRC;
		public string InstallationInstruction;
		public string InstallationInstructionDuo;
		public string ChangeZonesInstruction;
		public string BuildZonesInstruction;
		public string StatusRequestInstruction;
		public string CalibrationInstruction;
		public string LuxMaxInstruction;

		public string NextLuminaire;
		public string Zone1NearWindow;
		public string SecondaryZone;
		public string Zone3ConfigureAsSecondaryZone;
		/// <summary>
		/// This statement declares four fields, and Init assigns each of them separately.
		/// </summary>
		public string Zone1,Zone2,Zone3,Zone4;

		public string AllZones;

		public string Illuminance;
		public string IlluminanceFineAdjustment;
		public string StandbyIlluminance;
		public string LuxMeasurement;
		public string CalibrateLightSensor;

		/// <summary>
		/// All three read "no change" in English but stay separate fields, so each picker's
		/// placeholder can be reworded on its own.
		/// </summary>
		public string TimeUnused;
		public string LightLevelUnused;
		public string NoChange;

		public string ZoneModeSemiAuto;

		/// <summary>
		/// The relay labels are separate from the plain HVAC and CutOff fields, even where the
		/// English text is the same.
		/// </summary>
		public string RelayLight;
		public string RelayHVAC;
		public string RelayCutOff;

		public string AllowScreenLock;
		/// <summary>
		/// This statement declares two fields. In English they read "Unlock" and "Lock", the same
		/// words used for steps 1 and 3 of LightTuningInstructions.
		/// </summary>
		public string StartSetting, StopSetting;


		public string EnterLux;
		public string LuxAtDesk;
		public string CurrentLux;
		public string LuxAtDeskInfo;
		public string DeskZone;
		public string DaylightControlActive;

		/// <summary>
		/// This statement declares the picker's two choices as one pair, and a caller shows one of
		/// them by daylight-control state.
		/// </summary>
		public string DaylightControlPickerActive,DaylightControlPickerNotActive;

		/// <summary>
		/// LearningEnOceanInfo carries a ten-second window and the meaning of the LED colours
		/// inside its text, so those details live in the language data rather than in code.
		/// </summary>
		public string LearningEnOcean;
		public string LearningEnOceanInfo;
		public string LearningEnOceanDailyZones;
		public string LearningEnOceanZone;
		public string LearningEnOceanZone3;
		public string LearningEnOceanZone4;
		public string LearningEnOceanSecondaryZone;
		public string LearningEnOceanSecondaryZoneInfo;

		//test screen
		public string LightTuning;
		public string LightTuningInstructions;
		public string CorridorInstructions;

		public string NightLevel;

		/// <summary>
		/// This statement declares three short labels, and the line below declares two longer
		/// configuration labels. All five are assigned separately in Init.
		/// </summary>
		public string Save,Load,Data;
		public string SaveConfiguration,LoadConfiguration;

		public string DefaultConfiguration;

		public string DaylightZones;
		public string SensType;
		public string Function;
		public string EcoSetting;
		public string ExtEcoSettingEnable;
		public string ExtEcoSettingDisable;
		public string Channel1;
		public string Channel2;
		public string ExternalPushButtons;
		public string General;
		public string DLCZones;
		public string MinIllumination;
		public string SecondaryZones;
		public string Timer;
		public string BatteryLevel;
		public string DetectionLed;
		public string SendEmail;
		public string ZonesZones2;
		public string ZonesZones3;

		public string SettingsNamePlaceholder;

		public string TimeLight;
		public string TimeHVAC;
		public string TimeCutOff;
		public string TimeStandby;

		public string SensTypeSingle;
		public string SensTypeSectors;
		public string ModeRoom;
		public string ModeCorridor;

		public string PetCommandOn;
		public string PetCommandOff;

		/// <summary>
		/// The DALI relay title and detail are separate from the two short relay labels under them.
		/// </summary>
		public string DaliRelaisTitle;
		public string DaliRelaisDetail;
		public string DaliHlk;
		public string DaliCutOf;

		/// <summary>
		/// Does nothing in the base class, so a Language created directly keeps every field null. A
		/// subclass overrides it to assign its texts, and the caller has to invoke it after
		/// construction.
		/// </summary>
		public virtual void Init(bool app) {
		}

	}


	/// <summary>
	/// English language.
	/// </summary>
	public class EnglishLanguage : Language {

		/// <summary>
		/// Assigns the English texts by plain assignment, with no lookups or branches. A second
		/// call sets the same values again and overwrites any edits callers made to the fields in
		/// between.
		/// </summary>
		public override void Init(bool app) {
			Ok = "Ok";
			TabCommand = "Command";
			TabPresets = "Presets";
			TabInstallation = "Installation";
			TabConfiguration = "Configuration";
			TabSettings = "Settings";
			InformationPageLegalTerms = "Legal terms";
			InformationPageInformation = "Information";
			InformationPageTitle = "Information";
			InformationPageNameApp = "Universal RC APP";
			InformationPageAppVersion = "Version APP";
			InformationPageLibVersion = "Version Universal RC";
			InformationPageLegalNotice = "Legal Terms";
			InformationPageCopyright = "Copy right";
			InformationPageNotConnected = "not connected";
			// The title and text are set the same for both popups in English.
			LocationPopupServiceTitle= "Connection with URC only possible with activated location";
			LocationPopupServiceText = "To search BLE devices the location services must be activated. This app does not transmit any location of the user.";
			LocationPopupRuntimePermissionTitle= "Connection with URC only possible with activated location";
			LocationPopupRuntimePermissionText = "To search BLE devices the location services must be activated. This app does not transmit any location of the user.";
			InstallationScreenEmptyWarn = "This product has no installation parameters";
			PresetsScreenEmptyWarn = "This product has no presets";
			ServiceListConnections = "Connection";
			ServiceListNotConnection = "Not connected";
			// The \n splits this into two numbered lines: "1. Switch on Universal RC" and "2.
			// Connect Universal RC".
			ServiceListUniversalRCInfo = "1. Switch on Universal RC\n2. Connect Universal RC";
			SwitchOnBt = "Switch on Bluetooth";
			R11FeaturesInformationText = "Detectors from version R11 support additional functions. \n\nThe version of the detector can be queried by \"Check Status -> Version\"";
			ActivateR11FeaturesTitle = "Activate R11 features";
			SensSliderTitle = "Sens";
			SensSliderATitle = "Sens A";
			SensSliderBTitle = "Sens B";
			SensSliderCTitle = "Sens C";
			NightPresenceTitle = "Night Presence %";
			NightAbsenceTitle = "Night Absence %";
			StandbyTimerNightAbsenceTitle = "Standby Timer for Night Absence";
			LuxSliderTitle = "Lux";
			LuxButton = "Lux";
			TimeSliderTitle = "Time";

			ProductsPageTitle = "Product selection";
			TechnologyPageTitle = "Technology";
			TechnologyPageDescription = "The innovative combination of RF and PIR technology, the sensitivity can be optimally angpasst the situation";
			TechnologyPageGreenText1 = "Maximum sensitivity (HF / PIR)";
			TechnologyPageGreenText2 = "On when HF or PIR";
			TechnologyPageGreenText3 = "Off when no HF and no PIR";
			TechnologyPageBlueText1 = "Sensitive (HF)";
			TechnologyPageBlueText2 = "On when HF";
			TechnologyPageBlueText3 = "Off when no RF";
			TechnologyPageOrangeText1 = "Normal (PIR, HF / PIR)";
			TechnologyPageOrangeText2 = "On when PIR";
			TechnologyPageOrangeText3 = "Off when no HF and no PIR";
			TechnologyPageRedText1 = "Robust (PIR)";
			TechnologyPageRedText2 = "On when PIR";
			TechnologyPageRedText3 = "Off when no PIR";
			TechnologyPageWhiteText1 = "Very robust (HF + PIR)";
			TechnologyPageWhiteText2 = "On when HF and PIR";
			TechnologyPageWhiteText3 = "Off when no HF or no PIR";

			// Settings screen
			SettingsPageConnection = "Connection";
			SettingsPageConnected = "Connected";
			SettingsPageNotConnected = "Never connected";
			SettingsPageTalmevexLabel = "Universal RC name";
			SettingsPagePersonalize = "Personalize";
			SettingsPagePressToConnect = "Press to connect";
			// A caller formats this with one value. For example,
			// String.Format(SettingsPageLastConnected, x) replaces {0} with x's string form.
			SettingsPageLastConnected = "Last connected {0}";
			SettingsPageNeverConnected = "Never connected";

			// Mode screen
			ModesPageTitle = "Mode";
			ModeButtonAutoText1 = "Auto Mode";
			ModeButtonAutoText2 = "Automatic On / Off";
			ModeButtonAutoText3 = "Push button: On / Off";
			ModeButtonSemiAutoText1 = "Semi-Auto Mode";
			ModeButtonSemiAutoText2 = "Manual switch On, automatic Off";
			ModeButtonSemiAutoText3 = "Push button: On / Off";
			ModeButtonCorridorText1 = "Corridor Mode";
			ModeButtonCorridorText2 = "Automatic On / Off";
			ModeButtonCorridorText3 = "Push button: only On";

			// Setup screen
			EasySetupPageSituation = "Situation";
			EasySetupPageLamp = "Luminaire";

			// Footer
			FooterConnected = "Universal RC connected";
			FooterNotConnected = "Universal RC not connected";

			// Products screen
			Sheet = "Datasheet";
			SelectProduct = "Select Product";
			ChangeProduct = "Change product";


			// Auto settings
			Aus6h = "6h off";
			Ein6h = "6h on";
			Automatic = "Automatic";
			Holiday = "Holiday";
			Test = "Test mode";
			TestOn = "Test on";
			TestOff = "Test off";
			TestExchange = "Test on/off";
			OnOff = "On/Off";
			PushShort = "Short";
			PushLong = "Long";

			LightOnOffChannel1 = "On/Off Ch1";
			LightOnOffChannel2 = "On/Off Ch2";
			IndicationOnOff = "LED";


			// Sensitivity
			SensitivityMin = "40%";
			SensitivityDistance6m = "60%";
			SensitivityDistance8m = "80%";
			SensitivityMax = "Max";
			SensitivitySens1 = "Min";
			SensitivitySens2 = "Low";
			SensitivitySens3 = "High";
			SensitivitySens4 = "Max";
			SensitivityOff = "Off";

			//light sensors
			LightLevelMin = "Min";
			LightLevelLearn = "Learn";
			LightLevelLux20 = "20";
			LightLevelLux25 = "25";
			LightLevelLux50 = "50";
			LightLevelLux75 = "75";
			LightLevelLux100 = "100";
			LightLevelLux150 = "150";
			LightLevelLux200 = "200";
			LightLevelLux250 = "250";
			LightLevelLux300 = "300";
			LightLevelLux400 = "400";
			LightLevelLux500 = "500";
			LightLevelLux700 = "700";
			LightLevelLux800 = "800";
			LightLevelLux900 = "900";
			LightLevelLux2000 = "2000";
			LightLevelLux600 = "600";
			LightLevelLux1000 = "1000";
			LightLevelLuxEndless = "∞";


			// Time sensor
			TimeImpulse = "";
			TimeImpulse20s = "20s";
			TimeImpulse60s = "60s";
			// The escaped quote makes the displayed text 10", the seconds mark.
			TimeT10s = "10\"";
			TimeT30s = "30\"";
			// A single apostrophe marks minutes, so this shows 1'.
			TimeT1min = "1'";
			TimeT2min = "2'";
			TimeT4min = "4'";
			TimeT6min = "6'";
			TimeT10min = "10'";
			TimeT20min = "20'";
			TimeT5min = "5'";
			TimeT15min = "15'";
			TimeT30min = "30'";
			TimeT45min = "45'";
			TimeT60min = "60'";
			TimeTOff = "Off";
			TimeTOn = "∞";


			// Percent slider 
			Percent0 = "";
			Percent5 = "";
			Percent10 = "";
			Percent15 = "";
			Percent20 = "";
			Percent25 = "";
			Percent30 = "";
			Percent35 = "";
			Percent40 = "";
			Percent45 = "";
			Percent50 = "";
			Percent55 = "";
			Percent60 = "";
			Percent65 = "";
			Percent70 = "";
			Percent75 = "";
			Percent80 = "";
			Percent85 = "";
			Percent90 = "";
			Percent95 = "";
			Percent100 = "";


			// Save pop up
			Cancel = "Cancel";
			EnterName = "Enter name";


			// Device values
			StatusPopupChannel1 = "Channel 1";
			StatusPopupChannel2 = "Channel 2";
			// The timer role in brackets is part of the displayed text itself.
			StatusPopupTime1 = "Time 1 (Light timer)";
			StatusPopupTime2 = "Time 2 (HVAC timer)";
			StatusPopupTime3 = "Time 3 (Cut-Off timer)";
			StatusPopupTime4 = "Time 4 (Standby light)";
			StatusPopupBurnIn = "Burn in";
			StatusPopupLuxLevel = "Lux level";
			StatusPopupMode = "Mode";
			StatusPopupMinimumOrOff = "Minimum or off";
			StatusPopupDaylightZonesSwitch = "2/3 daylight zones";
			StatusPopupAutoSemiDaylightZones = "Auto/Semi Auto Daylight Zones";
			StatusPopupAutoSemiZone2 = "Auto/Semi Auto Zone 3";
			StatusPopupAutoSemiZone3 = "Auto/Semi Auto Zone 4";
			StatusPopupCalibration = "Calibration";
			StatusPopupVersion = "Version";
			Status = "Status";
			Response = "Response";
			Select = "Select";
			Request = "Request";

			DLCPopupTitle = "Daylight control (DLC)";

			Teach = "Teach";
			Calibration = "Calibration";
			Lux = "Lux";
			SetLux = "Set Lux";
			SetLuxMax = "Set Lux Max";
			Yes = "Yes";
			No = "No";
			MinLight = "Min light";
			LuxMax = "Lux Max";
			Zone = "Zone";
			Dim = "Dim";
			Auto = "Auto";
			SemiAuto = "Semi-Auto";


			// Scene selection popup
			Scene = "Scene";
			Scenes = "Scenes";
			ScenesPopupTitle = "Recall or save";
			RecallScene = "Scene";


			// Build zones
			BuildZonesPopupTitle = "Build zones";



			Finished = "Finish";

			DaylightGroup = "Daylight group";
			DaylightGroupMultizone = "Use zone as multi-zone";
			Daylight = "Daylight";



			Send = "Send";

			FactoryReset = "Reset";
			FactoryResetAreYouSure = "Are you sure you want to reset?";

			BurnInOff = "Stop";
			BurnInOn = "Start";


			Mode = "Mode";
			Pet = "Pet immunity";
			Sectors = "Sectors";
			Single = "Single";

			On = "On";
			OnOnly = "On only";
			Off = "Off";
			Relay = "Relay";

			SelectMode = "Select mode";
			SelectRelay = "Select Relay Functions";
			SelectDaylightGroup = "Select Daylight Group zones";

			InstallationConfigureMode = "Configure mode";
			InstallationBuildZones = "Build zones";
			InstallationChangeZones ="Change zones";

			InstallationCheckStatus = "Check status";
			InstallationLearningEnOcean= "Learning EnOcean";

			RoomControl = "Room control";
			CoridorControl = "Corridor control";
			ThreeZones = "3 Zones";
			TwoZones = "2 Zones";
			CutOff = "Cut-Off";
			HVAC = "HVAC";
			Light = "Light";
			Standby = "Standby";
			StandbyPercent = "Standby %";

			NoPdfViewer= "You do not have any PDF viewer to open Legal Terms.";
			UpdatingRC="Updating Universal RC (ca. 1 min)";

			// InstallationInstructionDuo is the same text as the final sentence of this one,
			// without the first paragraph about calibration.
			InstallationInstruction = "After build or change zones, the calibration is activated. \n\nPoint URC to detector while pushing a button.";
			InstallationInstructionDuo = "Point URC to detector while pushing a button.";
			ChangeZonesInstruction = "1. Press \"Next Luminaire\" until the desired luminaire is on\n2. Select new zone\n3. Press \"Finish\" if all changes are done";
			// Six steps separated by \n. Steps 3 and 5 make a loop that repeats until every light
			// is defined.
			BuildZonesInstruction = "1. Wait until all lights are off (addressed)\n2. First addressed light turns on again\n3. Define zone\n4. Next light turns on\n5. Repeate step 3 until all lights are defined (yellow LED)\n6. Press \"Finish\"";
			StatusRequestInstruction = "Select a value and push send. The detector indicates the status with the number of flashes of the LED";
			CalibrationInstruction = "Calibration adjusts each zone of the daylight group automatically.";
			LuxMaxInstruction = "Lux Max is the maximal output of the luminaire. Set this value to make the DLC more robust.";
			NextLuminaire = "Next luminaire";
			Zone1NearWindow = "Zone 1 is near to windows";
			SecondaryZone = "Secondary Zone (on/off)";
			Zone3ConfigureAsSecondaryZone = "Define zone 3 as daylight zone or secondary zone by configuration.";
			Zone1 = "Zone 1";
			Zone2 = "Zone 2";
			Zone3 = "Zone 3";
			Zone4 = "Zone 4";
			AllZones = "All zones";
			Illuminance = "Illuminance";
			IlluminanceFineAdjustment = "Illuminance fine adjustment";
			StandbyIlluminance = "Standby Illuminance";
			LuxMeasurement = "Lux measurement";
			CalibrateLightSensor = "Calibrate light sensor URC";
			TimeUnused = "no change";
			LightLevelUnused = "no change";
			NoChange = "no change";

			ZoneModeSemiAuto = "Semi-Auto";

			// RelayLight names zone 4, while RelayHVAC and RelayCutOff reuse the same words as
			// HVAC and CutOff.
			RelayLight = "Light zone 4";
			RelayHVAC = "HVAC";
			RelayCutOff = "Cut-Off";
			AllowScreenLock = "Allow screen lock";
			StartSetting = "Unlock";
			StopSetting = "Lock";

			EnterLux = "Enter Lux";
			LuxAtDesk = "Lux at Desk";
			CurrentLux = "Current Lux";
			LuxAtDeskInfo = "The Daylight control will be adjusted based on the values measured at desk";
			DeskZone = "Desk Zone";
			DaylightControlActive = "DLC";
			DaylightControlPickerActive = "Daylight control active";
			DaylightControlPickerNotActive = "No daylight control";

			LearningEnOcean= "Learning EnOcean";
			LearningEnOceanInfo = "1. Select zone\n2. Press EnOcean Button within 10sec\n3. Response:\n  green LED clears: button learned\n  1x red LED: button deleted\n4. Press finish";
			LearningEnOceanDailyZones= "Daylight group";
			LearningEnOceanZone= "Zones 1 2 (3)";
			LearningEnOceanZone3= "Zone 3";
			LearningEnOceanZone4= "Zone 4";
			LearningEnOceanSecondaryZone= "Secondary Zone";
			LearningEnOceanSecondaryZoneInfo= "Define zone 3 via configuration as zone in the daylight group or secondary zone.";


			//test screen
			LightTuning = "Light tuning";
			// The three steps pair with StartSetting ("Unlock") and StopSetting ("Lock"), with the
			// standby level set in between.
			LightTuningInstructions = "1. Unlock (green LED on, programing mode)\n2. Set Standby level\n3. Lock (green LED off, operating mode)";
			CorridorInstructions = "In corridor mode the button Night Level switches between presence and absence level:\ngreen LED flashes: presence level\nred LED flashes: absence level";
			NightLevel = "Night Level";

			Save = "Save";
			Load = "Load";
			Data = "Data";
			SaveConfiguration = "Save configuration";
			LoadConfiguration = "Load configuration";

			DefaultConfiguration = "Default";

			DaylightZones = "Daylight zones";
			SensType = "Sens Type";
			Function = "Function";
			EcoSetting = "Eco setting";
			ExtEcoSettingEnable = "Enable independent of ambient";
			ExtEcoSettingDisable = "Disable when ambient Lux > Lux threshold";
			Channel1 = "Channel 1";
			Channel2 = "Channel 2";
			ExternalPushButtons = "External Push Buttons";
			General = "General";
			DLCZones = "DLC Zones";
			MinIllumination = "Min. Illumination";
			SecondaryZones = "Secondary Zones";
			Timer = "Timer";
			BatteryLevel = "Battery URC";
			DetectionLed = "Detection LED";
			SendEmail = "Send email";
			// The zone-combination labels list the zone numbers joined by "+", so ZonesZones3
			// shows "1+2+3".
			ZonesZones2 = "1+2";
			ZonesZones3 = "1+2+3";

			SettingsNamePlaceholder = "Name";
			TimeLight = "Time light";
			TimeHVAC = "Time HVAC";
			TimeCutOff = "Time Cut-Off";
			TimeStandby = "Time Standby";

			SensTypeSingle = "Single";
			SensTypeSectors= "Sectors";
			ModeRoom = "Room control";
			ModeCorridor = "Corridor control";

			PetCommandOn = "Pet on";
			PetCommandOff = "Pet off";

			// DaliHlk and DaliCutOf reuse the texts "HVAC" and "Cut-Off".
			DaliRelaisTitle = "DALI Relais Modul";
			DaliRelaisDetail = "To switch light, the DALI Relais Module is addressed to a light zone.";
			DaliHlk = "HVAC";
			DaliCutOf = "Cut-Off";

		}

	}



}

// Resource ids of the app's Android resources (Resources/), in the form the Android build writes them.
namespace Selderex.Droid
{
	public partial class Resource
	{
		public partial class Animation
		{
			public const int slide_left_enter = 0x7f050000;
			public const int slide_left_exit = 0x7f050001;
			public const int slide_right_enter = 0x7f050002;
			public const int slide_right_exit = 0x7f050003;
		}

		public partial class Attribute
		{
			public const int ccb_visibletext = 0x7f010001;
			public const int fontName = 0x7f010006;
			public const int popupwindow_height = 0x7f010005;
			public const int seekbar_color_when_disabled = 0x7f010004;
			public const int seekbar_color_when_enabled = 0x7f010003;
			public const int show_caption = 0x7f010000;
			public const int swipeable = 0x7f010002;
		}

		public partial class Color
		{
			public const int GrayThirdShadeTextLight = 0x7f060003;
			public const int GreyTranspDark = 0x7f060005;
			public const int SelderexBlue = 0x7f060004;
			public const int TabIndicator = 0x7f060006;
			public const int WhiteDisabled = 0x7f06000c;
			public const int WhiteFull = 0x7f06000a;
			public const int WhiteInactive = 0x7f06000b;
			public const int colorPrimary = 0x7f060000;
			public const int dots_indicator_disabled = 0x7f060002;
			public const int dots_indicator_enabled = 0x7f060001;
			public const int grey = 0x7f060009;
			public const int spinner_deep = 0x7f060008;
			public const int spinner_light = 0x7f060007;
		}

		public partial class Dimension
		{
			public const int SmallPadding = 0x7f070000;
			public const int TabPaddingWidth = 0x7f070001;
			public const int button_padding_horizontal = 0x7f070002;
			public const int general_normal_and_progress_text_size = 0x7f070003;
			public const int general_seekbar_horizontal_padding = 0x7f070004;
			public const int general_seekbar_label_over_it_top_padding = 0x7f070005;
			public const int general_seekbar_label_under_it_bottom_padding = 0x7f070006;
			public const int general_shadow_bottom = 0x7f070007;
			public const int spinner_corner = 0x7f070008;
			public const int text_indentation = 0x7f070009;
		}

		public partial class Drawable
		{
			public const int Arrow1ModeImage = 0x7f020000;
			public const int Arrow2ModeImage = 0x7f020001;
			public const int Arrow3ModeImage = 0x7f020002;
			public const int Arrow4ModeImage = 0x7f020003;
			public const int Arrow5ModeImage = 0x7f020004;
			public const int ArrowReflected = 0x7f020005;
			public const int ArrowRegular = 0x7f020006;
			public const int battery_10 = 0x7f020007;
			public const int battery_100 = 0x7f020008;
			public const int battery_20 = 0x7f020009;
			public const int battery_40 = 0x7f02000a;
			public const int battery_60 = 0x7f02000b;
			public const int battery_80 = 0x7f02000c;
			public const int battery_alert = 0x7f02000d;
			public const int Command_A = 0x7f02000e;
			public const int command_button_cord_light_selector = 0x7f02000f;
			public const int command_button_indications_selector = 0x7f020010;
			public const int command_button_light_selector = 0x7f020011;
			public const int command_button_off_selector = 0x7f020012;
			public const int command_button_on_selector = 0x7f020013;
			public const int command_button_pulse_long_selector = 0x7f020014;
			public const int command_button_pulse_short_selector = 0x7f020015;
			public const int command_button_test_selector = 0x7f020016;
			public const int command_button_time_selector = 0x7f020017;
			public const int command_button_vacation_selector = 0x7f020018;
			public const int Command_Disabled = 0x7f020019;
			public const int Command_Inactive = 0x7f02001a;
			public const int Configuration_A = 0x7f02001b;
			public const int Configuration_Disabled = 0x7f02001c;
			public const int Configuration_Inactive = 0x7f02001d;
			public const int gatewaystates = 0x7f02001e;
			public const int gatewaystates__as = 0x7f02001f;
			public const int HorizontalSeekbar = 0x7f020020;
			public const int ic_add = 0x7f020021;
			public const int ic_auto = 0x7f020022;
			public const int ic_automatic = 0x7f020023;
			public const int ic_power = 0x7f020024;
			public const int ic_remove = 0x7f020025;
			public const int ic_save_scene = 0x7f020026;
			public const int ic_semi_auto = 0x7f020027;
			public const int ic_test = 0x7f020028;
			public const int ic_test_exchange = 0x7f020029;
			public const int Impulseicon = 0x7f02002a;
			public const int Installation_A = 0x7f02002b;
			public const int Installation_Disabled = 0x7f02002c;
			public const int Installation_Inactive = 0x7f02002d;
			public const int popupwindow_background = 0x7f02002e;
			public const int SeekbarThumb = 0x7f02002f;
			public const int Settings_A = 0x7f020030;
			public const int Settings_Disabled = 0x7f020031;
			public const int Settings_Inactive = 0x7f020032;
			public const int spinner_background = 0x7f020033;
			public const int spinner_drawable = 0x7f020034;
		}

		public partial class Id
		{
			public const int BackButtonToolbar = 0x7f080057;
			public const int BuildZoneFour = 0x7f080030;
			public const int BuildZoneOne = 0x7f080028;
			public const int BuildZoneThree = 0x7f08002a;
			public const int BuildZoneThree_2 = 0x7f08002f;
			public const int BuildZoneTwo = 0x7f080029;
			public const int BuildZonesDescription = 0x7f080024;
			public const int BuildZonesText = 0x7f080022;
			public const int ButtonNextLuminaire = 0x7f080037;
			public const int ButtonResetAddress = 0x7f080036;
			public const int ButtonWipeUnit = 0x7f080035;
			public const int Button_LegalNotice = 0x7f080014;
			public const int Button_Ok = 0x7f080008;
			public const int CalibrationButton = 0x7f080064;
			public const int CalibrationInstruction = 0x7f080063;
			public const int ConfigureClose = 0x7f080021;
			public const int CurrentIlluminanceHorizontalLine = 0x7f080065;
			public const int CurrentIluminationLabel = 0x7f080066;
			public const int DaliBuildZones = 0x7f0800bb;
			public const int DaliChangeZones = 0x7f0800bc;
			public const int DaliComfortSeekBarCutOff = 0x7f0800a0;
			public const int DaliComfortSeekBarHVAC = 0x7f08009f;
			public const int DaliComfortSeekBarLight = 0x7f08009e;
			public const int DaliComfortSeekBarLux = 0x7f080095;
			public const int DaliComfortSeekBarLuxMax = 0x7f080096;
			public const int DaliComfortSeekBarNightAbsence = 0x7f0800a4;
			public const int DaliComfortSeekBarNightPresence = 0x7f0800a3;
			public const int DaliComfortSeekBarSens = 0x7f080089;
			public const int DaliComfortSeekBarSensA = 0x7f08008a;
			public const int DaliComfortSeekBarSensB = 0x7f08008b;
			public const int DaliComfortSeekBarSensC = 0x7f08008c;
			public const int DaliComfortSeekBarStandby = 0x7f0800a1;
			public const int DaliComfortSeekBarStandbyPercent = 0x7f0800a2;
			public const int DaliLayout = 0x7f0800b9;
			public const int DaliRelaisZonesText = 0x7f08002e;
			public const int DaliStatus = 0x7f0800bd;
			public const int DaylightAdjustmentMinusButton = 0x7f080068;
			public const int DaylightAdjustmentPlusButton = 0x7f080069;
			public const int DaylightGroupText = 0x7f080025;
			public const int DaylightZonesText = 0x7f080027;
			public const int FactoryReset = 0x7f0800bf;
			public const int GatewayNameTextView = 0x7f0800c5;
			public const int HousingInstruction = 0x7f0800f8;
			public const int IlluminationFineAdjustmentLabel = 0x7f08005d;
			public const int InstallationInstruction = 0x7f0800ba;
			public const int InstallationIntrctnBtn = 0x7f080023;
			public const int ItemSubstrate = 0x7f0800c4;
			public const int LastConnected = 0x7f0800c6;
			public const int LearningEnOcean = 0x7f0800be;
			public const int LightSettingStartButton = 0x7f08005a;
			public const int LightTuningDotsIndicator = 0x7f08005f;
			public const int LightTuningInstructions = 0x7f080059;
			public const int LightTuningPager = 0x7f08005e;
			public const int LightTuningTitle = 0x7f080058;
			public const int LoadButton = 0x7f0800a7;
			public const int LuminairRadioButtonLed = 0x7f0800b0;
			public const int LuminaireRadioButtonBulb = 0x7f0800af;
			public const int LuminaireRadioButtonFluorescent = 0x7f0800ae;
			public const int LuminaireRadioButtonMotion = 0x7f0800b1;
			public const int LuminaireRadioGroup = 0x7f0800ad;
			public const int LuminaireTitle = 0x7f0800ac;
			public const int MainTabLayout = 0x7f080015;
			public const int MainTextView_Connection = 0x7f080017;
			public const int MainViewPager = 0x7f080016;
			public const int ModeDiscrete = 0x7f080106;
			public const int ModeDynamic = 0x7f080107;
			public const int ModePowerDown = 0x7f080108;
			public const int ModeSection = 0x7f080105;
			public const int Multizone = 0x7f080026;
			public const int NightLevelSetButton = 0x7f08005b;
			public const int NotDaliLayout = 0x7f0800ab;
			public const int NotSupported = 0x7f0800c2;
			public const int ResponseText = 0x7f0800fb;
			public const int SaveButton = 0x7f0800a6;
			public const int ScrollViewDaliComfort = 0x7f080084;
			public const int SecZoneText = 0x7f08002c;
			public const int Send = 0x7f0800b8;
			public const int SendButton = 0x7f0800aa;
			public const int SendRequest = 0x7f0800fa;
			public const int SensorLux = 0x7f080067;
			public const int SetStopButton = 0x7f08005c;
			public const int SituationRadioButtonGarage = 0x7f0800b5;
			public const int SituationRadioButtonOffice = 0x7f0800b7;
			public const int SituationRadioButtonOutdoor = 0x7f0800b4;
			public const int SituationRadioButtonStaircase = 0x7f0800b6;
			public const int SituationRadioGroup = 0x7f0800b3;
			public const int SituationTitle = 0x7f0800b2;
			public const int StandbyAdjustmentMinusButton = 0x7f080061;
			public const int StandbyAdjustmentPlusButton = 0x7f080062;
			public const int StandbyIlluminanceLabel = 0x7f080060;
			public const int StartBurnIn = 0x7f0800c1;
			public const int StopBurnIn = 0x7f0800c0;
			public const int TabIcon = 0x7f0800c7;
			public const int TabText = 0x7f0800c8;
			public const int TechnologyAuto = 0x7f080100;
			public const int TechnologyDistance = 0x7f080101;
			public const int TechnologyMixedBackground = 0x7f080102;
			public const int TechnologyNoDim = 0x7f080103;
			public const int TechnologyPageDescription = 0x7f0800fe;
			public const int TechnologyPageTitle = 0x7f0800fd;
			public const int TechnologyPirOnly = 0x7f080104;
			public const int TechnologySection = 0x7f0800ff;
			public const int TextView_AppVersion = 0x7f08000c;
			public const int TextView_ContactAddress = 0x7f080010;
			public const int TextView_ContactMail = 0x7f080012;
			public const int TextView_ContactName = 0x7f08000f;
			public const int TextView_ContactPhone = 0x7f080011;
			public const int TextView_ContactWeb = 0x7f080013;
			public const int TextView_InfoHeader = 0x7f080009;
			public const int TextView_LabelAppName = 0x7f08000a;
			public const int TextView_LabelAppVersion = 0x7f08000b;
			public const int TextView_LabelUniversalRCVersion = 0x7f08000d;
			public const int TextView_UniversalRCVersion = 0x7f08000e;
			public const int ZoneItemFiveParent = 0x7f08010e;
			public const int ZoneItemFourParent = 0x7f08010d;
			public const int ZoneItemOneParent = 0x7f08010a;
			public const int ZoneItemSixParent = 0x7f08010f;
			public const int ZoneItemThreeParent = 0x7f08010c;
			public const int ZoneItemTwoParent = 0x7f08010b;
			public const int block10 = 0x7f080033;
			public const int block5 = 0x7f08002b;
			public const int block7 = 0x7f08002d;
			public const int block8 = 0x7f080031;
			public const int btnCancel = 0x7f08006d;
			public const int btnFinished = 0x7f0800d0;
			public const int btnOk = 0x7f08006c;
			public const int btnReset = 0x7f0800d8;
			public const int btnSend = 0x7f0800d9;
			public const int btnZone1 = 0x7f0800d3;
			public const int btnZone2 = 0x7f0800d5;
			public const int btnZone3 = 0x7f0800ce;
			public const int btnZone4 = 0x7f0800cf;
			public const int btnZoneDaylight = 0x7f0800cb;
			public const int butLuxMinus = 0x7f0800a8;
			public const int butLuxPlus = 0x7f0800a9;
			public const int buttonCancel = 0x7f080071;
			public const int buttonFinished = 0x7f080038;
			public const int buttonOk = 0x7f080070;
			public const int button_email = 0x7f08003e;
			public const int button_save = 0x7f08003d;
			public const int checkbox = 0x7f080051;
			public const int closeButton = 0x7f0800dd;
			public const int command_button_action = 0x7f080040;
			public const int command_button_caption = 0x7f080041;
			public const int command_page_action_buttons_container = 0x7f080046;
			public const int command_page_button_five = 0x7f08004c;
			public const int command_page_button_four = 0x7f08004b;
			public const int command_page_button_one = 0x7f080048;
			public const int command_page_button_six = 0x7f08004d;
			public const int command_page_button_three = 0x7f08004a;
			public const int command_page_button_two = 0x7f080049;
			public const int command_page_change_product_button = 0x7f080045;
			public const int command_page_dali_container = 0x7f08004e;
			public const int command_page_datasheet_button = 0x7f080044;
			public const int command_page_not_dali_container = 0x7f080047;
			public const int command_page_pager = 0x7f08004f;
			public const int command_page_pager_dots = 0x7f080050;
			public const int command_page_product_image = 0x7f080043;
			public const int command_page_product_name = 0x7f080042;
			public const int configComfortChannel1 = 0x7f080078;
			public const int configComfortChannel2 = 0x7f08007c;
			public const int configComfortLightControl = 0x7f080098;
			public const int configComfortLuxAtDesk = 0x7f080097;
			public const int configExtEcoSetting = 0x7f080082;
			public const int configExtFunction = 0x7f080083;
			public const int configExtPushButtonDivider = 0x7f080080;
			public const int configExtPushButtonText = 0x7f080081;
			public const int configFunctionSpinner = 0x7f080086;
			public const int configNightAbsenceAndStandbyTimerCheckBox = 0x7f0800a5;
			public const int configNotDaliContainer = 0x7f080072;
			public const int configRelaySpinner = 0x7f080087;
			public const int configTechnologyOrModeButton = 0x7f080074;
			public const int config_comp_channel_1_divider = 0x7f080077;
			public const int config_comp_channel_2_divider = 0x7f08007b;
			public const int config_comp_led_spinner = 0x7f080076;
			public const int config_comp_lux_1 = 0x7f080079;
			public const int config_comp_lux_2 = 0x7f08007d;
			public const int config_comp_mode_pet_spinner = 0x7f080075;
			public const int config_comp_sens = 0x7f080073;
			public const int config_comp_time_1 = 0x7f08007a;
			public const int config_comp_time_2 = 0x7f08007e;
			public const int config_comp_time_standby = 0x7f08007f;
			public const int config_dlc_group_spinner = 0x7f080093;
			public const int config_dlc_minillum_spinner = 0x7f080094;
			public const int config_dlc_on_spinner = 0x7f080091;
			public const int config_dlc_zone_spinner = 0x7f080092;
			public const int config_light_zone_four_spinner = 0x7f08009c;
			public const int config_light_zone_three_spinner = 0x7f08009b;
			public const int config_name = 0x7f080055;
			public const int configr11FeaturesActivationCheckbox = 0x7f08008d;
			public const int configr11FeaturesActivationInfoButton = 0x7f08008e;
			public const int configr11FeaturesActivationInfoText = 0x7f08008f;
			public const int currentLuxLabel = 0x7f0800d2;
			public const int currentLuxTitle = 0x7f0800d1;
			public const int daliRelaisTitle = 0x7f080032;
			public const int dalicomfort_sensors_spinner = 0x7f080088;
			public const int daylightControlGroupText = 0x7f080090;
			public const int daylightZoneLabel = 0x7f0800ca;
			public const int edTextSearch = 0x7f0800de;
			public const int et_configNname = 0x7f08003a;
			public const int frame_container = 0x7f080054;
			public const int gatewayName = 0x7f08006f;
			public const int gateway_battery = 0x7f08001a;
			public const int gateway_battery_image = 0x7f080019;
			public const int gateway_connection = 0x7f080018;
			public const int general_text = 0x7f080085;
			public const int horizontalSeekBar6 = 0x7f080020;
			public const int image = 0x7f0800db;
			public const int imageButton_close = 0x7f08001b;
			public const int imageConainer = 0x7f080053;
			public const int infoLabel = 0x7f0800c9;
			public const int load_recycler = 0x7f08003f;
			public const int luxZone1Label = 0x7f0800d4;
			public const int luxZone2Label = 0x7f0800d6;
			public const int luxZone3Label = 0x7f0800d7;
			public const int name = 0x7f0800dc;
			public const int radioButton_light_bulb = 0x7f080001;
			public const int radioButton_light_fluo = 0x7f080000;
			public const int radioButton_light_impulse = 0x7f080003;
			public const int radioButton_light_led = 0x7f080002;
			public const int radioButton_situation_garage = 0x7f080005;
			public const int radioButton_situation_office = 0x7f080007;
			public const int radioButton_situation_outdoor = 0x7f080004;
			public const int radioButton_situation_staircase = 0x7f080006;
			public const int remove_config = 0x7f080056;
			public const int reset = 0x7f0800df;
			public const int scene1RecallLabel = 0x7f0800e2;
			public const int scene1RecallLayout = 0x7f0800e1;
			public const int scene1Store = 0x7f0800e3;
			public const int scene2RecallLabel = 0x7f0800e5;
			public const int scene2RecallLayout = 0x7f0800e4;
			public const int scene2Store = 0x7f0800e6;
			public const int scene3RecallLabel = 0x7f0800e8;
			public const int scene3RecallLayout = 0x7f0800e7;
			public const int scene3Store = 0x7f0800e9;
			public const int scene4RecallLabel = 0x7f0800eb;
			public const int scene4RecallLayout = 0x7f0800ea;
			public const int scene4Store = 0x7f0800ec;
			public const int secondaryZoneInfoLabel = 0x7f0800cd;
			public const int secondaryZoneLabel = 0x7f0800cc;
			public const int secondaryZonesDivider = 0x7f080099;
			public const int secondaryZonesText = 0x7f08009a;
			public const int settings_page_connections_header = 0x7f0800ed;
			public const int settings_page_display_switch = 0x7f0800f6;
			public const int settings_page_error_bt_on_label = 0x7f0800ee;
			public const int settings_page_gateway_recycler_view = 0x7f0800ef;
			public const int settings_page_lux_measurement_button = 0x7f0800f3;
			public const int settings_page_personalize_button = 0x7f0800f2;
			public const int settings_page_product_help_button = 0x7f0800f5;
			public const int settings_page_talmevex_container = 0x7f0800f0;
			public const int settings_page_talmevex_label = 0x7f0800f1;
			public const int settings_page_universal_rc_label = 0x7f0800f4;
			public const int statusRequestText = 0x7f0800f7;
			public const int statusSpinner = 0x7f0800f9;
			public const int substrate = 0x7f0800da;
			public const int tb_title = 0x7f080039;
			public const int text = 0x7f0800c3;
			public const int textView2 = 0x7f080034;
			public const int textView_dataTitle = 0x7f08001d;
			public const int textView_lightSensorCalibrationTitle = 0x7f08001f;
			public const int textView_lightValue = 0x7f08001e;
			public const int textView_title = 0x7f08001c;
			public const int textview = 0x7f080052;
			public const int timerText = 0x7f08009d;
			public const int title = 0x7f08006e;
			public const int titleLabel = 0x7f08006a;
			public const int tv_comfort_setting = 0x7f08003c;
			public const int tv_preview = 0x7f08003b;
			public const int vRecyclerView = 0x7f0800e0;
			public const int valueEntry = 0x7f08006b;
			public const int webView1 = 0x7f0800fc;
			public const int zone_number_heading = 0x7f080109;
		}

		public partial class Layout
		{
			public const int ActivityInfo = 0x7f040000;
			public const int ActivityMain = 0x7f040001;
			public const int ambiant_light_Layout = 0x7f040002;
			public const int BuildZones = 0x7f040003;
			public const int campfort_save_dialog_Layout = 0x7f040004;
			public const int comfort_load_dialog_Layout = 0x7f040005;
			public const int command_button = 0x7f040006;
			public const int command_fragment = 0x7f040007;
			public const int CommandCheckBox = 0x7f040008;
			public const int config_item_layout = 0x7f040009;
			public const int DaylightLayout = 0x7f04000a;
			public const int DaylightZoneFragment = 0x7f04000b;
			public const int dialog_SetLuxAtDesk = 0x7f04000c;
			public const int EnterNameModal = 0x7f04000d;
			public const int FragementCofiguration = 0x7f04000e;
			public const int InstallationFragment = 0x7f04000f;
			public const int item_spinner_first = 0x7f040010;
			public const int item_spinner_last = 0x7f040011;
			public const int item_spinner_middle = 0x7f040012;
			public const int ItemGateway = 0x7f040013;
			public const int ItemTab = 0x7f040014;
			public const int learning_endcean = 0x7f040015;
			public const int LoadingDialog = 0x7f040016;
			public const int lux_at_desk = 0x7f040017;
			public const int productCell = 0x7f040018;
			public const int products = 0x7f040019;
			public const int ScenesModal = 0x7f04001a;
			public const int settings_fragment = 0x7f04001b;
			public const int StatusActivity = 0x7f04001c;
			public const int TechnologyLayout = 0x7f04001d;
			public const int ZonesFragmentLayout = 0x7f04001e;
		}

		public partial class Mipmap
		{
			public const int ic_launcher = 0x7f030000;
		}

		public partial class String
		{
			public const int app_name = 0x7f090000;
		}

		public partial class Style
		{
			public const int AppTheme = 0x7f0a0000;
			public const int AppTheme_Splash = 0x7f0a0001;
		}

		public partial class Styleable
		{
			public static int[] CommandButton = new int[] { 0x7f010000 };
			public const int CommandButton_show_caption = 0;
			public static int[] CommandCheckBox = new int[] { 0x7f010001 };
			public const int CommandCheckBox_ccb_visibletext = 0;
			public static int[] ConfigurableViewPager = new int[] { 0x7f010002 };
			public const int ConfigurableViewPager_swipeable = 0;
			public static int[] HorizontalSeekBar = new int[] { 0x7f010003, 0x7f010004 };
			public const int HorizontalSeekBar_seekbar_color_when_disabled = 1;
			public const int HorizontalSeekBar_seekbar_color_when_enabled = 0;
			public static int[] SelderexSpinner = new int[] { 0x7f010005 };
			public const int SelderexSpinner_popupwindow_height = 0;
			public static int[] Typeface = new int[] { 0x7f010006 };
			public const int Typeface_fontName = 0;
		}
	}
}

/*
 * Init fills the inherited interface-text properties with fixed Polish, English or empty string
 * literals, one assignment per property. It has no branches and reads nothing, neither the app
 * flag nor any property, so calling it more than once gives the same values. The class keeps no
 * state of its own. The only state is the inherited properties it writes. Because each assignment
 * stands alone, the order and grouping of the lines carry no meaning. Entries can be moved, and
 * one value can be edited without touching another.
 */
using System;
using System.Collections.Generic;

namespace Selderex.Data
{
    /// <summary>
    /// Polish interface texts. Several entries are still English; missing translations are filled
    /// with English text, not left empty.
    /// </summary>
    public class PolishLanguage : Language
    {
        /// <summary>
        /// Every assignment here overwrites the property set by the base class. A property not
        /// assigned here keeps whatever value it had before this call. The app flag is not read in
        /// this override.
        /// </summary>
        public override void Init(bool app)
        {
            // The tab labels come first only by grouping. No line reads another, so the order
            // could change without any effect.
            Ok = "Ok";
            TabCommand = "Polecenie";
            TabPresets = "Definicje";
            // This tab label is English and differs from the Polish InstallationScreenEmptyWarn
            // below. A lookup by key then shows mixed languages on one screen.
            TabInstallation = "Installation";
            TabConfiguration = "Konfiguracja";
            TabSettings = "Ustawienia";

            // Information Page
            InformationPageLegalTerms = "Warunki";
            InformationPageInformation = "Informacje";
            InformationPageTitle = "Informacje";
            InformationPageNameApp = "Aplikacja dla Uniwersalnego pilota";
            InformationPageAppVersion = "Wersja aplikacji";
            InformationPageLibVersion = "Wersja Uniwersalnego Pilota";
            InformationPageLegalNotice = "Warunki";
            InformationPageCopyright = "Prawa autorskie";
            // This lowercase text differs only in case from ServiceListNotConnection below. A
            // screen showing either key gets its own capitalisation.
            InformationPageNotConnected = "nie podłączone";

            //Bluetooth / Localization popup
            LocationPopupServiceTitle = "Połączenie z URC możliwe tylko z aktywowaną lokalizacją";
            // The service text and the runtime permission text are identical. They can be edited
            // independently because separate keys are used.
            LocationPopupServiceText = "Aby wyszukać urządzenia BLE, należy włączyć obsługę lokalizacji. Ta aplikacja nie przekazuje żadnej lokalizacji użytkownika.";
            // The runtime permission title repeats the service title word for word. As with the
            // texts, the two keys are edited separately.
            LocationPopupRuntimePermissionTitle = "Połączenie z URC możliwe tylko z aktywowaną lokalizacją";
            LocationPopupRuntimePermissionText = "Aby wyszukać urządzenia BLE, należy włączyć obsługę lokalizacji. Ta aplikacja nie przekazuje żadnej lokalizacji użytkownika.";

            // Installation Page
            // PresetsScreen
            InstallationScreenEmptyWarn = "Ten produkt nie ma presety";
            // Unlike the Polish InstallationScreenEmptyWarn just above, the presets warning is
            // still English.
            PresetsScreenEmptyWarn = "This product has no presets";

            // Service List Page
            ServiceListConnections = "Połączenie";
            ServiceListNotConnection = "Nie podłączone";
            // The \n inside the literal puts each numbered step on its own line when the text is
            // shown.
            ServiceListUniversalRCInfo = "1. Włącz uniwersalny pilot\n2. zaznacz z listy";
            // The Bluetooth prompt is English while the rest of the service list group is Polish.
            SwitchOnBt = "Switch on Bluetooth";

            // Settings Page
            R11FeaturesInformationText = "Czujki z wersji R11 umożliwiają dodatkowe funkcje. \n\nWersja detektora może być sprawdzana przy pomocy \"Sprawdź status -> Wersja\"";
            ActivateR11FeaturesTitle = "Aktywuj funkcje R11";
            // The unlettered Sens label and the A, B and C variants are four independent keys with
            // plain ASCII values.
            SensSliderTitle = "Sens";
            SensSliderATitle = "Sens A";
            SensSliderBTitle = "Sens B";
            SensSliderCTitle = "Sens C";
            // The trailing percent sign is part of the label. Text shown next to this label should
            // not add another percent sign.
            NightPresenceTitle = "Jasność obecna w nocy%";
            // NightAbsenceTitle also ends in a percent sign and follows the same rule as
            // NightPresenceTitle. StandbyTimerNightAbsenceTitle has none.
            NightAbsenceTitle = "Noc nieobecna Jasność%";
            StandbyTimerNightAbsenceTitle = "Night Timer w nocy Nieobecny";
            // LuxSliderTitle, LuxButton and the later Lux key all hold "Lux" but are set
            // separately.
            LuxSliderTitle = "Lux";
            LuxButton = "Lux";
            TimeSliderTitle = "Time";

            // Products Screen
            ProductsPageTitle = "Wybór produktu";

            // Technology Screen
            TechnologyPageTitle = "Technologia";
            TechnologyPageDescription = "Innowacyjne połączenie technologii RF oraz PIR, czułość może być zoptymalizowana do warunków otoczenia";
            // Each colour group has three texts: Text1 names the level, Text2 says when the output
            // switches on, and Text3 says when it switches off. All five colour groups follow this
            // pattern.
            TechnologyPageGreenText1 = "Maksymalna czułość (HF/PIR)";
            TechnologyPageGreenText2 = "Włączone kiedy HF lub PIR";
            TechnologyPageGreenText3 = "Wyłączone kiedy brak HF oraz brak PIR";
            TechnologyPageBlueText1 = "Czułość (HF)";
            TechnologyPageBlueText2 = "Włączone kiedy HF";
            TechnologyPageBlueText3 = "Wyłączone kiedy RF";
            TechnologyPageOrangeText1 = "Normalnie (PIR, HF/PIR)";
            TechnologyPageOrangeText2 = "Włączone kiedy PIR";
            TechnologyPageOrangeText3 = "Wyłączone kiedy brak HF oraz brak PIR";
            TechnologyPageRedText1 = "Mocny (PIR)";
            TechnologyPageRedText2 = "Włączone kiedy PIR";
            TechnologyPageRedText3 = "Wyłączone kiedy brak PIR";
            TechnologyPageWhiteText1 = "Bardzo mocny (HF + PIR)";
            TechnologyPageWhiteText2 = "Włączony kiedy HF oraz PIR";
            TechnologyPageWhiteText3 = "Wyłączony kiedy brak HF oraz brak PIR";

            // Settings Screen
            SettingsPageConnection = "Połączenie";
            // SettingsPageNotConnected and SettingsPageNeverConnected below hold the same phrase,
            // so either key shows identical text.
            SettingsPageConnected = "Podłączony";
            SettingsPageNotConnected = "Nigdy nie połączony";
            SettingsPageTalmevexLabel = "Nazwa uniwersalnego pilota";
            SettingsPagePersonalize = "Spersonalizowane";
            SettingsPagePressToConnect = "Naciśnij aby połączyć";
            // {0} is a composite-format placeholder. For example, string.Format with "12:30"
            // yields "Ostatnie połączenie 12:30". A literal brace added to this text would have to
            // be doubled, or the format call throws.
            SettingsPageLastConnected = "Ostatnie połączenie {0}";
            SettingsPageNeverConnected = "Nigdy nie połączony";

            //Modes Screen
            ModesPageTitle = "Modes";
            // In each mode group, Text1 is the English mode name, Text2 the switching behaviour
            // and Text3 the push-button action.
            ModeButtonAutoText1 = "Auto Mode";
            ModeButtonAutoText2 = "Automatyczne On / Off";
            ModeButtonAutoText3 = "Przycisk: On / Off";
            ModeButtonSemiAutoText1 = "Semi-Auto Mode";
            ModeButtonSemiAutoText2 = "Ręczny przełącznik ON, automatycznego Off";
            ModeButtonSemiAutoText3 = "Przycisk: On / Off";
            ModeButtonCorridorText1 = "Corridor Mode";
            ModeButtonCorridorText2 = "Automatyczne On / Off";
            ModeButtonCorridorText3 = "Wciśnij przycisk: tylko On";

            // Easy Setup Screen
            EasySetupPageSituation = "Symulacja";
            EasySetupPageLamp = "Oświetlenie";

            // Home Screen
            FooterConnected = "Uniwersalny pilot podłączony";
            FooterNotConnected = "Uniwersalny pilot nie podłączony";

            // Product screen
            Sheet = "Dane techniczne";
            // SelectProduct holds the same text as ProductsPageTitle above, but as a separate key.
            SelectProduct = "Wybór produktu";
            ChangeProduct = "Zmień produkt";

            // Command Screen
            // Presence
            Aus6h = "6h off";
            // The 6h pair keeps English on and off words, as do the test labels below.
            Ein6h = "6h on";
            Automatic = "Automatyczny";
            Holiday = "Tryb wakacyjny";
            Test = "Tryb testowy";
            TestOn = "Testowy on";
            TestOff = "Testowy off";
            TestExchange = "Testowy on/off";
            // Light OnOff
            OnOff = "On/Off";
            PushShort = "Short";
            PushLong = "Long";
            LightOnOffChannel1 = "On/Off Ch1";
            LightOnOffChannel2 = "On/Off Ch2";
            // Indication OnOff
            IndicationOnOff = "LED";
            // Sensitivity
            SensitivityMin = "40%";
            // The shown values are the percent strings, not the distances in the property names.
            // Sens1 to Sens4 use word labels instead.
            SensitivityDistance6m = "60%";
            SensitivityDistance8m = "80%";
            SensitivityMax = "Max";
            SensitivitySens1 = "Min";
            SensitivitySens2 = "Low";
            SensitivitySens3 = "High";
            SensitivitySens4 = "Max";
            SensitivityOff = "Off";
            // LightLevel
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
            // Lux600 and Lux1000 come after Lux2000. Since nothing here depends on order, this has
            // no effect on the values.
            LightLevelLux600 = "600";
            LightLevelLux1000 = "1000";
            // The infinity sign must survive the file encoding. Saving this file in a non-Unicode
            // encoding corrupts it, and the same applies to the Polish letters.
            LightLevelLuxEndless = "∞";
            // Time
            TimeImpulse = "";
            // The impulse times mark seconds with the letter s, unlike the TimeT entries below,
            // which use a double quote.
            TimeImpulse20s = "20s";
            TimeImpulse60s = "60s";
            // A double quote marks seconds and a single quote marks minutes. The escaped quote is
            // needed inside the C# literal.
            TimeT10s = "10\"";
            TimeT30s = "30\"";
            // The minute entries are out of numeric order (5, 15, 30 and so on after 20). As
            // independent assignments, this does not matter.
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
            // TimeTOn reuses the same infinity character as LightLevelLuxEndless, so the encoding
            // rule stated there applies here too.
            TimeTOn = "∞";
            // Percent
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
            // Commands page
            Cancel = "Anuluj";
            EnterName = "Wprowadź nazwę";
            // The status popup channel labels are English, while Channel1 and Channel2 further
            // down read "Kanał 1" and "Kanał 2".
            StatusPopupChannel1 = "Channel 1";
            StatusPopupChannel2 = "Channel 2";
            // The English timer names in parentheses are part of the displayed text. They are not
            // separate keys.
            StatusPopupTime1 = "Czas 1 (Wyłączony czas zwłoki)";
            StatusPopupTime2 = "Czas 2 (HVAC timer)";
            StatusPopupTime3 = "Czas 3 (Cut-OFF timer)";
            StatusPopupTime4 = "Czas 4 (Światło orientacyjne)";
            StatusPopupBurnIn = "Wypalenie";
            StatusPopupLuxLevel = "Poziom lux";
            StatusPopupMode = "Tryb";
            StatusPopupMinimumOrOff = "Minimum lub wyłączone";
            StatusPopupDaylightZonesSwitch = "2/3 strefy dzienne";
            StatusPopupAutoSemiDaylightZones = "Auto/Półautomatyczne Auto Strefy oświetlenia";
            StatusPopupAutoSemiZone2 = "Auto/Półautomatyczne Auto Strefa 3";
            StatusPopupAutoSemiZone3 = "Auto/Półautomatyczne Auto Strefa 4";
            StatusPopupCalibration = "Calibration";
            StatusPopupVersion = "Version";
            Status = "Status";
            Response = "Odpowiedź";
            Select = "Zaznacz";
            Request = "Żądany";

            // Installation Screen
            DLCPopupTitle = "Kontrola światła dziennego (DLC)";
            Teach = "Ucz się";
            Calibration = "Kalibracja";
            Lux = "Lux";
            // SetLux and SetLuxMax start with a lowercase letter, unlike most labels in this
            // group.
            SetLux = "ustawienie Lux";
            SetLuxMax = "ustawienie Lux Max";
            Yes = "Tak";
            No = "Nie";
            MinLight = "Minimalne światło";
            LuxMax = "Lux Max";
            Zone = "Strefa";
            Dim = "Dim";
            Auto = "Auto";
            SemiAuto = "Półautomatyczne";
            Scene = "Scena";
            Scenes = "Sceny";
            ScenesPopupTitle = "Powrót lub zapisz";
            // RecallScene holds the same text as Scenes, so the two show identically unless one is
            // edited.
            RecallScene = "Sceny";
            BuildZonesPopupTitle = "Buduj strefy";
            Finished = "Zakończone";
            DaylightGroup = "Grupy oświetleniowe";
            DaylightGroupMultizone = "Użyj strefy jako strefy wielokrotnej";
            Daylight = "Światło dzienne";
            Send = "Wyślij";
            FactoryReset = "Reset";
            // The space before the question mark is part of the literal and will be displayed.
            FactoryResetAreYouSure = "Czy jesteś pewien, że chcesz zresetować ustawienia ?";
            BurnInOff = "Stop";
            BurnInOn = "Start";
            Mode = "Tryb";
            Pet = "Odporność na zwierzęta";
            Sectors = "Sektor";
            // Single and Sectors have the same values as SensTypeSingle and SensTypeSectors in the
            // configuration group. They are separate assignments.
            Single = "Pojedynczy";
            On = "Włączone";
            OnOnly = "Tylko On";
            Off = "Wyłączone";
            Relay = "Przekaźnik";
            // PopupOverlay
            SelectMode = "Wybierz tryb";
            SelectRelay = "Wybierz funkcje przekaźnika";
            SelectDaylightGroup = "Wybierz strefy światła dziennego";

            // Start Screen
            InstallationConfigureMode = "Tryb konfiguracji";
            InstallationBuildZones = "Buduj strefy";
            InstallationChangeZones = "Zmień strefy";
            InstallationCheckStatus = "Sprawdź status";
            // This value equals LearningEnOcean in the EnOcean group. Changing one does not change
            // the other.
            InstallationLearningEnOcean = "EnOcean Naucz";


            // RoomControl and CoridorControl are repeated verbatim by ModeRoom and ModeCorridor
            // further down.
            RoomControl = "Kontrola pomieszczenia";
            CoridorControl = "Kontrola korytarzu";
            ThreeZones = "3 strefy";
            TwoZones = "2 strefy";
            // CutOff and HVAC keep their English technical terms. RelayHVAC, RelayCutOff, DaliHlk
            // and DaliCutOf repeat them.
            CutOff = "Cut-Off";
            HVAC = "HVAC";
            Light = "Światło";
            Standby = "Standby";
            StandbyPercent = "Standby %";
            // The PDF message is a full sentence ending with a period, unlike the short labels
            // around it.
            NoPdfViewer = "Nie posiadasz żadnego programu do otwierania dokumentu PDF aby otworzyć Warunki Prawne.";
            // The Polish abbreviation "ca." is kept as written and shown to the user.
            UpdatingRC = "Aktualizacja Uniwersalnego Pilota (ca. 1 min)";
            InstallationInstruction = "Po stworzeniu lub zmianie stref rozpoczyna się kalibracja. \n\nWyceluj pilot w stronę detektora podczas naciskania przycisku.";
            // The doubled leading W is kept exactly as written.
            InstallationInstructionDuo = "WWyceluj pilot w stronę detektora podczas naciskania przycisku.";
            // Escaped quotes name buttons whose labels come from other keys. "Next Luminare" here
            // does not match the NextLuminaire text "Następna oprawa".
            ChangeZonesInstruction = "1. Naciśnij \"Next Luminare\" do momentu aż wybrana oprawa uaktywni się. 2. Wybierz nowe strefy. 3. Naciśnij \"Zakończone\" gdy wszystkie zmiany zostały zakończone";
            // The steps are joined in one line with no line breaks, unlike other instructions that
            // use \n.
            BuildZonesInstruction = "1.Poczekaj aż wszystkie światła wyłączą się (zaadresują się). 2.Pierwsza zaadresowana oprawa znów się załączy. 3.Zdefiniuj strefy 4.Następna oprawa się załączy 5.Powtórz krok 3 do momentu aż wszystkie oprawy zostaną zdefiniowane (LED)6.Naciśnij \"Zakończone\"";
            // The button named in this sentence, "wyślij", is lowercase here, while the Send key
            // holds "Wyślij".
            StatusRequestInstruction = "Zaznacz wartość i wciśnij wyślij. Detektor sygnalizuje status ilością mrugnięć diody LED.";
            CalibrationInstruction = "Kalibracja dostosowuje każdą strefę do wcześniej ustawionej wartości dla danej";
            LuxMaxInstruction = "Lux Max\" to maksymalna wydajność światła. Ustaw tą wartość aby DLC był mocniejszy";
            // The NextLuminaire text does not feed ChangeZonesInstruction. That instruction embeds
            // its own quoted button name.
            NextLuminaire = "Następna oprawa";
            Zone1NearWindow = "Strefa 1 jest blisko okna";
            SecondaryZone = "Strefa druga (on/off)";
            Zone3ConfigureAsSecondaryZone = "Zdefiniuj strefę 3 jako strefę dzienną lub strefę drugorzędną według konfiguracji.";
            // Zone1 to Zone4 and AllZones are plain labels. LearningEnOceanZone3 and
            // LearningEnOceanZone4 repeat the same texts under other keys.
            Zone1 = "Strefa 1";
            Zone2 = "Strefa 2";
            Zone3 = "Strefa 3";
            Zone4 = "Strefa 4";
            AllZones = "Wszystkie strefy";
            Illuminance = "Oświetlenia";
            IlluminanceFineAdjustment = "Precyzyjna regulacja oświetlenia";
            StandbyIlluminance = "Standby oświetlenia";
            LuxMeasurement = "Lux mierzenie";
            CalibrateLightSensor = "Kalibracja czujnika światła URC";
            // TimeUnused, LightLevelUnused and NoChange all hold the same English phrase. They are
            // three separate keys.
            TimeUnused = "no change";
            LightLevelUnused = "no change";
            NoChange = "no change";
            ZoneModeSemiAuto = "Semi-Auto";
            // RelayLight names zone 4, matching the fourth-zone numbering used by Zone4 and
            // StatusPopupTime4.
            RelayLight = "Light zone 4";
            RelayHVAC = "HVAC";
            RelayCutOff = "Cut-Off";
            // Installation lock screen
            AllowScreenLock = "Pozwól blokadę ekranu";
            // StartSetting shows "Unlock" and StopSetting shows "Lock". The displayed value is
            // whatever is assigned here.
            StartSetting = "Unlock";
            StopSetting = "Lock";
            // Rotate panel
            EnterLux = "wchodzić Lux";
            LuxAtDesk = "Lux na biurku";
            // EnterLux, LuxAtDesk and CurrentLux are short labels. LuxAtDeskInfo is the sentence
            // shown with them.
            CurrentLux = "Prąd Lux";
            LuxAtDeskInfo = "Sterowanie światłem dziennym zostanie dostosowane w oparciu o wartości zmierzone przy biurku";
            DeskZone = "Strefa biurka";
            DaylightControlActive = "Regulacja światła dziennego";
            DaylightControlPickerActive = "Nieaktywna kontrola światła dziennego";
            DaylightControlPickerNotActive = "Brak kontroli światła dziennego";
            // EnOcean learning
            LearningEnOcean = "EnOcean Naucz";
            // The \n breaks and leading spaces set the visible layout of the numbered list.
            // Removing them merges the steps into one line.
            LearningEnOceanInfo = "1. Wybierz obszar \n 2. Naciśnij przycisk EnOcean w ciągu 10 sekund \n3. Odpowiedź: \n  1x Zielona dioda LED: zapisany przycisk \n  1x Czerwona dioda LED: usuń pozycję \n4. Kliknij Zakończone";
            LearningEnOceanDailyZones = "Grupa dnia";
            // The parentheses around 3 are literal characters in the displayed zone label.
            LearningEnOceanZone = "Strefy 1 2 (3)";
            LearningEnOceanZone3 = "Strefa 3";
            LearningEnOceanZone4 = "Strefa 4";
            LearningEnOceanSecondaryZone = "Strefa wtórna";
            LearningEnOceanSecondaryZoneInfo = "Zdefiniuj strefę 3 poprzez konfigurację jako strefę w grupie światła dziennego lub strefie pomocniczej.";
            // LightTuning
            LightTuning = "Light tuning";
            // Steps are separated by \n with no space after it, unlike LearningEnOceanInfo, which
            // indents its sub-lines with spaces.
            LightTuningInstructions = "1.Odblokuj (zielona dioda LED wlaczona, tryb programowania)\n2.Ustaw poziom swiatla Standby\n3.Zablokuj (zielona dioda LED wylaczona, tryb dzialania)";
            // Corridor
            CorridorInstructions = "W trybie korytarzowym przycisk Night Level zmienia sie pomiedzy poziomem podczas obecnosci lub absencji\nZielona dioda LED mruga: tryb obecnosci\nCzerwona dioda LED mruga: tryb absencji";
            NightLevel = "Night Level";
            // Configuration
            Save = "Save";
            Load = "Load";
            Data = "Data";
            SaveConfiguration = "Save configuration";
            LoadConfiguration = "Load configuration";
            DefaultConfiguration = "Standard";
            DaylightZones = "Daylight zones";
            SensType = "Sens Type";
            Function = "Function";
            EcoSetting = "Ustawienie Eco";
            ExtEcoSettingEnable = "Włącz niezależnie od otoczenia";
            // The ">" is an ordinary character in a C# string literal and needs no escaping.
            ExtEcoSettingDisable = "Wyłącz, gdy okolice Lux > próg Lux";
            Channel1 = "Kanał 1";
            Channel2 = "Kanał 2";
            ExternalPushButtons = "Zewnętrzne przyciski";
            General = "General";
            DLCZones = "DLC Zones";
            MinIllumination = "Min. Illumination";
            // SecondaryZones has no space in its value, unlike SecondaryZone in the installation
            // group.
            SecondaryZones = "SecondaryZones";
            Timer = "Timer";
            BatteryLevel = "Bateria URC";
            DetectionLed = "Detection LED";
            SendEmail = "Send email";
            // ZonesZones2 and ZonesZones3 show the zones they combine as plus-joined numbers.
            ZonesZones2 = "1+2";
            ZonesZones3 = "1+2+3";
            SettingsNamePlaceholder = "Enter setting name";
            TimeLight = "Time light";
            TimeHVAC = "Time HVAC";
            TimeCutOff = "Time Cut-Off";
            TimeStandby = "Time Standby";
            // SensTypeSingle and SensTypeSectors repeat the Single and Sectors texts from the
            // installation screen.
            SensTypeSingle = "Pojedynczy";
            SensTypeSectors = "Sektor";
            ModeRoom = "Kontrola pomieszczenia";
            ModeCorridor = "Kontrola korytarzu";
            PetCommandOn = "Pet on";
            PetCommandOff = "Pet off";

            // DaliHlk and DaliCutOf use the same texts as RelayHVAC and RelayCutOff but are
            // separate keys.
            DaliRelaisTitle = "DALI Relais Modul";
            // The detail sentence embeds the title text "DALI Relais Modul" directly, so renaming
            // the module in DaliRelaisTitle needs the same edit here.
            DaliRelaisDetail = "Aby przełączyć światło, DALI Relais Modul jest adresowany do strefy światła.";
            DaliHlk = "HVAC";
            DaliCutOf = "Cut-Off";
        }
    }
}

/*
 * Fills the German text table: Init overrides the Language base and assigns a German or fixed
 * string to each inherited localized property, one plain assignment per key with no logic or
 * dependency between them. Localization.Initialize constructs this class when German is chosen and
 * calls Init(true) right away, so these values reach callers through Localization.Current only
 * after that call. Labels, multi-line instructions, slider step captions and a format string all
 * sit in one flat list, grouped by blank lines per screen or feature.
 */
using System;

namespace Selderex.Data
{
    /// <summary>
    /// GermanLanguage
    /// </summary>
    public class GermanLanguage : Language
    {
        /// <summary>
        /// Each statement overwrites one inherited property, so calling Init again just reassigns
        /// the same values, and any Language member not set below keeps whatever the base class
        /// gives it.
        /// </summary>
        public override void Init(bool app)
        {
            // Captions for the main navigation tabs, plus the generic confirmation button text.
            Ok = "Ok";
            TabCommand = "Bedienung";
            TabPresets = "Schnellkonfig.";
            TabInstallation = "Installation";
            TabConfiguration = "Konfiguration";
            TabSettings = "Einstellungen";

            // Texts of the information page; the app name stays untranslated.
            InformationPageLegalTerms = "Rechtliche Hinweise";
            InformationPageInformation = "Information";
            InformationPageTitle = "Information";
            InformationPageNameApp = "Universal RC APP";
            InformationPageAppVersion = "Version APP";
            InformationPageLibVersion = "Version Universal RC";
            InformationPageLegalNotice = "Rechtiche Hinweise";
            InformationPageCopyright = "Urheberrecht";
            InformationPageNotConnected = "nicht verbunden";

            // The service and runtime-permission prompts carry identical title and text, so
            // editing one pair without the other makes the two location prompts read differently.
            LocationPopupServiceTitle = "Verbindung zu URC nur mit Standortbestimmung möglich";
            LocationPopupServiceText = "Für die Suche nach BLE-Geräten muss die Standortbestimmung erlaubt werden. Die App übermittelt keine Standorte des Benutzers.";
            LocationPopupRuntimePermissionTitle = "Verbindung zu URC nur mit Standortbestimmung möglich";
            LocationPopupRuntimePermissionText = "Für die Suche nach BLE-Geräten muss die Standortbestimmung erlaubt werden. Die App übermittelt keine Standorte des Benutzers.";

            // Message text for when no PDF viewer is installed to show the legal notes.
            NoPdfViewer = "Keinen PDF-Viewer installiert um die rechtlichen Hinweise anzeigen zu können.";

            // Empty-state texts for the installation and presets screens.
            InstallationScreenEmptyWarn = "Dieses Produkt benötigt keine Installations-Parameter";

            PresetsScreenEmptyWarn = "Dieses Produkt hat keine Voreinstellungen";

            ServiceListConnections = "Verbindung";
            ServiceListNotConnection = "Noch nicht verbunden";
            // The embedded \n breaks render this as a two-step numbered list, so the numbers must
            // stay in step with the line breaks.
            ServiceListUniversalRCInfo = "1. Universal RC einschalten\n2. Universal RC verbinden";
            SwitchOnBt = "Bluetooth einschalten";

            // Contains a \n\n paragraph break and escaped quotes, so the menu path "Status Prüfen
            // -> Version" appears quoted in its own paragraph.
            R11FeaturesInformationText = "Melder ab der Version R11 unterstützen zusätzliche Funktionen.\n\nDie Version des Melders kann mit \"Status Prüfen -> Version\" abgefragt werden";
            ActivateR11FeaturesTitle = "R11 Funktionen aktivieren";

            // Slider captions; the A, B and C variants differ only by their suffix letter.
            SensSliderTitle = "Sens";
            SensSliderATitle = "Sens A";
            SensSliderBTitle = "Sens B";
            SensSliderCTitle = "Sens C";
            // The night brightness titles end in a literal % sign that is part of the caption
            // text.
            NightPresenceTitle = "Nacht Anwesend Helligkeit %";
            NightAbsenceTitle = "Nacht Abwesend Helligkeit %";
            StandbyTimerNightAbsenceTitle = "Standby Timer in der Nacht Abwesend";
            LuxSliderTitle = "Lux";
            LuxButton = "Lux";
            TimeSliderTitle = "Time";

            ProductsPageTitle = "Produktewahl";

            // Five colour groups, each with a title, an on-condition and an off-condition; the
            // conjunctions carry the logic, e.g. white switches on only with HF and PIR and off
            // when either is missing, so the lines of one colour must stay consistent.
            TechnologyPageTitle = "Technologie";
            TechnologyPageDescription = "Durch die innovative Kombination von HF- und PIR-Technologie kann die Empfindlichkeit optimal der jeweiligen Situation angpasst werden";
            TechnologyPageGreenText1 = "Höchste Empfindlichkeit (HF / PIR)";
            TechnologyPageGreenText2 = "Ein, wenn HF oder PIR";
            TechnologyPageGreenText3 = "Aus, wenn kein HF und kein PIR";
            TechnologyPageBlueText1 = "Empfindlich (HF)";
            TechnologyPageBlueText2 = "Ein, wenn HF";
            TechnologyPageBlueText3 = "Aus, wenn kein HF";
            TechnologyPageOrangeText1 = "Normal (PIR, HF / PIR)";
            TechnologyPageOrangeText2 = "Ein, wenn PIR";
            TechnologyPageOrangeText3 = "Aus, wenn kein HF und kein PIR";
            TechnologyPageRedText1 = "Robust (PIR)";
            TechnologyPageRedText2 = "Ein, wenn PIR";
            TechnologyPageRedText3 = "Aus, wenn kein PIR";
            TechnologyPageWhiteText1 = "Sehr Robust (HF + PIR)";
            TechnologyPageWhiteText2 = "Ein, wenn HF und PIR";
            TechnologyPageWhiteText3 = "Aus, wenn kein HF oder kein PIR";

            // SettingsPageNotConnected and SettingsPageNeverConnected hold the same text.
            SettingsPageConnection = "Verbindung";
            SettingsPageConnected = "Verbunden";
            SettingsPageNotConnected = "Noch nie verbunden";
            SettingsPageTalmevexLabel = "Universal RC Name";
            SettingsPagePersonalize = "Personalisieren";
            SettingsPagePressToConnect = "Zum Verbinden drücken";
            // {0} is a composite-format placeholder; a translation must keep it as the only
            // placeholder, because a higher index such as {1} makes string.Format with one
            // argument throw, and dropping {0} loses the value.
            SettingsPageLastConnected = "Last connected {0}";
            SettingsPageNeverConnected = "Noch nie verbunden";

            // Each of the three modes has a name line, a switching line and a push-button line;
            // only the corridor mode's button switches on without switching off.
            ModesPageTitle = "Modes";
            ModeButtonAutoText1 = "Auto Mode";
            ModeButtonAutoText2 = "Automatisch Ein- und Ausschalten";
            ModeButtonAutoText3 = "Taster: Ein / Aus";
            ModeButtonSemiAutoText1 = "Semi-Auto Mode";
            ModeButtonSemiAutoText2 = "Manuell Einschalten";
            ModeButtonSemiAutoText3 = "Taster: Ein / Aus";
            ModeButtonCorridorText1 = "Corridor Mode";
            ModeButtonCorridorText2 = "Automatisch Ein- und Ausschalten";
            ModeButtonCorridorText3 = "Taster: nur Ein";

            EasySetupPageSituation = "Situation";
            EasySetupPageLamp = "Leuchtmittel";

            // Footer status texts for the connected and not-connected states.
            FooterConnected = "Universal RC verbunden";
            FooterNotConnected = "Universal RC noch nicht verbunden";

            // Labels for the data sheet and the product selection buttons.
            Sheet = "Datenblatt";
            SelectProduct = "Produkt auswählen";
            ChangeProduct = "Produkt ändern";

            // Command captions; Aus6h and Ein6h put the duration first.
            Aus6h = "6h aus";
            Ein6h = "6h ein";
            Automatic = "Automatik";
            Holiday = "Ferienmodus";
            Test = "Testmodus";
            TestOn = "Test Ein";
            TestOff = "Test Aus";
            TestExchange = "Test Ein/Aus";
            OnOff = "Ein/Aus";
            // Short and long press labels, then the per-channel switch labels.
            PushShort = "Short";
            PushLong = "Long";
            LightOnOffChannel1 = "On/Off Ch1";
            LightOnOffChannel2 = "On/Off Ch2";
            IndicationOnOff = "LED";
            // Sensitivity captions are plain text, not computed: the distance keys show
            // percentages, and the Sens1 to Sens4 steps show words from Min to Max.
            SensitivityMin = "40%";
            SensitivityDistance6m = "60%";
            SensitivityDistance8m = "80%";
            SensitivityMax = "Max";
            SensitivitySens1 = "Min";
            SensitivitySens2 = "Low";
            SensitivitySens3 = "High";
            SensitivitySens4 = "Max";
            SensitivityOff = "Aus";
            // Lux captions are literal numbers; the order of assignment does not matter, e.g. 600
            // and 1000 come after 2000, because each goes to its own property.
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
            // The infinity sign marks the endless light-level step.
            LightLevelLuxEndless = "∞";
            TimeImpulse = "";
            // Impulse captions in seconds.
            TimeImpulse20s = "20s";
            TimeImpulse60s = "60s";
            // The escaped quote makes the displayed text 10", while minute steps use an
            // apostrophe, e.g. 1'; the 5' to 60' keys follow 20' in the list with no effect on
            // display.
            TimeT10s = "10\"";
            TimeT30s = "30\"";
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
            // Timer captions for the off state and the permanent-on state, shown as the infinity
            // sign.
            TimeTOff = "Off";
            TimeTOn = "∞";
            // Twenty-one literal captions from 0% to 100% in steps of 5.
            Percent0 = "0%";
            Percent5 = "5%";
            Percent10 = "10%";
            Percent15 = "15%";
            Percent20 = "20%";
            Percent25 = "25%";
            Percent30 = "30%";
            Percent35 = "35%";
            Percent40 = "40%";
            Percent45 = "45%";
            Percent50 = "50%";
            Percent55 = "55%";
            Percent60 = "60%";
            Percent65 = "65%";
            Percent70 = "70%";
            Percent75 = "75%";
            Percent80 = "80%";
            Percent85 = "85%";
            Percent90 = "90%";
            Percent95 = "95%";
            Percent100 = "100%";
            // Dialog button and input prompt texts.
            Cancel = "Abbrechen";
            EnterName = "Namen eingeben";

            // Labels of the status popup's selectable entries; the parenthesised part names the
            // timer's role.
            StatusPopupChannel1 = "Kanal 1";
            StatusPopupChannel2 = "Kanal 2";
            StatusPopupTime1 = "Time 1 (Licht timer)";
            StatusPopupTime2 = "Time 2 (HVAC timer)";
            StatusPopupTime3 = "Time 3 (Cut-Off timer)";
            StatusPopupTime4 = "Time 4 (Standby Licht)";
            StatusPopupBurnIn = "Burn in";
            StatusPopupLuxLevel = "Lux level";
            StatusPopupMode = "Mode";
            StatusPopupMinimumOrOff = "Minimum oder Aus";
            StatusPopupDaylightZonesSwitch = "2/3 Tageslicht Zonen";
            StatusPopupAutoSemiDaylightZones = "Auto/Semi Auto Tageslicht Zonen";
            StatusPopupAutoSemiZone2 = "Auto/Semi Auto Zone 3";
            StatusPopupAutoSemiZone3 = "Auto/Semi Auto Zone 4";
            StatusPopupCalibration = "Kalibration";
            StatusPopupVersion = "Version";
            // Column and field labels of the status request.
            Status = "Status";
            Response = "Antwort";
            Select = "Auswahl";
            Request = "Anfrage";

            // Texts of the daylight-controller popup and its teach and set-lux actions.
            DLCPopupTitle = "Tageslicht Regler (DLC)";
            Teach = "Lernen";
            Calibration = "Kalibration";
            Lux = "Lux";
            SetLux = "Set Lux";
            SetLuxMax = "Set Lux Max";
            // Yes and no answers, followed by light, zone and mode labels.
            Yes = "Ja";
            No = "Nein";
            MinLight = "Min. Beleuchtung";
            LuxMax = "Lux Max";
            Zone = "Zone";
            Dim = "Dim";
            Auto = "Auto";
            SemiAuto = "Semi-Auto";
            Scene = "Szene";
            Scenes = "Szenen";
            // Scene popup texts; RecallScene and Scene share the same word.
            ScenesPopupTitle = "Abrufen oder speichern";
            RecallScene = "Szene";

            // Zone-building popup title and the finish button.
            BuildZonesPopupTitle = "Zonen erstellen";
            Finished = "Beenden";

            DaylightGroup = "Tageslicht Gruppe";
            DaylightGroupMultizone = "Zone als Multizone verwenden";
            Daylight = "Tageslicht";
            Send = "Senden";
            // FactoryResetAreYouSure is the confirmation text shown before a reset to factory
            // settings.
            FactoryReset = "Reset";
            FactoryResetAreYouSure = "Reset auf Werkseinstellung bestätigen";
            BurnInOff = "Stop";
            BurnInOn = "Start";

            // Mode, pet suppression, sector and relay labels, plus the picker prompts.
            Mode = "Mode";
            Pet = "Kleintier Unterdrückung";
            Sectors = "Sektoren";
            Single = "Einfach";
            On = "Ein";
            OnOnly = "Nur ein";
            Off = "Aus";
            Relay = "Relais";
            SelectMode = "Mode auswählen";
            SelectRelay = "Relais Funktion auswählen";
            SelectDaylightGroup = "Zonen für Tageslicht-Gruppe";

            // Entries of the installation menu.
            InstallationConfigureMode = "Konfigurationsmodus";
            InstallationBuildZones = "Zonen erstellen";
            InstallationChangeZones = "Zonen ändern";
            InstallationCheckStatus = "Status prüfen";
            InstallationLearningEnOcean = "EnOcean anlernen";

            // Control-type, zone-count and relay-function labels; HVAC uses the German
            // abbreviation.
            RoomControl = "Raum Steuerung";
            CoridorControl = "Korridor Steuerung";
            ThreeZones = "3 Zonen";
            TwoZones = "2 Zonen";
            CutOff = "Cut-Off";
            HVAC = "HLK";
            Light = "Licht";
            Standby = "Standby";
            StandbyPercent = "Standby %";


            // The progress text carries its own duration hint in parentheses.
            UpdatingRC = "Aktualisiere Universal RC (ca. 1 min)";
            // Instruction paragraphs rely on \n and \n\n for their layout; the numbered steps in
            // the change and build instructions quote button captions such as "Beenden", so
            // renaming that button calls for the same change here.
            InstallationInstruction = "Nach dem Zuordnen oder Ändern der Zonen wird die Kalibration aktiviert. \n\nMit der URC auf den Melder zeigen.";
            InstallationInstructionDuo = "Mit der URC auf den Melder zeigen um den aktuellen Status zu prüfen.";
            ChangeZonesInstruction = "1. \"Nächste Leuchte\" drücken bis die gewünschte Leuchte einschaltet\n2. Neue Zone auswählen\n3. \"Beenden\" drücken wenn alle Anpassungen vorgenommen sind.";
            BuildZonesInstruction = "1. Warten, bis alle Leuchten ausschalten\n2. Erste adressierte Leuchte schaltet ein\n3. Zone definieren\n4. Nächste Leuchte geht an\n5. Schritt 3 wiederholen, bis alle Leuchten zugeordnet sind (gelbe LED)\n6. \"Beenden\" drücken";
            StatusRequestInstruction = "Status auswählen und Senden drücken. Der Melder gibt den Zustand mit Blinken der LED aus.";
            CalibrationInstruction = "Die Kalibration gleicht die Zonen der Tageslicht Gruppe automatisch ab.";
            LuxMaxInstruction = "Lux Max ist die maximale Helligkeit der Leuchte. Dieser Wert macht die Tageslicht Regelung robuster.";
            NextLuminaire = "Nächste Leuchte";
            // Zone hint texts; the secondary-zone hint points to the configuration menu.
            Zone1NearWindow = "Zone 1 ist in Fensternähe";
            SecondaryZone = "Sekundäre Zone (ein/aus)";
            Zone3ConfigureAsSecondaryZone = "Zone 3 über Konfiguration als Zone in Tageslicht Gruppe oder sekundäre Zone definieren.";
            Zone1 = "Zone 1";
            Zone2 = "Zone 2";
            Zone3 = "Zone 3";
            Zone4 = "Zone 4";
            AllZones = "Alle Zonen";
            Illuminance = "Beleuchtungsstärke";
            IlluminanceFineAdjustment = "Feineinstellung Beleuchtung";
            StandbyIlluminance = "Standby Beleuchtung";
            LuxMeasurement = "Lux Messung";
            CalibrateLightSensor = "Kalibration Lichtsensor URC";
            // Three keys share the same unchanged-value text.
            TimeUnused = "no change";
            LightLevelUnused = "no change";
            NoChange = "no change";
            ZoneModeSemiAuto = "Semi-Auto";
            RelayLight = "Licht Zone 4";
            RelayHVAC = "HLK";
            RelayCutOff = "Cut-Off";
            // Screen-lock toggle, followed by the unlock and lock button captions used in light
            // tuning.
            AllowScreenLock = "Bildschirmsperre zulassen";
            StartSetting = "Unlock";
            StopSetting = "Lock";
            // Desk illuminance entry texts and their explanatory note.
            EnterLux = "Lux eingeben";
            LuxAtDesk = "Lux auf Arbeitsfläche";
            CurrentLux = "Beleuchtungsstärke";
            LuxAtDeskInfo = "Die Lichtregelung wird anhand der Messwerte auf den Arbeitsflächen eingestellt";
            DeskZone = "Arbeitsfläche Zone";

            // Label of the daylight control plus its active and inactive picker texts.
            DaylightControlActive = "Tageslichtregelung";
            DaylightControlPickerActive = "Tageslichtregelung aktiv";
            DaylightControlPickerNotActive = "Tageslichtregelung inaktiv";

            LearningEnOcean = "EnOcean anlernen";
            // A numbered list whose step 3 has two indented feedback lines, separated by \n with
            // two leading spaces.
            LearningEnOceanInfo = "1. Zone wählen\n2. EnOcean Taster innerhalb 10sec drücken\n3. Rückmeldung:\n  1x grüne LED: Taster angelernt\n  1x rote LED: Taster gelöscht\n4. Beenden drücken";
            LearningEnOceanDailyZones = "Tageslicht Gruppe";
            LearningEnOceanZone = "Zonen 1 2 (3)";
            LearningEnOceanZone3 = "Zone 3";
            LearningEnOceanZone4 = "Zone 4";
            LearningEnOceanSecondaryZone = "Sekundäre Zone";
            LearningEnOceanSecondaryZoneInfo = "Zone 3 über Konfiguration als Zone in Tageslicht Gruppe oder sekundäre Zone definieren.";

            // Light tuning steps name the green LED state for each of unlock and lock; the
            // corridor text names the LED colour for presence and absence levels.
            LightTuning = "Light tuning";
            LightTuningInstructions = "1. Unlock (grüne LED leuchtet, Programiermodus)\n2. Standby-Level einstellen\n3. Lock (grüne LED aus, Betriebsmodus)";
            CorridorInstructions = "Im Korridormodus wechselt die Taste Night Level zwischen Anwesenheit und Abwesenheit:\nGrüne LED blinkt: Level Anwesenheit\nRote LED blinkt: Level Abwesenheit";
            NightLevel = "Night Level";

            // Save and load labels and the settings categories shown with saved configurations.
            Save = "Speichern";
            Load = "Laden";
            Data = "Daten";
            SaveConfiguration = "Konfiguration speichern";
            LoadConfiguration = "Konfiguration laden";
            DefaultConfiguration = "Default";
            DaylightZones = "Tageslicht Gruppen";
            SensType = "Sens";
            Function = "Funktion";
            EcoSetting = "Eco Einstellung";
            // The two eco-setting options state whether ambient brightness is taken into account.
            ExtEcoSettingEnable = "Aktivierung unabhängig von Umgebungshelligkeit";
            ExtEcoSettingDisable = "Deaktivieren wenn Umgebungs-Lux > Lux-Schwellenwert";

            // Section headings for channels, push buttons, zones, timers, battery, LED and email.
            Channel1 = "Kanal 1";
            Channel2 = "Kanal 2";
            ExternalPushButtons = "Externe Taster";
            General = "Generell";
            DLCZones = "DLC Zonen";
            MinIllumination = "Min. Beleuchtung";
            SecondaryZones = "Sekundäre Zonen";
            Timer = "Timer";
            BatteryLevel = "Batterie URC";
            DetectionLed = "Detection LED";
            SendEmail = "Email senden";

            // Zone combinations written with plus signs.
            ZonesZones2 = "1+2";
            ZonesZones3 = "1+2+3";

            SettingsNamePlaceholder = "Bezeichnung";

            // Timer labels for light, HVAC, cut-off and standby.
            TimeLight = "Timer Licht";
            TimeHVAC = "Timer HLK";
            TimeCutOff = "Timer Cut-Off";
            TimeStandby = "Timer Standby";

            // Sensor-type, control-mode and pet command labels.
            SensTypeSingle = "Einfach";
            SensTypeSectors = "Sektoren";

            ModeRoom = "Raum Steuerung";
            ModeCorridor = "Korridor Steuerung";

            PetCommandOn = "Pet on";
            PetCommandOff = "Pet off";

            // DALI relay module title, explanation and relay-function labels.
            DaliRelaisTitle = "DALI Relais Modul";
            DaliRelaisDetail = "Um Licht zu schalten, wird das DALI Relais Modul auf eine Lichtzone adressiert.";
            DaliHlk = "HLK";
            DaliCutOf = "Cut-Off";
        }
    }
}

/*
 * Supplies the Italian display text for the application's labels, titles and instructions. It
 * overrides Init from the Language base class and sets each inherited text member from a string
 * literal, with no branching, lookups or formatting. The text set here exists only once Init has
 * run. Before that, the members hold whatever the base class gives them. Most values are short
 * captions. A few are composite-format templates or multi-line instructions built with escape
 * sequences, and several instructions quote other labels' text verbatim.
 */
using System;

namespace Selderex.Data
{
    /// <summary>
    /// Declares no members of its own, so every name assigned in Init is inherited. A new label
    /// must be declared in the base class before it can be given Italian text here.
    /// </summary>
    public class ItalianLanguage : Language
    {
        /// <summary>
        /// Sets each label by a single direct assignment, in one pass, with nothing read back or
        /// computed. Running it a second time writes the same literals again.
        /// </summary>
        public override void Init(bool app)
        {
            Ok = "Ok";
            TabCommand = "Ordine";
            TabPresets = "Predefinizione";
            TabInstallation = "Installazione";
            TabConfiguration = "Configurazione";
            TabSettings = "Parametri";

            // InformationPageLegalTerms and InformationPageLegalNotice get identical text, as do
            // InformationPageInformation and InformationPageTitle. They are separate members, so
            // editing one leaves the other unchanged.
            InformationPageLegalTerms = "Termini legali";
            InformationPageInformation = "Informazioni";
            InformationPageTitle = "Informazioni";
            InformationPageNameApp = "Universale RC APP";
            InformationPageAppVersion = "Versione APP";
            InformationPageLibVersion = "Versione Universale RC";
            InformationPageLegalNotice = "Termini legali";
            InformationPageCopyright = "Diritti d'autore";
            InformationPageNotConnected = "non collegata";
            // The service and runtime-permission popups get the same title and the same body text.
            // Each of the four members is set on its own, so keeping the two popups worded alike
            // means editing both pairs.
            LocationPopupServiceTitle = "La connessione con URC è possibile solo con posizione attivata";
            LocationPopupServiceText = "Per cercare i dispositivi BLE, è necessario attivare i servizi di localizzazione. Questa applicazione non trasmette alcuna posizione dell'utente.";
            LocationPopupRuntimePermissionTitle = "La connessione con URC è possibile solo con posizione attivata";
            LocationPopupRuntimePermissionText = "Per cercare i dispositivi BLE, è necessario attivare i servizi di localizzazione. Questa applicazione non trasmette alcuna posizione dell'utente.";
            InstallationScreenEmptyWarn = "Questo prodotto non richiede nessun parametro di installazione";
            PresetsScreenEmptyWarn = "Questo prodotto non ha preset";

            ServiceListConnections = "Collegamento";
            ServiceListNotConnection = "Non collegata";
            
            // Each \n starts a new line inside the one string, so the label shows as a two-step
            // numbered list.
            ServiceListUniversalRCInfo = "1. Accendere Universal RC \n2. Collegare  Universal RC";
            SwitchOnBt = "Switch on Bluetooth";

            // The \n\n puts an empty line between the two sentences. Each \" puts a literal double
            // quote around the menu path shown to the user.
            R11FeaturesInformationText = "I rivelatori della versione R11 consentono funzioni aggiuntive. \n\nLa versione del rivelatore può essere interrogata con \"Verifica stato -> Versione\"";
            ActivateR11FeaturesTitle = "Attiva le funzioni di R11";

            // URC Settings Identifiers
            SensSliderTitle = "Sens";
            SensSliderATitle = "Sens A";
            SensSliderBTitle = "Sens B";
            SensSliderCTitle = "Sens C";
            // The trailing % is plain text. .NET composite formatting treats only braces
            // specially, so passing these titles through String.Format leaves them as written.
            NightPresenceTitle = "Notte Presente %";
            NightAbsenceTitle = "Notte Assente %";
            StandbyTimerNightAbsenceTitle = "Standby Timer a Notte Assente";
            LuxSliderTitle = "Lux";
            LuxButton = "Lux";
            TimeSliderTitle = "Time";
            
            ProductsPageTitle = "Scelta del prodotto";

            TechnologyPageTitle = "Tecnologia";
            TechnologyPageDescription = "Con la combinazione innovativa RF e PIR, la sensibilità può essere adattata in modo ottimale alla rispettiva situazione";

            // The technology texts come in five colour groups of three. Text1 names the
            // sensitivity setting, Text2 states when the output switches on, and Text3 states when
            // it switches off. Green and Orange share the same Text3 wording.
            TechnologyPageGreenText1 = "Massima sensibilità (HF / PIR)";
            TechnologyPageGreenText2 = "On quando HF o PIR";
            TechnologyPageGreenText3 = "Off quando nessun HF e non PIR";

            TechnologyPageBlueText1 = "Sensibile (HF)";
            TechnologyPageBlueText2 = "On quando HF";
            TechnologyPageBlueText3 = "Off quando nessun RF";

            TechnologyPageOrangeText1 = "Normale (PIR, HF / PIR)";
            TechnologyPageOrangeText2 = "On quando PIR";
            TechnologyPageOrangeText3 = "Off quando nessun HF e non PIR";

            TechnologyPageRedText1 = "Robusto (PIR)";
            TechnologyPageRedText2 = "On quando PIR";
            TechnologyPageRedText3 = "Off quando nessun HF";

            TechnologyPageWhiteText1 = "Molto robusto (HF + PIR)";
            TechnologyPageWhiteText2 = "On quando HF e PIR";
            TechnologyPageWhiteText3 = "Off quando nessun HF o no PIR";

            SettingsPageConnection = "Collegamento";
            SettingsPageConnected = "Collegato";
            SettingsPageNotConnected = "Non connesso";
            SettingsPageTalmevexLabel = "Nome Universale RC";
            SettingsPagePersonalize = "Personalizzare";
            SettingsPagePressToConnect = "Premere per la connessione";
            // This is a composite-format template whose {0} is filled by String.Format. For
            // example, String.Format(SettingsPageLastConnected, "10:30") yields "Ultima
            // connessione 10:30". Any literal brace added to this text would have to be doubled.
            SettingsPageLastConnected = "Ultima connessione {0}";
            SettingsPageNeverConnected = "Non connesso";

            ModesPageTitle = "Modes";
            
            // The three mode buttons each take a triple: Text1 is the mode name, Text2 describes
            // the automatic behaviour, and Text3 describes what the push button does. Only the
            // corridor mode restricts the button to switching on.
            ModeButtonAutoText1 = "Auto Mode";
            ModeButtonAutoText2 = "Automatico On / Off";
            ModeButtonAutoText3 = "Pulsante: On / Off";

            ModeButtonSemiAutoText1 = "Semi-Auto Mode";
            ModeButtonSemiAutoText2 = "Interruttore manuale On, Off automatica";
            ModeButtonSemiAutoText3 = "Pulsante: On / Off";

            ModeButtonCorridorText1 = "Corridor Mode";
            ModeButtonCorridorText2 = "Automatico On / Off";
            ModeButtonCorridorText3 = "Pulsante: solo On";

            EasySetupPageSituation = "Situazione";
            EasySetupPageLamp = "Lampada";

            FooterConnected = "Universale RC collegato";
            FooterNotConnected = "Universale RC non è collegato";

            Sheet = "Scheda tecnica";
            
            SelectProduct = "Seleziona prodotto";
            ChangeProduct = "Cambia prodotto";
            
            Aus6h = "6h off";
            Ein6h = "6h on";
            Automatic = "Automatico";
            Holiday = "Funzione vacnaze";
            Test = "Test mode";
            TestOn = "Test On";
            TestOff = "Test Off";
            TestExchange = "Test On/Off";
            OnOff = "On/Off";
            PushShort = "Short";
            PushLong = "Long";
            LightOnOffChannel1 = "On/Off Ch1";
            LightOnOffChannel2 = "On/Off Ch2";
            IndicationOnOff = "LED";

            // The two sensitivity scales read in ascending order. One scale runs 40%, 60%, 80% and
            // Max. The other runs Min, Low, High and Max.
            SensitivityMin = "40%";
            SensitivityDistance6m = "60%";
            SensitivityDistance8m = "80%";
            SensitivityMax = "Max";
            SensitivitySens1 = "Min";
            SensitivitySens2 = "Low";
            SensitivitySens3 = "High";
            SensitivitySens4 = "Max";
            SensitivityOff = "Off";

            LightLevelMin = "Min";
            LightLevelLearn = "Learn";
            // These light-level texts hold only the number, with no unit attached.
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
            // The infinity sign, like the accented letters and the typographic apostrophe
            // elsewhere in this method, is a non-ASCII character. The source file must keep an
            // encoding the compiler reads correctly, such as UTF-8, or these labels will display
            // garbled.
            LightLevelLuxEndless = "∞";
            
            TimeImpulse = "";
            TimeImpulse20s = "20s";
            TimeImpulse60s = "60s";
            // The texts use the " and ' marks for seconds and minutes. TimeT10s displays as 10"
            // and TimeT1min as 1'. Only the double quote needs escaping in a regular C# string.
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
            TimeTOff = "Off";
            // This label reuses the same infinity sign as LightLevelLuxEndless.
            TimeTOn = "∞";
            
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

            Cancel = "Annulla";

            EnterName = "Inserisci il nome";

            // The status popup labels pair each timer number with its purpose in parentheses, so
            // the number stays visible even where the purpose text is long.
            StatusPopupChannel1 = "Channel 1";
            StatusPopupChannel2 = "Channel 2";
            StatusPopupTime1 = "Time 1 (Timer luce)";
            StatusPopupTime2 = "Time 2 (CVC timer)";
            StatusPopupTime3 = "Time 3 (Cut-Off timer)";
            StatusPopupTime4 = "Time 4 (Luce di orientamento)";
            
            StatusPopupBurnIn = "Burn in";
            StatusPopupLuxLevel = "Livello luce";
            StatusPopupMode = "Modalità";
            StatusPopupMinimumOrOff = "Minimo o spento";
            StatusPopupDaylightZonesSwitch = "2/3 zone  luce diurne";
            StatusPopupAutoSemiDaylightZones = "Auto/Semi Auto zona luce diurna";
            StatusPopupAutoSemiZone2 = "Auto/Semi Auto Zona 3";
            StatusPopupAutoSemiZone3 = "Auto/Semi Auto Zona 4";
            StatusPopupCalibration = "Calibration";
            StatusPopupVersion = "Version";
            
            Status = "Stato";
            Response = "Risposta";
            Select = "Selezione";
            Request = "Domandare";

            DLCPopupTitle = "Controllo luce diurna (DLC)";
            Teach = "Imparare";
            Calibration = "Calibrazione";
            Lux = "Lux";
            SetLux = "Set Lux";
            SetLuxMax = "Set Lux Max";
            // The accented Sì keeps the ì character, so it depends on the file encoding like the
            // other non-ASCII text.
            Yes = "Sì";
            No = "No";
            MinLight = "Min luce";
            LuxMax = "Lux Max";
            Zone = "Zona";
            Dim = "Dim";
            Auto = "Auto";
            SemiAuto = "Semi-Auto";

            Scene = "Scena";
            Scenes = "Scene";
            ScenesPopupTitle = "Recuperare o salvare";
            RecallScene = "Scene";

            BuildZonesPopupTitle = "Creare zone";
            Finished = "Finire";

            DaylightGroup = "Gruppo luce diurna";
            DaylightGroupMultizone = "Util. la zona come multi-zona";
            Daylight = "Luce diurna";
            Send = "Inviare";
            FactoryReset = "Reset";
            // This confirmation question is set apart from the FactoryReset button caption.
            // Changing the caption does not update the question.
            FactoryResetAreYouSure = "Sei sicuro di voler ripristinare?";
            BurnInOff = "Stop";
            BurnInOn = "Start";
            Mode = "Modalità";
            Pet = "Soppressione animali";
            Sectors = "Settore";
            Single = "Facile";
            On = "On";
            OnOnly = "Solo On";
            Off = "Off";
            Relay = "Relè";
            SelectMode = "Selezione modalità";
            SelectRelay = "Selezione funzioni Relè";
            SelectDaylightGroup = "Selezione zona gruppo luce diurna";

            InstallationConfigureMode = "Configurare modalità";
            InstallationBuildZones = "Creare zone";
            InstallationChangeZones = "Modificare zone";
            InstallationCheckStatus = "Controllare lo stato";
            InstallationLearningEnOcean = "EnOcean insegnare";

            RoomControl = "Controllo camera";
            CoridorControl = "Controllo corridoio";

            ThreeZones = "3 Zone";
            TwoZones = "2 Zone";
            CutOff = "Cut-Off";
            HVAC = "CVC";
            Light = "Luce";
            Standby = "Standby";
            StandbyPercent = "Standby %";

            NoPdfViewer = "Non  disponete di un visualizzatore PDF per aprire le note legali.";
                        
            UpdatingRC = "Aggiornamento Universale RC (ca. 1 min)";
            // The \n\n separates the calibration notice from the pointing instruction.
            // InstallationInstructionDuo repeats only that second sentence as a separate literal.
            InstallationInstruction = "Dopo l'assegnazione o la modifoca di una zona viene avviata la calibrazione. \n\nIndirizzare il RC Universale in direzione del rilevatore durante l'operazione.";
            InstallationInstructionDuo = "Indirizzare il RC Universale in direzione del rilevatore durante l'operazione.";
            // The quoted "Luce successiva" and "Finire" are literal copies of the NextLuminaire
            // and Finished texts. They are not references, so renaming either button means editing
            // this instruction by hand to match.
            ChangeZonesInstruction = "1. Premere \"Luce successiva\" fino all'accensione della luce desiderata \n2. Selezionare nuova zona \n3. Premere \"Finire\" quando tutte le regolazioni sono eseguite.";
            // Step 5 loops back to step 3 for each further light, and step 6 quotes the Finished
            // label as a literal copy. The \" escapes keep the button name in visible double
            // quotes.
            BuildZonesInstruction = "1. Attendere fino a quando tutte le luci sono spente \n2. Assegnazione della prima luce  \n3. Definire la zona  \n4. La successiva luce si accende \n5. Ripetere il passaggio 3 fino a quando tutte le luci sono assegnate (LED)\n6. Premere il tasto \"Finire\"";
            StatusRequestInstruction = "Selezionare un valore e premere invio. Il rilevatore indica lo stato con il numero di lampeggi del LED";
            CalibrationInstruction = "La calibrazione regola automaticamente ogni zona del gruppo di luce diurna.";
            LuxMaxInstruction = "Lux Max è la massima luminosità della lampada. Questo valore rende il controllo luce diurna robusto.";
            NextLuminaire = "Luce successiva";
            Zone1NearWindow = "Zona 1 più vicina alla finestra";
            SecondaryZone = "Zona secondaria (on/off)";
            Zone3ConfigureAsSecondaryZone = "Definire la zona 3 come zona luce diurne o zona secondaria per configurazione.";
            
            Zone1 = "Zona 1";
            Zone2 = "Zona 2";
            Zone3 = "Zona 3";
            Zone4 = "Zona 4";
            AllZones = "Tutte le zone";
            
            Illuminance = "Illuminamento";
            IlluminanceFineAdjustment = "Regolazione fine illuminamento";
            StandbyIlluminance = "Standby illuminamento";
            LuxMeasurement = "Misurazione Lux";
            CalibrateLightSensor = "Calibrare sensore di luce URC";
            
            // TimeUnused, LightLevelUnused and NoChange all get the same "no change" text, each
            // set independently.
            TimeUnused = "no change";
            LightLevelUnused = "no change";
            NoChange = "no change";
            ZoneModeSemiAuto = "Semi-Auto";
            RelayLight = "Luce zone 4";
            RelayHVAC = "CVC";
            RelayCutOff = "Cut-Off";
            AllowScreenLock = "Consenti blocco dello schermo";
            StartSetting = "Unlock";
            StopSetting = "Lock";

            EnterLux = "Accedere Lux";
            LuxAtDesk = "Lux sulla scrivania";
            CurrentLux = "Corrente Lux";
            LuxAtDeskInfo = "Il controllo Daylight verrà regolato in base ai valori misurati alla scrivania";
            DeskZone = "Zona scrivania";
            DaylightControlActive = "Regolazione della luce diurna";
            DaylightControlPickerActive = "Regolazione della luce diurna attivata";
            DaylightControlPickerNotActive = "Regolazione della luce diurna inattivo";

            LearningEnOcean = "EnOcean insegnare";
            // The two spaces after \n indent the response lines under step 3, so the LED meanings
            // read as sub-items. The closing step names Finished's text.
            LearningEnOceanInfo = "1. Seleziona la zona\n2. Premere il pulsante EnOcean in 10sec \n3. Risposta: \n  1x LED verde: pulsante salvato \n  1x LED rosso: elimina elemento \n4. Fai clic su Finire";
            
            LearningEnOceanDailyZones = "Gruppo di luce diurna";
            LearningEnOceanZone = "Zone 1 2 (3)";
            LearningEnOceanZone3 = "Zona 3";
            LearningEnOceanZone4 = "Zona 4";
            LearningEnOceanSecondaryZone = "Zona secondaria";

            LearningEnOceanSecondaryZoneInfo = "Definire la zona 3 tramite la configurazione come una zona nel gruppo diurni o nella zona secondaria.";

            LightTuning = "Light tuning";
            // The typographic apostrophe in d’esercizio needs no escape in a regular string, just
            // like the plain ' used elsewhere. Step 1 names the same word as StartSetting's label.
            LightTuningInstructions = "1. Unlock (LED verde acceso, modalità di programmazione)\n2. Impostare il livello standby\n3. Blocco (LED verde spento, modalità d’esercizio)";
            
            // The quoted button name matches the NightLevel label set on the next line. Each \n
            // puts one LED meaning on its own line.
            CorridorInstructions = "In modalità corridoio, il pulsante Night Level commuta tra il livello di presenza e di assenza:\nIl LED verde lampeggia: livello di presenza\nIl LED rosso lampeggia: livello di assenza";
            NightLevel = "Night Level";

            // Configuration page
            
            Save = "Save";
            Load = "Load";
            Data = "Data";
            SaveConfiguration = "Save configuration";
            LoadConfiguration = "Load configuration";
            DefaultConfiguration = "Standard";
            DaylightZones = "Daylight zone";
            SensType = "Sens Type";
            Function = "Function";
            EcoSetting = "Impostazione Eco";
            ExtEcoSettingEnable = "Abilita indipendente da ambient";
            // The > here is literal text, with no special meaning in .NET string formatting.
            ExtEcoSettingDisable = "Disabilita quando ambiente Lux > Soglia Lux";

            Channel1 = "Canale 1";
            Channel2 = "Canale 2";
            ExternalPushButtons = "Pulsanti esterni";
            General = "General";
            DLCZones = "DLC Zone";
            MinIllumination = "Min. Illumination";
            SecondaryZones = "Zone secondaria";
            Timer = "Timer";
            BatteryLevel = "Batteria  URC";
            DetectionLed = "Detection LED";
            SendEmail = "Send email";

            // The zone combinations are written as plus-joined zone numbers: two zones give "1+2"
            // and three give "1+2+3".
            ZonesZones2 = "1+2";
            ZonesZones3 = "1+2+3";

            SettingsNamePlaceholder = "Nome";
            TimeLight = "Timer luce";
            TimeHVAC = "Timer CVC";
            TimeCutOff = "Timer Cut-Off";
            TimeStandby = "Timer Standby";
            SensTypeSingle = "Facile";
            SensTypeSectors = "Settore";

            ModeRoom = "Controllo vamera";
            ModeCorridor = "Controllo corridoio";

            PetCommandOn = "Pet on";
            PetCommandOff = "Pet off";

            DaliRelaisTitle = "DALI Relais Modul";
            DaliRelaisDetail = "Per accendere la luce, il DALI Relais Modul è indirizzato a una zona chiara.";
            // DaliHlk, RelayHVAC and HVAC all get "CVC", and DaliCutOf, RelayCutOff and CutOff all
            // get "Cut-Off". Each is its own member, so a wording change must be applied to every
            // one of them.
            DaliHlk = "CVC";
            DaliCutOf = "Cut-Off";
        }
    }
}

/*
 * Supplies French text for the user interface by overriding Init from the Language base class and
 * filling its string members with French labels, titles, option captions and multi-step
 * instructions. Every member is set by a plain string assignment, with no conditions or lookups,
 * so a single Init call fills the whole set. Other code can read the French text only after Init
 * has run. Text meant to span several lines uses embedded "\n" escapes rather than separate
 * members.
 */
using System;

namespace Selderex.Data
{
	/// <summary>
	/// French variant of Language; it adds no members of its own and only supplies values through
	/// the Init override.
	/// </summary>
	public class FrenchLanguage : Language
	{
		/// <summary>
		/// Assigns every string in one straight pass with no branching, so the result does not
		/// depend on app or on any earlier state; calling it again just writes the same values.
		/// </summary>
		public override void Init(bool app)
		{
			// The source contains non-ASCII characters (accents, "∞", "’"), so the file must be
			// saved in an encoding the compiler reads correctly, such as UTF-8, or these labels
			// will show garbled text.
			Ok = "Ok";
			TabCommand = "Commande";
			TabPresets = "Présélections";
			TabInstallation = "Installation";
			TabConfiguration = "Configuration";
			TabSettings = "Paramètres";

			// InformationPageLegalTerms and InformationPageLegalNotice get identical text, as do
			// InformationPageInformation and InformationPageTitle; they are separate members, so
			// editing one wording leaves the other unchanged.
			InformationPageLegalTerms = "Mentions légales";
			InformationPageInformation = "Information";

			InformationPageTitle = "Information";
			InformationPageNameApp = "Universel RC APP";
			InformationPageAppVersion = "Version APP";
			InformationPageLibVersion = "Version télécommande universelle";
			InformationPageLegalNotice = "Mentions légales";
			InformationPageCopyright = "Droit d'auteur";
			InformationPageNotConnected = "non-connecté";

			// Both popup pairs below, for the location service and for the runtime permission,
			// carry word-for-word the same title and body; a wording change has to be made in both
			// places to keep them alike.
			LocationPopupServiceTitle = "La connexion avec URC est possible uniquement avec l'emplacement des applications activé";
			LocationPopupServiceText = "Pour rechercher des périphériques BLE, les services de localisation doivent être activés. Cette application ne transmet aucun emplacement de l'utilisateur.";
			LocationPopupRuntimePermissionTitle = "La connexion avec URC est possible uniquement avec l'emplacement des applications activé";
			LocationPopupRuntimePermissionText = "Pour rechercher des périphériques BLE, les services de localisation doivent être activés. Cette application ne transmet aucun emplacement de l'utilisateur.";

			InstallationScreenEmptyWarn = "Ce produit n'a pas de paramètres d'installation";
			PresetsScreenEmptyWarn = "Ce produit n'a pas de préréglages";

			ServiceListConnections = "Connexion";
			ServiceListNotConnection = "Non-connecté";
			// "\n" splits the two numbered steps onto separate lines, so the screen shows "1. …"
			// and "2. …" one above the other.
			ServiceListUniversalRCInfo = "1. Activer la télécommande\n2. Connecter la télécommande";

			SwitchOnBt = "Switch on Bluetooth";

			// "\n\n" leaves a blank line between the two sentences, and \" puts literal double
			// quotes around the menu path shown to the user.
			R11FeaturesInformationText = "Les détecteurs a partir de la version R11 permettent des fonctions supplémentaires. \n\nLa version du détecteur peut être interrogée avec \"Vérifier état -> Version\"";
			ActivateR11FeaturesTitle = "Activer les fonctionnalités R11";
			SensSliderTitle = "Sens";
			SensSliderATitle = "Sens A";
			SensSliderBTitle = "Sens B";
			SensSliderCTitle = "Sens C";
			// The "%" here is literal text in the title.
			NightPresenceTitle = "Nuit Présent %";
			NightAbsenceTitle = "Nuit Absent %";

			StandbyTimerNightAbsenceTitle = "Standby Timer en Nuit Absent";

			LuxSliderTitle = "Lux";
			LuxButton = "Lux";

			TimeSliderTitle = "Time";

			ProductsPageTitle = "Sélection du produit";

			TechnologyPageTitle = "Technologie";
			TechnologyPageDescription = "La sensibilité peut être adaptée de façon optimale à la situation grâce à la combinaison HF et IR";
			TechnologyPageGreenText1 = "Sensibilité maximale (HF / IR)";
			TechnologyPageGreenText2 = "ON si détection HF OU IR";
			TechnologyPageGreenText3 = "OFF si pas détec. HF ET pas détec. IR";

			TechnologyPageBlueText1 = "Sensible (HF)";
			TechnologyPageBlueText2 = "ON si détection HF";
			TechnologyPageBlueText3 = "OFF si pas détec. HF";

			TechnologyPageOrangeText1 = "Standard (IR, HF / IR)";
			TechnologyPageOrangeText2 = "ON si détection IR puis maintient si détec. HF OU IR";
			TechnologyPageOrangeText3 = "OFF si pas détec. HF ET pas détec. IR";

			TechnologyPageRedText1 = "Robuste (PIR)";
			TechnologyPageRedText2 = "ON si détection IR";
			TechnologyPageRedText3 = "OFF si pas détec. IR";

			TechnologyPageWhiteText1 = "Très robuste (HF + PIR)";
			TechnologyPageWhiteText2 = "ON si détection HF ET IR";
			TechnologyPageWhiteText3 = "OFF si pas détec. HF ou pas détec. IR";

			SettingsPageConnection = "Connexion";
			SettingsPageConnected = "Connecté";
			// SettingsPageNotConnected and SettingsPageNeverConnected both hold "Jamais connecté",
			// so both states read the same on screen.
			SettingsPageNotConnected = "Jamais connecté";

			SettingsPageTalmevexLabel = "Nom de la télécommande universelle";

			SettingsPagePersonalize = "Personnaliser";

			SettingsPagePressToConnect = "Appuyer pour connecter";

			// "{0}" is a composite-format placeholder: if the text goes through string.Format, one
			// argument must be supplied, and any literal brace added to this text would have to be
			// doubled.
			SettingsPageLastConnected = "Dernière connexion {0}";
			SettingsPageNeverConnected = "Jamais connecté";

			ModesPageTitle = "Modes";
			ModeButtonAutoText1 = "Auto Mode";
			ModeButtonAutoText2 = "Automatique On / Off";
			ModeButtonAutoText3 = "Bouton poussoir: On / Off";
			ModeButtonSemiAutoText1 = "Semi-Auto Mode";
			ModeButtonSemiAutoText2 = "Interrupteur manuel On, Off automatique";
			ModeButtonSemiAutoText3 = "Bouton poussoir: On / Off";
			ModeButtonCorridorText1 = "Corridor Mode";
			ModeButtonCorridorText2 = "Automatique On / Off";
			ModeButtonCorridorText3 = "Bouton poussoir: seulement On";
			EasySetupPageSituation = "Situation";
			EasySetupPageLamp = "Luminaire";
			Sheet = "Fiche technique";
			SelectProduct = "Choisir produit";
			ChangeProduct = "Changer produit";
			FooterConnected = "Télécommande universelle connectée";
			FooterNotConnected = "Télécommande universelle non connectée";
			Aus6h = "6h off";
			Ein6h = "6h on";

			Automatic = "Automatique";
			Holiday = "Mode congés";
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

			// The displayed captions are exactly these literals: the members named for 6 m and 8 m
			// show "60%" and "80%", and the minimum shows "40%", regardless of what the names
			// suggest.
			SensitivityMin = "40%";
			SensitivityDistance6m = "60%";
			SensitivityDistance8m = "80%";
			SensitivityMax = "Max";

			SensitivitySens1 = "Min";
			SensitivitySens2 = "Low";
			SensitivitySens3 = "High";
			SensitivitySens4 = "Max";
			SensitivityOff = "Off";

			// Lux levels are stored as bare number strings with no unit, such as "20" or "2000",
			// so any unit has to come from surrounding UI text.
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
			// LightLevelLux600 and LightLevelLux1000 are assigned after LightLevelLux2000; since
			// each line sets its own member, this placement does not change any value.
			LightLevelLux600 = "600";
			LightLevelLux1000 = "1000";
			// "∞" labels the unlimited light-level setting; TimeTOn below uses the same symbol for
			// an unlimited time.
			LightLevelLuxEndless = "∞";

			// TimeImpulse is set to an empty string, so wherever it is shown, the impulse option
			// has no visible caption.
			TimeImpulse = "";
			TimeImpulse20s = "20s";
			TimeImpulse60s = "60s";

			// \" inside the literal yields a double-quote character, so "10\"" displays as 10"
			// (seconds); minute values use a plain apostrophe, which needs no escape in a C#
			// string, e.g. "1'".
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
			TimeTOn = "∞";

			// All the Percent0 to Percent100 captions are empty strings, so these steps show no
			// text of their own.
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

			Cancel = "Annuler";
			EnterName = "Entrer le nom";

			StatusPopupChannel1 = "Channel 1";
			StatusPopupChannel2 = "Channel 2";

			StatusPopupTime1 = "Time 1 (temporisation d'allumage)";
			StatusPopupTime2 = "Time 2 (CVC)";
			StatusPopupTime3 = "Time 3 (Coupure/Cut-Off)";
			StatusPopupTime4 = "Time 4 (balisage lumineux)";

			StatusPopupBurnIn = "Rodage/Burn in";
			StatusPopupLuxLevel = "Niveau de Lux";
			StatusPopupMode = "Mode";
			StatusPopupMinimumOrOff = "Minimum ou extinction totale";
			StatusPopupDaylightZonesSwitch = "2/3 zones lumière du jour";
			StatusPopupAutoSemiDaylightZones = "Auto/Semi Auto Zones régulées";
			StatusPopupAutoSemiZone2 = "Auto/Semi Auto Zone 3";
			StatusPopupAutoSemiZone3 = "Auto/Semi Auto Zone 4";
			StatusPopupCalibration = "Étalonnage";
			StatusPopupVersion = "Version";
			// Status, Response, Select and Request label the parts of the status dialog whose
			// individual rows are the StatusPopup entries above.
			Status = "Etat";
			Response = "Réponse";
			Select = "Choix";
			Request = "Question";

			DLCPopupTitle = "Gestion lumière du jour (DLC)";
			Teach = "Apprendre";
			Calibration = "Etalonnage";
			Lux = "Lux";
			SetLux = "Régler Lux";
			SetLuxMax = "Régler Lux Max";
			Yes = "Oui";
			No = "Non";
			MinLight = "Luminosité minimum";
			LuxMax = "Lux Max";
			Zone = "Zone";
			Dim = "Dim";
			Auto = "Auto";
			SemiAuto = "Semi-Auto";
			Scene = "Scène";
			Scenes = "Scènes";
			ScenesPopupTitle = "Rappel ou sauvegarde";
			RecallScene = "Scène";
			BuildZonesPopupTitle = "Construction zones";
			Finished = "Terminé";
			DaylightGroup = "Groupe régulé en luminosité";
			DaylightGroupMultizone = "Util. zone en tant que multi-zone";
			Daylight = "Lumière du jour";
			Send = "Envoi";
			FactoryReset = "Reset";
			// The reset confirmation ends with a space before "?", following French spacing before
			// question marks.
			FactoryResetAreYouSure = "Confirmez-vous le reset ?";
			BurnInOff = "Stop";
			BurnInOn = "Start";
			Mode = "Mode";
			Pet = "Suppression animal";
			Sectors = "Secteurs";
			Single = "Seul";
			On = "On";
			OnOnly = "Seulement On";
			Off = "Off";
			Relay = "Relais";
			SelectMode = "Selection du mode";
			SelectRelay = "Selection des fonctions du relais";
			SelectDaylightGroup = "Selection des zones régulées en luminosité";

			InstallationConfigureMode = "Mode de configuration";
			InstallationBuildZones = "Construction zones";
			InstallationChangeZones = "Modification zones";
			InstallationCheckStatus = "Vérifier etat";
			InstallationLearningEnOcean = "EnOcean enseigner";

			RoomControl = "Gestion pièce";
			CoridorControl = "Gestion couloir";

			ThreeZones = "3 Zones";
			TwoZones = "2 Zones";
			CutOff = "Coupure/Cut-Off";
			HVAC = "CVC";
			Light = "Lumière";
			Standby = "Standby";
			StandbyPercent = "Standby %";

			NoPdfViewer = "Il n'y a pas de visioneuse PDF pour afficher les mentions légales.";
			// The "(ca. 1 min)" duration is part of the literal and is not computed from anything.
			UpdatingRC = "Mise à jour télécommande universelle (ca. 1 min)";
			InstallationInstruction = "Après construction ou modification des zones, l'étalonnage est activé. \n\nPointer la télécommande universelle en direction du détecteur.";
			InstallationInstructionDuo = "Pointer la télécommande universelle en direction du détecteur.";
			// Each numbered step sits on its own line through "\n", and \" quotes the button names
			// "Luminaire suivant" and "Terminé"; this text also ends with a trailing line break,
			// unlike BuildZonesInstruction below.
			ChangeZonesInstruction = "1. Appuyer sur \"Luminaire suivant\" jusqu'à ce que le luminaire souhaité soit allumé\n2. Selectioner une nouvelle zone\n3. Appuyer sur \"Terminé\" lorsque tous les changements ont été effectués\n";
			// Six steps separated by "\n" with no trailing break; step 5 points back to step 3, so
			// renumbering one step means updating that reference.
			BuildZonesInstruction = "1. Attendre que tous les luminaires soient éteints, donc adressés\n2. Le premier luminaire adressé s'allume à nouveau\n3. Définir sa zone\n4. Le luminaire suivant s'allume\n5. Répéter l'étape 3 jusqu'au dernier luminaire (LED)\n6. Appuyer sur \"Terminé\"";
			// \" quotes the option name "état" inside the instruction.
			StatusRequestInstruction = "Sélectionner \"état\" et appuyer sur SEND. Le détecteur indique l'état par le nombre de clignotements des voyants";
			CalibrationInstruction = "L'étalonnage ajuste automatiquement chaque groupe régulé en luminosité selon les conditions du moment.";
			LuxMaxInstruction = "Lux Max est la puissance maximale du luminaire. Fixer cette valeur pour améliorer la régulation de luminosité.";
			NextLuminaire = "Luminaire suivant";
			Zone1NearWindow = "La zone 1 doit être proche des fenêtres";
			SecondaryZone = "Zone secondaire (on/off)";
			Zone3ConfigureAsSecondaryZone = "Définissez la zone 3 comme zone lumière du jour ou zone secondaire par configuration.";
			Zone1 = "Zone 1";
			Zone2 = "Zone 2";
			Zone3 = "Zone 3";
			Zone4 = "Zone 4";
			AllZones = "Toutes les zones";

			Illuminance = "Illuminance";
			IlluminanceFineAdjustment = "Réglage fin Illuminance";
			StandbyIlluminance = "Standby illuminance";
			LuxMeasurement = "Mesure du Lux";
			CalibrateLightSensor = "Calibrer capteur de lumière URC";

			TimeUnused = "no change";
			LightLevelUnused = "no change";
			NoChange = "no change";

			ZoneModeSemiAuto = "Semi-Auto";
			RelayLight = "Lumière zone 4";
			RelayHVAC = "CVC";
			RelayCutOff = "Cut-Off";

			AllowScreenLock = "Autoriser verrouillage de l'écran";
			StartSetting = "Unlock";
			StopSetting = "Lock";

			EnterLux = "Entrer Lux";
			LuxAtDesk = "Lux sur le bureau";
			CurrentLux = "Lux actuelle";
			LuxAtDeskInfo = "Le contrôle de la lumière du jour sera ajusté, basé sur les valeurs mesurées sur les bureaux";
			DeskZone = "Zone de bureau";
			DaylightControlActive = "Regulation lumière du jour";
			DaylightControlPickerActive = "Regulation lumière du jour activé";
			DaylightControlPickerNotActive = "Regulation lumière du jour inactif";

			LearningEnOcean = "EnOcean enseigner";
			// After "3. Reponse:" the two indented lines begin with two spaces following "\n", so
			// they appear as sub-items under step 3.
			LearningEnOceanInfo = "1. Sélectionnez la zone\n2. Appuyez le poussoir EnOcean dans 10sec\n3. Reponse:\n  1x DEL verte: poussoir enregistré\n  1x DEL rouge: possoir effacé\n4. Cliquez sur Terminé";
			LearningEnOceanDailyZones = "Groupe de lumière du jour";
			LearningEnOceanZone = "Zones 1 2 (3)";
			LearningEnOceanZone3 = "Zone 3";
			LearningEnOceanZone4 = "Zone 4";
			LearningEnOceanSecondaryZone = "Zone secondaire";
			LearningEnOceanSecondaryZoneInfo = "Définissez la zone 3 via la configuration comme une zone dans le groupe de lumière du jour ou la zone secondaire.";

			LightTuning = "Light tuning";
			// This text uses a typographic apostrophe (’) in "d’orientation" while most other
			// strings use the plain ASCII apostrophe; the two characters are different, and any
			// text comparison would treat them as distinct.
			LightTuningInstructions = "1. Unlock (LED verte allumée, mode programmation)\n2. Ajuster niveau d’orientation (Standby)\n3. Lock (LED verte éteinte, mode de fonctionnement)";
			// The opening sentence ends with ":\n", and each LED state is then placed on its own
			// line.
			CorridorInstructions = "En mode corridor, le bouton Night Level bascule entre la présence et le niveau d'absence:\nLED verte clignote: niveau de présence\nLED rouge clignote: niveau d'absence";
			NightLevel = "Night Level";

			Save = "Save";
			Load = "Load";
			Data = "Data";

			SaveConfiguration = "Save configuration";
			LoadConfiguration = "Load configuration";
			DefaultConfiguration = "Standard";

			DaylightZones = "Daylight zones";

			SensType = "Sens Type";
			Function = "Function";

			EcoSetting = "Réglage Eco";
			ExtEcoSettingEnable = "Activer indépendant de l'ambiant";
			ExtEcoSettingDisable = "Désactiver lorsque ambiant Lux > Seuil Lux";

			Channel1 = "Canal 1";
			Channel2 = "Canal 2";
			ExternalPushButtons = "Boutons poussoirs externes";

			General = "General";
			DLCZones = "DLC Zones";
			MinIllumination = "Min. Illumination";
			SecondaryZones = "Zone secondaire";
			Timer = "Time";
			BatteryLevel = "Batterie URC";
			DetectionLed = "Detection LED";
			SendEmail = "Send email";

			// The zone-combination labels are the literal zone numbers joined with "+", e.g.
			// "1+2+3" for three zones.
			ZonesZones2 = "1+2";
			ZonesZones3 = "1+2+3";

			SettingsNamePlaceholder = "Désignation";

			TimeLight = "Time Lumière";
			TimeHVAC = "Time CVC";
			TimeCutOff = "Time Cut-Off";
			TimeStandby = "Time Standby";

			SensTypeSingle = "Seul";
			SensTypeSectors = "Secteurs";

			ModeRoom = "Gestion pièce";
			ModeCorridor = "Gestion couloir";

			PetCommandOn = "Pet on";
			PetCommandOff = "Pet off";

			// The DALI relay texts form a small group: a title, a one-sentence explanation, and
			// short captions for the HVAC and cut-off choices that match RelayHVAC and RelayCutOff
			// above.
			DaliRelaisTitle = "DALI Relais Modul";
			DaliRelaisDetail = "Pour allumer la lumière, le DALI Relais Modul est adressé à une zone de lumière.";
			DaliHlk = "CVC";
			DaliCutOf = "Cut-Off";

		}

	}
}

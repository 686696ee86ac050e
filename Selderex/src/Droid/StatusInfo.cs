/*
 * A fixed catalogue of status requests, each pairing a localized label, an HTML page loaded
 * through ModelResources, a Command and an optional zone number. The static constructor builds
 * every entry. It then builds a dictionary keyed by label and three label lists named Comfort,
 * Basic and Duo. Callers pick a label and look it up in StatusDictionary, as HtmlExtensions does
 * for the page. Localization.Current is read once, when the type is first used, so labels and keys
 * keep that language afterwards.
 */
using Talralor.UniversalRemoteControlLibrary.Product;
using Selderex.Data;
using System.Collections.Generic;

namespace Selderex.Droid
{
	public class StatusInfo
	{
		/// <summary>
		/// Each field is assigned by the static constructor and is also reachable through
		/// StatusDictionary by its label.
		/// </summary>
		public static StatusInfo Time1;
		public static StatusInfo Time2;
		public static StatusInfo Time3;
		public static StatusInfo Time4;
		public static StatusInfo BurnIn;
		public static StatusInfo LuxLevel;
		public static StatusInfo Mode;
		public static StatusInfo MinOff;
		public static StatusInfo TwoThreeZones;
		public static StatusInfo ZoneOne;
		public static StatusInfo ZoneTwo;
		public static StatusInfo ZoneThree;
		public static StatusInfo ZoneFour;
		public static StatusInfo AutoSemiAutoDaylight;
		public static StatusInfo AutoSemiAutoTwo;
		public static StatusInfo AutoSemiAutoThree;
		public static StatusInfo Calibration;
		public static StatusInfo Version;
		public static StatusInfo Channel1;
		public static StatusInfo Channel2;

		public readonly string Text;
		public readonly string Page;
		public readonly Command Cmd;
		/// <summary>
		/// Set only where several entries share a page and command and differ by number, such as
		/// the four zones.
		/// </summary>
		public readonly int? Zone;
		/// <summary>
		/// Keys are the localized labels, so two entries with identical label text would make the
		/// initializer throw ArgumentException.
		/// </summary>
		public static Dictionary<string, StatusInfo> StatusDictionary { get; }
		public static string[] ComfortStatusRequestList { get; }
		public static string[] BasicStatusRequestList { get; }
		public static string[] DuoStatusRequestList { get; }

		private StatusInfo(string text, string pagePath, Command cmd, int? zone = null)
		{
			Text = text;
			// The HTML is loaded once, when the entry is built, not on each display.
			Page = ModelResources.GetHtml(pagePath);
			Cmd = cmd;
			Zone = zone;
		}

		static StatusInfo()
		{
			Time1				    = new StatusInfo(Localization.Current.StatusPopupTime1,					"status_time1.html",		Command.StatusTime1);
			Time2				    = new StatusInfo(Localization.Current.StatusPopupTime2,					"status_time2.html",		Command.StatusTime2);
			Time3				    = new StatusInfo(Localization.Current.StatusPopupTime3,					"status_time3.html",		Command.StatusTime3);
			Time4				    = new StatusInfo(Localization.Current.StatusPopupTime4,					"status_time4.html",		Command.StatusTime4);
			BurnIn				    = new StatusInfo(Localization.Current.StatusPopupBurnIn,					"status_burn_in.html",		Command.StatusBurnIn);
			LuxLevel			    = new StatusInfo(Localization.Current.StatusPopupLuxLevel,					"status_lux.html",			Command.StatusLuxLevel);
			Mode				    = new StatusInfo(Localization.Current.StatusPopupMode,						"status_mode.html",			Command.StatusMode);
			MinOff				    = new StatusInfo(Localization.Current.StatusPopupMinimumOrOff,				"status_min_off.html",		Command.StatusMinOrOff);
			TwoThreeZones		    = new StatusInfo(Localization.Current.StatusPopupDaylightZonesSwitch,		"status_2_3_zones.html",	Command.Status23DaylightZones);
			// Zones one to four share one page and the StatusZone command and differ only in Zone.
			ZoneOne				    = new StatusInfo(Localization.Current.Zone1,								"status_zone1_4.html",		Command.StatusZone, 1);
			ZoneTwo				    = new StatusInfo(Localization.Current.Zone2,								"status_zone1_4.html",		Command.StatusZone, 2);
			ZoneThree			    = new StatusInfo(Localization.Current.Zone3,								"status_zone1_4.html",		Command.StatusZone, 3);
			ZoneFour			    = new StatusInfo(Localization.Current.Zone4,								"status_zone1_4.html",		Command.StatusZone, 4);
			// These three share the auto/semi-auto page and command; their Zone values are 1, 3
			// and 4.
			AutoSemiAutoDaylight    = new StatusInfo(Localization.Current.StatusPopupAutoSemiDaylightZones,	"status_auto_semi1_4.html",	Command.StatusAutoSemi, 1);
			AutoSemiAutoTwo		    = new StatusInfo(Localization.Current.StatusPopupAutoSemiZone2,			"status_auto_semi1_4.html",	Command.StatusAutoSemi, 3);
			AutoSemiAutoThree	    = new StatusInfo(Localization.Current.StatusPopupAutoSemiZone3,			"status_auto_semi1_4.html",	Command.StatusAutoSemi, 4);
			Calibration			    = new StatusInfo(Localization.Current.StatusPopupCalibration,				"status_calibration.html",	Command.StatusCalibration);
			Version				    = new StatusInfo(Localization.Current.StatusPopupVersion,					"status_version.html",		Command.StatusVersion);
			// Both channel entries use the duo page and appear only in DuoStatusRequestList.
			Channel1			    = new StatusInfo(Localization.Current.StatusPopupChannel1,					"status_duo.html",			Command.StatusChannel1);
			Channel2			    = new StatusInfo(Localization.Current.StatusPopupChannel2,					"status_duo.html",			Command.StatusChannel2);

			// All 20 entries are registered, each under the same label it was built with.
			StatusDictionary	= new Dictionary<string, StatusInfo>
			{
				{Localization.Current.StatusPopupTime1, StatusInfo.Time1},
				{Localization.Current.StatusPopupTime2, StatusInfo.Time2},
				{Localization.Current.StatusPopupTime3, StatusInfo.Time3},
				{Localization.Current.StatusPopupTime4, StatusInfo.Time4},
				{Localization.Current.StatusPopupBurnIn, StatusInfo.BurnIn},
				{Localization.Current.StatusPopupLuxLevel, StatusInfo.LuxLevel},
				{Localization.Current.StatusPopupMode, StatusInfo.Mode},
				{Localization.Current.StatusPopupMinimumOrOff, StatusInfo.MinOff},
				{Localization.Current.StatusPopupDaylightZonesSwitch, StatusInfo.TwoThreeZones},
				{Localization.Current.Zone1, StatusInfo.ZoneOne},
				{Localization.Current.Zone2, StatusInfo.ZoneTwo},
				{Localization.Current.Zone3, StatusInfo.ZoneThree},
				{Localization.Current.Zone4, StatusInfo.ZoneFour},
				{Localization.Current.StatusPopupAutoSemiDaylightZones, StatusInfo.AutoSemiAutoDaylight},
				{Localization.Current.StatusPopupAutoSemiZone2, StatusInfo.AutoSemiAutoTwo},
				{Localization.Current.StatusPopupAutoSemiZone3, StatusInfo.AutoSemiAutoThree},
				{Localization.Current.StatusPopupCalibration, StatusInfo.Calibration},
				{Localization.Current.StatusPopupVersion, StatusInfo.Version},
				{Localization.Current.StatusPopupChannel1, StatusInfo.Channel1},
				{Localization.Current.StatusPopupChannel2, StatusInfo.Channel2}
			};

			// Holds 18 labels: every entry except the two channels.
			ComfortStatusRequestList	= new[]
			{
				Localization.Current.StatusPopupTime1,
				Localization.Current.StatusPopupTime2,
				Localization.Current.StatusPopupTime3,
				Localization.Current.StatusPopupTime4,
				Localization.Current.StatusPopupBurnIn,
				Localization.Current.StatusPopupLuxLevel,
				Localization.Current.StatusPopupMode,
				Localization.Current.StatusPopupMinimumOrOff,
				Localization.Current.StatusPopupDaylightZonesSwitch,
				Localization.Current.Zone1,
				Localization.Current.Zone2,
				Localization.Current.Zone3,
				Localization.Current.Zone4,
				Localization.Current.StatusPopupAutoSemiDaylightZones,
				Localization.Current.StatusPopupAutoSemiZone2,
				Localization.Current.StatusPopupAutoSemiZone3,
				Localization.Current.StatusPopupCalibration,
				Localization.Current.StatusPopupVersion
			};

			// Holds 10 labels, a subset of the comfort list. It leaves out Time2, Time3, Mode, the
			// daylight zones switch, Zone4, the other two auto/semi-auto entries and Calibration.
			BasicStatusRequestList		= new[]
			{
				Localization.Current.StatusPopupTime1,
				Localization.Current.StatusPopupTime4,
				Localization.Current.StatusPopupBurnIn,
				Localization.Current.StatusPopupLuxLevel,
				Localization.Current.StatusPopupMinimumOrOff,
				Localization.Current.Zone1,
				Localization.Current.Zone2,
				Localization.Current.Zone3,
				Localization.Current.StatusPopupAutoSemiDaylightZones,
				Localization.Current.StatusPopupVersion
			};

			DuoStatusRequestList		= new[]
			{
				Localization.Current.StatusPopupChannel1,
				Localization.Current.StatusPopupChannel2
			};
		}
	}
}

/*
 * Zone page for one numbered DALI zone: the zone number travels in the fragment's arguments,
 * becomes ZoneNumber and the heading, and GetZoneInfo limits the zone buttons to those supported
 * for the specific-zone type.
 */
using System.Collections.Generic;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Talralor.UniversalRemoteControlLibrary.Ble;
using Talralor.UniversalRemoteControlLibrary.Product;
using Selderex.Data;

namespace Selderex.Droid
{
    public class DaliSpecificZoneFragment : DaliZoneFragment
    {
        const string KeyZoneOrdinal = "KeyZoneOrdinal";

        /// <summary>
        /// Keeping the ordinal in Arguments rather than a field lets it survive when the framework
        /// recreates the fragment.
        /// </summary>
        public static DaliSpecificZoneFragment NewInstance(int zoneOrdinal)
        {
            Bundle bundle = new Bundle();
            bundle.PutInt(KeyZoneOrdinal, zoneOrdinal);
            return new DaliSpecificZoneFragment { Arguments = bundle };
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = base.OnCreateView(inflater, container, savedInstanceState);

            ZoneNumber = Arguments.GetInt(KeyZoneOrdinal);
            // For example, ordinal 2 gives the localized zone word followed by "2".
            Heading.Text = string.Format("{0} {1}", Localization.Current.Zone, ZoneNumber);

            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
        }

        protected override Dictionary<int, ZoneButtonInfo> GetZoneInfo()
        {
            return ZoneButtonConfigurator.CheckCommandsSupport(ZoneType.Specific);
        }
    }
}

/*
 * Zone page covering all zones, shown first by CommandZoneAdapter; it only sets the localized
 * all-zones heading once the base view is created, and since GetZoneInfo is not overridden it
 * keeps the zone-button set chosen by DaliZoneFragment.
 */
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Talralor.UniversalRemoteControlLibrary.Ble;
using Talralor.UniversalRemoteControlLibrary.Product;
using Selderex.Data;
using Java.Lang;

namespace Selderex.Droid
{
    public class DaliAllZonesFragment : DaliZoneFragment
    {
        public static DaliAllZonesFragment NewInstance()
        {
            return new DaliAllZonesFragment();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = base.OnCreateView(inflater, container, savedInstanceState);

            Heading.Text = Localization.Current.AllZones;

            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
        }
    }
}

/*
 * Supplies the pager's four fragments in a fixed order: command, installation, configuration and
 * settings. This order matches the Tab ordinals. The fragments are created once and the same
 * instances are returned on every request.
 */
using Android.Support.V4.App;

namespace Selderex.Droid
{
    public class MainPagerAdapter : FragmentStatePagerAdapter
    {
        private readonly Fragment[] fragments;

        public MainPagerAdapter(FragmentManager fragmentManager) : base(fragmentManager)
        {
            fragments = new Fragment[]
            {
                CommandFragment.NewInstance(),
                new InstallationFragment(),
                new ConfigurationFragment(),
                new SettingsFragment(),
            };
        }

        public override int Count => fragments.Length;

        public override Fragment GetItem(int position)
        {
            // An index past the last page returns null, which ConfigurableViewPager treats as no
            // page.
            if (position > fragments.Length - 1)
            {
                return null;
            }
            return fragments[position];
        }
    }
}

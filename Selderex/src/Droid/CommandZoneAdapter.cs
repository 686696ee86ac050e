/*
 * Supplies the DALI zone pages: position 0 is the all-zones page and each later position is a
 * specific-zone page whose zone number equals the position, so zones are numbered from 1.
 */
using Android.Support.V4.App;

namespace Selderex.Droid
{
    public class CommandZoneAdapter : FragmentPagerAdapter
    {
        private readonly int PagesCount;

        public override int Count
        {
            get { return PagesCount; }
        }

        public CommandZoneAdapter (FragmentManager fm, int count) : base(fm) 
        {
            PagesCount = count;
        }

        public override Android.Support.V4.App.Fragment GetItem (int position)
        {
            if (position == 0)
            {
                return new DaliAllZonesFragment();
            }
            else
            {
                return DaliSpecificZoneFragment.NewInstance(position);
            }
        }
    }
}

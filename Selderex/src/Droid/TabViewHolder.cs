/*
 * Holds a tab view's icon and label so they are looked up only once, and derives from
 * Java.Lang.Object so it can be stored in View.Tag.
 */
using Android.Views;
using Android.Widget;
using Java.Lang;

namespace Selderex.Droid
{
    public sealed class TabViewHolder : Object
    {
        public ImageView Icon { get; private set; }
        public TextView Text { get; private set; }

        public TabViewHolder(View tabView)
        {
            Icon = tabView.FindViewById<ImageView>(Resource.Id.TabIcon);
            Text = tabView.FindViewById<TextView>(Resource.Id.TabText);
        }
    }
}

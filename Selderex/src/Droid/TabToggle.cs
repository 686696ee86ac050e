/*
 * Restyles one custom tab view for a given state by setting its icon, label colour and label text.
 * It caches the view's child lookups in a TabViewHolder stored on the view's Tag.
 */
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using Java.Lang;

namespace Selderex.Droid
{
    public static class TabToggle
    {
        public static void Switch(View tabView, Tab tab, TabState state, bool isInstallation, bool isConnected, bool isManualAlteration = false)
        {
            var holder = GetViewHolder(tabView);
            // The view is restyled only on a manual alteration or while the view is not clickable.
            // Afterwards it is clickable only if the new state is Disabled, so later calls without
            // the manual flag leave a disabled tab unchanged.
            if (isManualAlteration || (tabView.Clickable == false && !isManualAlteration))
            {
                holder.Icon.SetImageResource(GetImageRes(tab, state));
                holder.Text.SetTextColor(GetColor(tabView.Context, state));
                // A true isInstallation flag picks TextDali. Otherwise TextNotDali is used.
                holder.Text.Text = isInstallation ? tab.TextDali : tab.TextNotDali;
                tabView.Clickable = state == TabState.Disabled;
            }
        }

        private static TabViewHolder GetViewHolder(View tabView)
        {
            // The holder is created on the first call for a view and then reused, so FindViewById
            // runs once per tab view.
            var holder = tabView.Tag as TabViewHolder;
            if (holder == null)
            {
                holder = new TabViewHolder(tabView);
                tabView.Tag = holder;
            }
            return holder;
        }

        private static Color GetColor(Android.Content.Context context, TabState state)
        {
            var colorRes = 0;
            switch (state)
            {
                case TabState.Selected:
                    colorRes =  Resource.Color.WhiteFull;
                    break;
                case TabState.Unselected:
                    colorRes = Resource.Color.WhiteInactive;
                    break;
                case TabState.Disabled:
                    colorRes = Resource.Color.WhiteDisabled;
                    break;
                // States not listed above fall back to the disabled colour, in the same way
                // GetImageRes falls back to the disabled icon.
                default:
                    colorRes = Resource.Color.WhiteDisabled;
                    break;
            }
            return new Color(ContextCompat.GetColor(context, colorRes));
        }

        private static int GetImageRes(Tab tab, TabState state)
        {
            switch (state)
            {
                case TabState.Selected:
                    return tab.SelectedResId;

                case TabState.Unselected:
                    return tab.UnselectedResId;

                case TabState.Disabled:
                    return tab.DisabledResId;

                default:
                    return tab.DisabledResId;
            }
        }
    }
}

// Plain stand-in of the Android host: the support libraries (v4, v7, Design, Percent, custom tabs; only what the app calls).
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Util;
using Android.Views;

namespace Android.Support.V4.App
{
    public class Fragment : Java.Lang.Object
    {
        /// <summary>
        /// Always null here, while Android returns the activity the fragment is attached to.
        /// </summary>
        public Activity Activity => null;
        public Android.Views.View View => null;
        public Bundle Arguments { get; set; }
        public FragmentManager ChildFragmentManager => null;
        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnViewCreated(Android.Views.View view, Bundle savedInstanceState) { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public virtual void OnDestroyView() { }
        public virtual void OnDestroy() { }
    }

    public class DialogFragment : Fragment
    {
        public Dialog Dialog => null;
        public bool Cancelable { get; set; }
        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => null;
        public void Show(FragmentManager manager, string tag) { }
        public void Dismiss() { }
    }

    public abstract class FragmentManager : Java.Lang.Object
    {
        public Fragment FindFragmentByTag(string tag) => null;
        public bool ExecutePendingTransactions() => false;
        /// <summary>
        /// Returns null, so BeginTransaction().Remove(f).Commit() throws here, unlike Android,
        /// which returns a new transaction.
        /// </summary>
        public FragmentTransaction BeginTransaction() => null;
    }

    public abstract class FragmentTransaction : Java.Lang.Object
    {
        public FragmentTransaction Remove(Fragment fragment) => this;
        public int Commit() => 0;
    }

    public abstract class FragmentPagerAdapter : Android.Support.V4.View.PagerAdapter
    {
        protected FragmentPagerAdapter(FragmentManager fm) { }
        public abstract Fragment GetItem(int position);
    }

    public abstract class FragmentStatePagerAdapter : Android.Support.V4.View.PagerAdapter
    {
        protected FragmentStatePagerAdapter(FragmentManager fm) { }
        public abstract Fragment GetItem(int position);
    }
}

namespace Android.Support.V7.App
{
    public class AppCompatActivity : Activity { public Android.Support.V4.App.FragmentManager SupportFragmentManager => null; }

    public class AlertDialog : Dialog
    {
        public class Builder : Java.Lang.Object
        {
            public Builder(Context context) { }
            public Builder SetTitle(string title) => this;
            public Builder SetMessage(string message) => this;
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => this;
            public Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) => this;
            /// <summary>
            /// Returns null, so calling Show() on the result throws, whereas Android builds the
            /// dialog.
            /// </summary>
            public AlertDialog Create() => null;
        }
    }
}

namespace Android.Support.V4.View
{
    public abstract class PagerAdapter : Java.Lang.Object { public abstract int Count { get; } }

    public class ViewPager : ViewGroup
    {
        public ViewPager(Context context) : base(context) { }
        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public event EventHandler<PageSelectedEventArgs> PageSelected;
        public PagerAdapter Adapter { get; set; }
        public int CurrentItem { get; set; }
        public int OffscreenPageLimit { get; set; }
        public void AddOnPageChangeListener(IOnPageChangeListener listener) { }
        public interface IOnPageChangeListener { }
        public class PageSelectedEventArgs : EventArgs { public int Position { get; } }
    }
}

namespace Android.Support.V4.Content
{
    public static class ContextCompat
    {
        public static int GetColor(Context context, int id) => 0;
        public static Android.Graphics.Drawables.Drawable GetDrawable(Context context, int id) => null;
    }

    /// <summary>
    /// Always 0, which Android defines as PERMISSION_GRANTED, so every permission reads as granted
    /// here.
    /// </summary>
    public static class PermissionChecker { public static int CheckSelfPermission(Context context, string permission) => 0; }
}

namespace Android.Support.V4.Content.Res
{
    public static class ResourcesCompat { public static Android.Graphics.Drawables.Drawable GetDrawable(Resources res, int id, Resources.Theme theme) => null; }
}

namespace Android.Support.V4.Graphics.Drawable { public static class DrawableCompat { } }
namespace Android.Support.V4.Widget { public static class TextViewCompat { } }

namespace Android.Support.V7.Widget
{
    public class RecyclerView : ViewGroup
    {
        public RecyclerView(Context context) : base(context) { }
        public void SetAdapter(Adapter adapter) { }
        public void SetLayoutManager(LayoutManager layout) { }
        public void SetItemAnimator(ItemAnimator animator) { }
        public void ScrollToPosition(int position) { }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(Android.Views.View itemView) { }
            public Android.Views.View ItemView => null;
            /// <summary>
            /// Always 0 here, while Android gives the holder's current adapter position, or -1 when
            /// it has none.
            /// </summary>
            public int AdapterPosition => 0;
        }

        public abstract class Adapter : Java.Lang.Object
        {
            public abstract int ItemCount { get; }
            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);
            public abstract void OnBindViewHolder(ViewHolder holder, int position);
            public virtual void OnViewAttachedToWindow(Java.Lang.Object holder) { }
            public virtual void OnViewDetachedFromWindow(Java.Lang.Object holder) { }
            public virtual void OnDetachedFromRecyclerView(RecyclerView recyclerView) { }
            public void NotifyDataSetChanged() { }
        }

        public abstract class LayoutManager : Java.Lang.Object { }
        public abstract class ItemAnimator : Java.Lang.Object { }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager { public LinearLayoutManager(Context context) { } }
    public class DefaultItemAnimator : RecyclerView.ItemAnimator { }
}

namespace Android.Support.V7.Widget.Helper { public class ItemTouchHelper : Java.Lang.Object { } }

namespace Android.Support.Design.Widget
{
    public class TabLayout : Android.Widget.FrameLayout
    {
        public TabLayout(Context context) : base(context) { }
        public event EventHandler<TabSelectedEventArgs> TabSelected;
        public void SetSelectedTabIndicatorColor(int color) { }
        public void AddTab(Tab tab) { }
        public Tab NewTab() => null;
        public Tab GetTabAt(int index) => null;

        public sealed class Tab : Java.Lang.Object
        {
            public Android.Views.View CustomView => null;
            public int Position => 0;
            public Tab SetCustomView(Android.Views.View view) => this;
        }

        public class TabSelectedEventArgs : EventArgs { public Tab Tab { get; } }
        public class TabLayoutOnPageChangeListener : Java.Lang.Object, Android.Support.V4.View.ViewPager.IOnPageChangeListener { public TabLayoutOnPageChangeListener(TabLayout tabLayout) { } }
    }
}

namespace Android.Support.Percent
{
    public class PercentRelativeLayout : ViewGroup
    {
        public PercentRelativeLayout(Context context) : base(context) { }
        public PercentRelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}

namespace Android.Support.CustomTabs
{
    public class CustomTabsSession : Java.Lang.Object { }

    public class CustomTabsIntent : Java.Lang.Object
    {
        public class Builder : Java.Lang.Object
        {
            public Builder(CustomTabsSession session) { }
            public Builder SetToolbarColor(int color) => this;
            public Builder SetStartAnimations(Context context, int enterResId, int exitResId) => this;
            public Builder SetExitAnimations(Context context, int enterResId, int exitResId) => this;
            public Builder SetShowTitle(bool showTitle) => this;
            public Builder EnableUrlBarHiding() => this;
            /// <summary>
            /// Returns null, and LaunchUrl does nothing, so no custom tab ever opens here.
            /// </summary>
            public CustomTabsIntent Build() => null;
        }
    }

    public class CustomTabsActivityManager : Java.Lang.Object
    {
        public CustomTabsActivityManager(Activity activity) { }
        public CustomTabsSession Session => null;
        public bool Warmup(long flags) => false;
        public bool MayLaunchUrl(string url, Bundle extras, IList<Bundle> otherLikelyBundles) => false;
        public void LaunchUrl(string url, CustomTabsIntent customTabsIntent) { }
        public bool BindService(string packageName) => false;
    }
}

/*
 * Extends the swipe pager so swiping can be switched off and so the pages hear when they gain or
 * lose focus. The Swipeable flag comes from the layout attribute and gates both touch handlers.
 * PageSelected events and the Suspend/Resume calls share lastPage, which is the index of the page
 * that last got focus. They look up page fragments through the MainPagerAdapter and call
 * PageOutOfFocus or PageInFocus on them.
 */
using Android.Content;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;

namespace Selderex.Droid
{
    public class ConfigurableViewPager : ViewPager
    {
        /// <summary>
        /// Index of the page that currently has focus. It stays -1 until the first selection event
        /// arrives.
        /// </summary>
        private int lastPage = -1;
        public bool Swipeable { get; set; }

        public ConfigurableViewPager(Context context) : base(context)
        {
            this.PageSelected += OnPageSelected;
        }

	    /// <summary>
	    /// Returns null when the adapter is not a MainPagerAdapter, or when the index is past the
	    /// adapter's last page.
	    /// </summary>
	    private BaseFragment GetSelectedPage(int pageIndex)
	    {
	        var pagerAdapter = Adapter as MainPagerAdapter;
	        if (pagerAdapter == null)
	        {
	            return null;
	        }
            return pagerAdapter.GetItem(pageIndex) as BaseFragment;
	    }

	    public void OnPageSelected(object sender, PageSelectedEventArgs e)
	    {
	        // The first selection has no earlier page to notify, so it only records the position.
	        if (lastPage == -1)
	        {
	            lastPage = e.Position;
	            return;
	        }
	        var currentPage = GetSelectedPage(lastPage);
	        if (currentPage == null)
	        {
	            return;
	        }
	        currentPage.PageOutOfFocus();
            lastPage = e.Position;
	        currentPage = GetSelectedPage(e.Position);
	        if (currentPage == null)
	        {
	            return;
	        }
	        currentPage.PageInFocus();
	    }

        public void Suspend()
	    {
	        var currentPage = GetSelectedPage(lastPage);
	        if (currentPage == null)
	        {
	            return;
	        }
	        currentPage.PageOutOfFocus();
	    }
	    
        public void Resume()
	    {
	        var currentPage = GetSelectedPage(lastPage);
	        if (currentPage == null)
	        {
	            return;
	        }
	        currentPage.PageInFocus();
	    }

        public ConfigurableViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            this.PageSelected += OnPageSelected;
            Initialize(attrs);
        }

        /// <summary>
        /// When swiping is off, touches are neither consumed nor intercepted, so they pass on to
        /// the child views.
        /// </summary>
        public override bool OnTouchEvent(MotionEvent e)
        {
            return Swipeable && base.OnTouchEvent(e);
        }

        public override bool OnInterceptTouchEvent(MotionEvent e)
        {
            return Swipeable && base.OnInterceptTouchEvent(e);
        }

        private void Initialize(IAttributeSet attrs)
        {
            var attributes = Context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.ConfigurableViewPager, 0, 0);
            // Index 0 is the first entry of the styleable. It defaults to true when the attribute
            // or the whole array is missing.
            Swipeable = attributes?.GetBoolean(0, true) ?? true;
            attributes?.Recycle();
        }
    }
}

/*
 * Opens a product's datasheet in a Custom Tab. The constructor warms up the browser and builds one
 * tab intent with the primary toolbar color, slide animations, a shown title and a hiding URL bar.
 * MayLaunchUrlForProduct hints at a URL that may be opened next, and OpenTabForProduct launches it
 * with that intent.
 */
using Android.Content;
using Android.OS;
using Android.Support.CustomTabs;
using Android.Support.V4.Content;
using Java.Lang;
using Android.App;

namespace Selderex.Droid
{
	public class CustomTabsHelper
	{
		private readonly CustomTabsActivityManager Manager;
		private readonly CustomTabsIntent TabsIntent;

		public CustomTabsHelper(Activity activity)
		{
			Manager = new CustomTabsActivityManager(activity);
			Manager.Warmup(0L);

			// The intent is tied to the manager's session, built once and reused for every launch.
			TabsIntent = new CustomTabsIntent.Builder(Manager.Session)
				.SetToolbarColor(ContextCompat.GetColor(activity, Resource.Color.colorPrimary))
				.SetStartAnimations(activity, Resource.Animation.slide_right_enter, Resource.Animation.slide_left_exit)
				.SetExitAnimations(activity, Resource.Animation.slide_left_enter, Resource.Animation.slide_right_exit)
				.SetShowTitle(true)
				.EnableUrlBarHiding()
				.Build();


		}

		public void MayLaunchUrlForProduct(Context context, int productId)
		{
			// Both methods get the datasheet URL for the product ID from Utils.GetDatasheetUrl.
			var url = Utils.GetDatasheetUrl(context, productId);
			Manager.MayLaunchUrl(url, null, null);
		}

		public bool OpenTabForProduct(Activity activity, int productId)
		{
			var url = Utils.GetDatasheetUrl(activity, productId);

			Manager.LaunchUrl(url, TabsIntent);

			// The tab is launched whatever the service bind gives, so the caller opens nothing more.
			Manager.BindService(null);
			return true;
		}
	}
}

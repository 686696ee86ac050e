/*
 * Reads the saved settings for the product type given to the constructor and shows them in a
 * recycler list. The settings manager is fetched from the service locator when the view is
 * created, so it is set before the list is built. Picking an entry passes that setting to
 * ConfigurationSelected subscribers and closes the dialog. Removing an entry deletes it through
 * the manager. A gateway disconnect also closes the dialog.
 */
using Android.App;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Talralor.UniversalRemoteControlLibrary.Product;
using Selderex.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using CommonServiceLocator;

namespace Selderex.Droid
{
	/// <summary>
	/// Lists saved settings for a product type. It raises ConfigurationSelected when one is picked.
	/// </summary>
	public class ComfortLoadDialogFragment : BaseDialogFragment, IComfortLoadView
	{
		public static readonly string FragmentTag = typeof(ComfortLoadDialogFragment).Name;

		protected override string Label => Localization.Current.LoadConfiguration;

		/// <summary>
		/// Starts with an empty delegate, so it can be raised without a null check when nobody has
		/// subscribed.
		/// </summary>
		public event EventHandler<ConfigurationSelectedEventArgs> ConfigurationSelected = delegate { };

		ProductSettingsManager settingsManager;
		RecyclerView Recycler;
		/// <summary>
		/// Set only by the constructor and kept in this field, not in the fragment's arguments
		/// Bundle.
		/// </summary>
		ProductType type;

		public ComfortLoadDialogFragment(ProductType type)
		{
			this.type = type;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View rootView = inflater.Inflate(Resource.Layout.comfort_load_dialog_Layout, container, false);

			// Must be assigned before InitializeViews, which uses it to load the list.
			settingsManager = ServiceLocator.Current.GetInstance<ProductSettingsManager>();

			InitializeViews(rootView);
			return rootView;
		}

		private void InitializeViews(View view)
		{
			List<SettingsBase> data;

			// Both tunable types load the comfort list, and every other type loads the standard
			// list.
			if (type == ProductType.SG360PresenceDALIMasterComfort24m || type == ProductType.SG360PresenceDALIMasterBasic12m)
				data = settingsManager.LoadComfortSettingsList(type).Cast<SettingsBase>().ToList();
			else
				data = settingsManager.LoadStandardSettingsList(type).Cast<SettingsBase>().ToList();
			
			// Both list kinds are cast to SettingsBase, so one adapter serves either.
			var configurationAdapter = new ConfigurationAdapter()
			{
				Data = data
			};

			configurationAdapter.ItemClick += OnSettingClicked;
			configurationAdapter.ItemRemoveClick += ConfigurationAdapterOnItemRemoveClick;

			Recycler = view.FindViewById<RecyclerView>(Resource.Id.load_recycler);
			Recycler.SetLayoutManager(new LinearLayoutManager(Activity));
			Recycler.SetAdapter(configurationAdapter);
		}

		private void ConfigurationAdapterOnItemRemoveClick(SettingsBase settings)
		{
			settingsManager.DeleteSettings(settings);
			// The dialog closes after a delete instead of refreshing the list.
			Dismiss();
		}

		private void OnSettingClicked(SettingsBase setting)
		{
			// Subscribers are notified before the dialog is dismissed.
			ConfigurationSelected(this, new ConfigurationSelectedEventArgs(setting));
			FinishView();
		}

		#region IView implementation

		/// <summary>
		/// Null whenever the fragment is not attached to an activity.
		/// </summary>
		public Context ViewContext => Activity;

		public void OnGatewayDisconnected()
		{
			FinishView();
		}

		public void FinishView()
		{
			Dismiss();
		} 
		#endregion
	}

}

/*
 * Settings page that lists gateways to connect or disconnect, with buttons for personalization,
 * lux measurement and product help, a Bluetooth warning label and a screen-lock checkbox. It
 * listens to two sources: the settings view model, subscribed in the constructor, and the base
 * fragment's view model through OnPropertyChanged. Both feed handlers that refresh the gateway
 * list, the connection-dependent controls, the Bluetooth label, and the updating dialog with the
 * keep-screen-on flag. PageInFocus and PageOutOfFocus drive the settings view model's OnAppearing
 * and OnDisappearing.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Talralor.BleLibrary;
using CommonServiceLocator;
using Java.Lang;
using Java.Util;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using IOException = Java.IO.IOException;
using Selderex.Data;
using Android.Support.V7.Widget;
using System.Collections.Specialized;
using System.ComponentModel;
using Talralor.UniversalRemoteControlLibrary.Product;

namespace Selderex.Droid
{
    public class SettingsFragment : BaseFragment
    {
        /// <summary>
        /// Created in InitializeRecycler, so it is null until the view exists, which
        /// OnGatewaysChanged checks before use.
        /// </summary>
        GatewayAdapter Adapter;
        LinearLayout PersonalizeContainer;
        TextView SwitchOnBt;
        Button LuxMeasurementButton;

        private AppSettingsService appSettings;
        private SettingsViewModel settingsViewModel;

        public SettingsFragment()
        {
            appSettings = ServiceLocator.Current.GetInstance<AppSettingsService>();
            settingsViewModel = ServiceLocator.Current.GetInstance<SettingsViewModel>();
            // These subscriptions are made in the constructor and removed in OnDestroy.
            settingsViewModel.PropertyChanged += OnSettingsPropertyChanged;
            settingsViewModel.Gateways.CollectionChanged += OnGatewayCollectionChanged;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.settings_fragment, container, false);
            this.InitializeViews(view);

            return view;
        }

        /// <summary>
        /// Any kind of change to the gateway collection reloads the whole list.
        /// </summary>
        void OnGatewayCollectionChanged(object sender, NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
        {
            OnGatewaysChanged();
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
        }

        public override void PageInFocus()
        {
            base.PageInFocus();
            // Reloads the list each time the page comes into view, before notifying the settings
            // view model.
            OnGatewaysChanged();
            settingsViewModel.OnAppearing();
        }

        public override void PageOutOfFocus()
        {
            settingsViewModel.OnDisappearing();
            base.PageOutOfFocus();
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        public override void OnDestroy()
        {
            settingsViewModel.PropertyChanged -= OnSettingsPropertyChanged;
            settingsViewModel.Gateways.CollectionChanged -= OnGatewayCollectionChanged;
            base.OnDestroy();
        }

        public void OnGatewaysChanged()
        {
            if (Adapter == null)
                return;
            // The adapter gets a new list built from the collection, so later changes reach it
            // only through the next call.
            Adapter.Data = new List<GatewayViewModel>(settingsViewModel.Gateways);
        }

        public void OnConnectionChanged()
        {
            // Personalization is offered only while connected; the lux button depends on
            // ambient-light measurement support.
            PersonalizeContainer.Visibility = ViewModel.IsConnected ? ViewStates.Visible : ViewStates.Gone;
            LuxMeasurementButton.Visibility = ViewModel.IsAmbientLightMeasurementSupported() ? ViewStates.Visible : ViewStates.Gone;
        }

        public void OnBtChanged(bool btOn)
        {
            // The view may not exist yet, as the subscription is made in the constructor.
            if (SwitchOnBt == null)
                return;
            SwitchOnBt.Visibility = btOn ? ViewStates.Visible : ViewStates.Gone;
        }

        public void OnUpdatingStateChanged()
        {
            // Shows or hides the updating dialog, then sets KeepScreenOn while an update runs or
            // while IsIdleTimerDisabled is false, and clears it only when neither holds. For
            // example, with screen lock allowed and no update the flag is cleared; once an update
            // starts it is set again.
            bool updateInProgress = settingsViewModel.IsUpdateInProgress;

            BaseActivity activity = Activity as BaseActivity;
            if (activity == null)
                return;

            activity.AlterUpdatingDialogState(updateInProgress);

            if (updateInProgress || !appSettings.IsIdleTimerDisabled)
            {
                Activity.Window.AddFlags(WindowManagerFlags.KeepScreenOn);
            }
            else
            {
                Activity.Window.ClearFlags(WindowManagerFlags.KeepScreenOn);
            }
        }

        public void FinishView()
        {
        }

        public Context ViewContext
        {
            get { return Activity; }
        }

        void InitializeRecycler(View view)
        {
            // Rows report clicks by ordinal, which SelectGateway uses to index
            // settingsViewModel.Gateways.
            Adapter = new GatewayAdapter();
            Adapter.ItemClick += SelectGateway;

            var gatewayList = view.FindViewById<Android.Support.V7.Widget.RecyclerView>(Resource.Id.settings_page_gateway_recycler_view);
            gatewayList.SetLayoutManager(new LinearLayoutManager(Activity));
            gatewayList.SetItemAnimator(new DefaultItemAnimator());
            gatewayList.SetAdapter(Adapter);
        }

        /// <summary>
        /// Toggles the tapped gateway: a connected one is disconnected and cleared as LastGateway,
        /// any other is asked to connect. Taps are ignored while the gateway center manager is
        /// suspended or when the ordinal is negative.
        /// </summary>
        public void SelectGateway(int ordinal)
        {
            if (ViewModel.IsGatewayCenterManagerSuspended || ordinal < 0)
                return;
            var gateway = settingsViewModel.Gateways[ordinal];

            if (gateway.IsConnected){
                gateway.DisconnectCommand.Execute(null);
                appSettings.LastGateway = null;
            }
            else
                gateway.ConnectCommand.Execute(null);
        }

        private void InitializeViews(View view)
        {
            InitializeRecycler(view);
            view.FindViewById<TextView>(Resource.Id.settings_page_connections_header).Text = Localization.Current.ServiceListConnections;
            view.FindViewById<TextView>(Resource.Id.settings_page_talmevex_label).Text = Localization.Current.SettingsPageTalmevexLabel;

            PersonalizeContainer = view.FindViewById<LinearLayout>(Resource.Id.settings_page_talmevex_container);
            Button personalizeButton = view.FindViewById<Button>(Resource.Id.settings_page_personalize_button);
            personalizeButton.Text = Localization.Current.SettingsPagePersonalize;
            personalizeButton.Click += OnButtonClick;

            LuxMeasurementButton = view.FindViewById<Button>(Resource.Id.settings_page_lux_measurement_button);
            LuxMeasurementButton.Text = Localization.Current.LuxMeasurement;
            LuxMeasurementButton.Click += OnButtonClick;

            view.FindViewById<TextView>(Resource.Id.settings_page_universal_rc_label).Text = Localization.Current.ServiceListUniversalRCInfo;

            SwitchOnBt = view.FindViewById<TextView>(Resource.Id.settings_page_error_bt_on_label);
            SwitchOnBt.Text = Localization.Current.SwitchOnBt;
            SwitchOnBt.Visibility = settingsViewModel.IsBluetoothDisabled ? ViewStates.Visible : ViewStates.Gone;

            view.FindViewById<Button>(Resource.Id.settings_page_product_help_button).Click += OnButtonClick;

            var display = view.FindViewById<CheckBox>(Resource.Id.settings_page_display_switch);
            display.Text = Localization.Current.AllowScreenLock;
            // The handler is attached before Checked is assigned, so when the stored setting is
            // true the assignment fires it, re-saving the setting and applying the screen flag
            // while the page is built.
            display.CheckedChange += OnDisplayLockSwitched;
            display.Checked = appSettings.IsIdleTimerDisabled;
        }

        /// <summary>
        /// Checked means the screen may lock: the setting is saved first, then SwitchScreenFlag
        /// clears KeepScreenOn when checked and sets it when unchecked.
        /// </summary>
        void OnDisplayLockSwitched(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            appSettings.IsIdleTimerDisabled = e.IsChecked;
            appSettings.Save();
            SwitchScreenFlag(appSettings.IsIdleTimerDisabled);
        }

        private void SwitchScreenFlag(bool keepScreenOff)
        {
            if (keepScreenOff)
                Activity.Window.ClearFlags(WindowManagerFlags.KeepScreenOn);
            else
                Activity.Window.AddFlags(WindowManagerFlags.KeepScreenOn);
        }

        /// <summary>
        /// One handler serves three buttons, told apart by view id; the personalize dialog is shown
        /// in the child fragment manager.
        /// </summary>
        void OnButtonClick(object sender, EventArgs e)
        {
            switch ((sender as View).Id)
            {
                case Resource.Id.settings_page_personalize_button:
                    PersonalizeDialogFragment fragment = PersonalizeDialogFragment.NewInstance();
                    fragment.Show(ChildFragmentManager, PersonalizeDialogFragment.FragmentTag);
                    break;
                case Resource.Id.settings_page_product_help_button:
                    FlowManager.OpenInfoActivity(Activity);
                    break;
                case Resource.Id.settings_page_lux_measurement_button:
                    FlowManager.OpenLuxMeasurement(Activity);
                    break;
            }
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // IsConnected refreshes both the connection-dependent controls and the gateway list;
            // the other two properties are checked as alternatives, and the base handler runs
            // after all of them.
            if (e.PropertyName.Equals("IsConnected"))
            {
                OnConnectionChanged();
                OnGatewaysChanged();
            }
            if (e.PropertyName.Equals("GatewayName"))
            {
                OnGatewaysChanged();
            }
            else if (e.PropertyName.Equals("IsUpdateInProgress"))
            {
                OnUpdatingStateChanged();
            }
            base.OnPropertyChanged(sender, e);
        }

        void OnSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Events from the settings view model: the Bluetooth flag toggles the warning label,
            // and IsUpdateInProgress updates the dialog and screen flag as OnPropertyChanged also
            // does.
            if(e.PropertyName.Equals("IsBluetoothDisabled"))
            {
                OnBtChanged(settingsViewModel.IsBluetoothDisabled);
            }

            if (e.PropertyName.Equals("IsUpdateInProgress"))
            {
                OnUpdatingStateChanged();
            }
        }
    }
}

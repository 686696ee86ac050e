/*
 * Hosts the main tabbed screen: a non-swipe pager of four fragments under a custom tab strip. It
 * also imports .brg settings files that other apps hand it through VIEW intents. The pager, the
 * tab styling and the connection state interact here. Gaining a connection switches to the Command
 * tab, and losing it switches to Settings. Pause and resume are passed on to the pager so the
 * visible fragment is told about focus. An imported file is saved under a name that does not clash
 * with stored settings.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Android;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Talralor.UniversalRemoteControlLibrary.Product;
using CommonServiceLocator;
using Newtonsoft.Json;

namespace Selderex.Droid
{
    using Android.Support.Design.Widget;

    /// <summary>
    /// SingleTask keeps one instance, so a .brg file opened while the app is running arrives
    /// through OnNewIntent. The two filters accept .brg paths sent with either the dedicated mime
    /// type or a generic binary type.
    /// </summary>
    [Activity(Label = "@string/app_name", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait,
        LaunchMode = Android.Content.PM.LaunchMode.SingleTask, Icon = "@mipmap/ic_launcher", MainLauncher = true, Theme = "@style/AppTheme.Splash"),
        IntentFilter(new[] { Intent.ActionView}, Categories = new[] { Intent.CategoryDefault, }, DataHost = "*",
            DataPathPattern =  @".*\\.brg", DataMimeType = "application/brg"),
        IntentFilter(new[] { Intent.ActionView }, Categories = new[] { Intent.CategoryDefault, }, DataHost = "*",
            DataPathPattern =  @".*\\.brg", DataMimeType = "application/octet-stream"),
    ]
    public class MainActivity : FooterActivity
    {
        private ConfigurableViewPager Pager;
        private TabLayout Tabs;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            SetContentView(Resource.Layout.ActivityMain);
            base.OnCreate(savedInstanceState);
            // Registers this activity as the app's UI dispatcher.
            App.UiDispatcher = this;
            InitializeViews();
            // A settings file opened while the app was closed arrives with the starting intent.
            OnNewIntent(Intent);
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Paired with Suspend in OnPause, so the visible fragment gets PageInFocus again after
            // the activity returns.
            Pager.Resume();
            AppPermission.RequestLocation_Android6(this);
            if (!ViewModel.IsConnected)
            {
                AlterTabsState();
            }
        }

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            // Only changes to the connection state move the pager, and the other properties are
            // handled by the base.
            if (e.PropertyName.Equals(nameof(MainViewModel.IsConnected)))
            {
                AlterTabsState();
            }
        }
        protected override void OnPause()
        {
            Pager.Suspend();
            base.OnPause();
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            
            if (intent.Data != null)
            {
                try
                {
                    var fileUrl = intent.Data;
                    var fileContent = string.Empty;

                    var scheme = fileUrl.Scheme;
                    // Only content URIs are read. For any other scheme the text stays empty, and
                    // nothing is saved.
                    if ( "content".Equals(scheme))
                    {
                        try
                        {
                            // Opening and closing a descriptor first checks that the content is
                            // readable. A missing file throws FileNotFoundException, which ends
                            // the import.
                            ContentResolver.OpenAssetFileDescriptor(fileUrl, "r").Close();
                            using var stream = ContentResolver.OpenInputStream(fileUrl);
                            if (null == stream)
                            {
                                return;
                            }
                            try
                            {
                                var buffer = new Java.IO.ByteArrayOutputStream();
                                var data = new byte[1024];
                                int readCount;
                                // The stream is copied in 1024-byte chunks until Read returns no
                                // more data, and the bytes are then decoded as UTF-8.
                                while ((readCount = stream.Read(data, 0, 1024)) > 0)
                                {
                                    buffer.Write(data, 0, readCount);
                                }
                                fileContent = buffer.ToString("UTF-8");
                            }
                            catch (Java.IO.IOException e)
                            {
                                return;
                            }
                        }
                        catch (Java.IO.FileNotFoundException e)
                        {
                            return;
                        }
                    }

                    var settingsBase = JsonConvert.DeserializeObject<SettingsBase>(fileContent);
                    if (settingsBase == null)
                    {
                        return;
                    }
                    var settingsManager = ServiceLocator.Current.GetInstance<ProductSettingsManager>();

                    var count = 0;
                    // Matches the imported name followed by whitespace and digits. The pattern has
                    // no anchors, so it matches anywhere inside a stored name.
                    Regex rx = new Regex($"{Regex.Escape(settingsBase.Name ?? string.Empty)}\\s{{1}}[0-9]+");
                    // The two DALI master products store ComfortSettings. All other products store
                    // StandardSettings, so the text is parsed again as the concrete type. The base
                    // object is used only for its Name and ProductType.
                    if (settingsBase.ProductType == ProductType.SG360PresenceDALIMasterComfort24m || settingsBase.ProductType == ProductType.SG360PresenceDALIMasterBasic12m)
                    {
                        var comfortSettings = JsonConvert.DeserializeObject<ComfortSettings>(fileContent);
                        count = settingsManager.LoadComfortSettingsList(settingsBase.ProductType).Count(i => i.Name == settingsBase.Name);
                        // A suffix is added only when a stored setting has exactly the same name.
                        // For example, importing "Office" while "Office" and "Office 1" exist
                        // gives an exact count of 1. One regex match plus 1 gives 2, so the file
                        // is saved as "Office 2".
                        if (count > 0)
                        {
                            count = settingsManager.LoadComfortSettingsList(settingsBase.ProductType).Count(i => rx.IsMatch(i.Name));
                            count++;
                        }
                        settingsBase = comfortSettings;
                    }
                    else
                    {
                        var standardSettings = JsonConvert.DeserializeObject<StandardSettings>(fileContent);
                        count = settingsManager.LoadStandardSettingsList(settingsBase.ProductType).Count(i => i.Name == settingsBase.Name);
                        if (count > 0)
                        {
                            count = settingsManager.LoadStandardSettingsList(settingsBase.ProductType).Count(i => rx.IsMatch(i.Name));
                            count++;
                        }
                        settingsBase = standardSettings;
                    }
                    if (count > 0)
                    {
                        settingsBase.Name += $" {count}";
                    }
                    settingsManager.SaveSettings(settingsBase);
                    Toast.MakeText(this, $"{settingsBase.ProductType}: {settingsBase.Name}", ToastLength.Long).Show();
                }
                catch (System.Exception e)
                {

                }
            }
        }
        public override void Finish()
        {
            base.Finish();
            GatewayLifecycle.NewActivityWillBeClosed = false;
        }
        private void InitializePager()
        {
            Pager = FindViewById<ConfigurableViewPager>(Resource.Id.MainViewPager);
            Pager.Adapter = new MainPagerAdapter(SupportFragmentManager);
            // Keeping as many offscreen pages as there are pages means no fragment is destroyed
            // when the user swipes away from it.
            Pager.OffscreenPageLimit = Pager.Adapter.Count;

            InitializeTabLayout();
        }
        private void InitializeTabLayout()
        {
            Tabs = FindViewById<TabLayout>(Resource.Id.MainTabLayout);
            Tabs.SetSelectedTabIndicatorColor((int)Resources.GetColor(Resource.Color.TabIndicator));
            // Moving the pager updates the selected tab in the strip.
            Pager.AddOnPageChangeListener(new TabLayout.TabLayoutOnPageChangeListener(Tabs));

            var paddingWidth = Resources.GetDimensionPixelSize(Resource.Dimension.TabPaddingWidth);
            for (var i = 0; i < Pager.Adapter.Count; i++)
            {
                var tabView = LayoutInflater.Inflate(Resource.Layout.ItemTab, null);
                Tabs.AddTab(Tabs.NewTab().SetCustomView(tabView));
                // The TabLayout's first child is the strip that holds the tab views, so child i is
                // tab i's view.
                var tabLayout = ((((ViewGroup)Tabs.GetChildAt(0)) as LinearLayout).GetChildAt(i));
                // Outer tabs get the full padding on their outer side, and the inner tabs split it
                // 70/30. For example, with 4 tabs and 100 px, the left/right padding is 100/0,
                // 70/30, 30/70 and 0/100.
                tabLayout.SetPadding(i == 0 ? paddingWidth : i == 2 ? (int)(paddingWidth * 0.3) : i == 1 ? (int)(paddingWidth * 0.7) : 0,
                    0,
                    i == Pager.Adapter.Count - 1 ? paddingWidth : i == 2 ? (int)(paddingWidth * 0.7) : i == 1 ? (int)(paddingWidth * 0.3) : 0,
                    0);
            }
            Tabs.TabSelected += OnTabSelected;
            // Starts on the Settings page, index 3.
            Pager.CurrentItem = Tab.Settings.Ordinal;
        }
        protected override void InitializeViews()
        {
            base.InitializeViews();
            InitializePager();
            Connection = FindViewById<TextView>(Resource.Id.MainTextView_Connection);
        }
        private void OnTabSelected(object sender, TabLayout.TabSelectedEventArgs e)
        {
            Pager.CurrentItem = e.Tab.Position;
            // Every tab is styled again so that only the current page shows as selected. The DALI
            // or Duo flag picks each tab's label.
            for (int i = 0; i < Tab.Values.Count; i++)
            {
                var tabState = i == Pager.CurrentItem ? TabState.Selected : TabState.Unselected;
                TabToggle.Switch(Tabs.GetTabAt(i).CustomView, Tab.Values[i], tabState, ViewModel.IsDali || ViewModel.IsDuo, ViewModel.IsConnected);
            }
        }
        private void AlterTabsState()
        {
            // When connected the pager shows Command (page 0), and otherwise Settings (page 3).
            Pager.CurrentItem = ViewModel.IsConnected 
                ? Tab.Command.Ordinal 
                : Tab.Settings.Ordinal;
        }
        public void OnProductChange()
        {
            for (int i = 0; i < Tab.Values.Count; i++)
            {
                var tabState = i == Pager.CurrentItem ? TabState.Selected : TabState.Unselected;
                TabToggle.Switch(Tabs.GetTabAt(i).CustomView, Tab.Values[i], tabState, ViewModel.IsDali || ViewModel.IsDuo, ViewModel.IsConnected);
            }
        }
    }
}

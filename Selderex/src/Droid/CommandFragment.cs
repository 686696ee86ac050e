/*
 * Shows the selected product with its name, picture, datasheet and change-product buttons, and
 * either up to six command buttons or, for DALI products, a pager of zone pages with a dots
 * indicator. OnResume subscribes to ProductChanged and refreshes at once, as does PageInFocus;
 * OnProductChanged updates the header and then SwitchCommandLayouts assigns supported commands to
 * the button slots or rebuilds the zone pager. A click on a slot sends the command stored in that
 * slot through the view model. Connection changes arriving through OnPropertyChanged or
 * OnGatewayDisconnected dim and disable the buttons, or rebuild the zone pages.
 */
using System;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Selderex.Data;
using Android.Support.V4.View;
using Talralor.UniversalRemoteControlLibrary.Product;
using Com.Nostra13.Universalimageloader.Core;
using Android.Support.V4.Content;

namespace Selderex.Droid
{
    public class CommandFragment : BaseFragment
    {
        private const int AllZonesPage = 1;
        LinearLayout DaliContainer;
        ViewPager Pager;
		DotsIndicator DotsIndicator;
		ImageView ProductImage;
        TextView ProductName;
        Android.Views.View NotDaliContainer;
        /// <summary>
        /// Six fixed slots, one per button found in InitializeNotDaliContainer;
        /// SwitchCommandLayouts rewrites their commands on every product refresh.
        /// </summary>
        CommandSlot[] CommandButtons;
        CustomTabsHelper CustomTabsHelper;
        /// <summary>
        /// ViewModel.IsDali as read by the last SwitchCommandLayouts; OnPropertyChanged uses it to
        /// pick which layout to refresh.
        /// </summary>
        bool isDali;

        public static CommandFragment NewInstance()
        {
            return new CommandFragment();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.command_fragment, container, false);

            // Builds all three view groups; SwitchCommandLayouts later decides whether the DALI or
            // the non-DALI container is shown.
            InitializeSelectedContainer(view);
            InitializeNotDaliContainer(view);
            InitializeDaliContainer(view);

            CustomTabsHelper = new CustomTabsHelper (Activity);

            return view;
        }

        public override void OnViewCreated(Android.Views.View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(View, savedInstanceState);
        }

        public override void OnResume()
        {
            base.OnResume();
            // Subscribing here and unsubscribing in OnPause keeps the handler off the views while
            // paused; the direct call picks up any product change made while unsubscribed.
            ViewModel.ProductChanged += OnProductChanged;
            OnProductChanged();
        }

        public override void OnPause()
        {
            ViewModel.ProductChanged -= OnProductChanged;
            base.OnPause();
        }

        public override void PageInFocus()
        {
            base.PageInFocus();
            // Refreshes whenever this page is paged into view.
            OnProductChanged();
        }

        public override void PageOutOfFocus()
        {
            base.PageOutOfFocus();
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
        }

        private void InitializeSelectedContainer(Android.Views.View view)
        {
            LinearLayout hexButtonContainer = view.FindViewById<LinearLayout>(Resource.Id.command_page_action_buttons_container);

            ProductName = view.FindViewById<TextView>(Resource.Id.command_page_product_name);
            ProductImage = view.FindViewById<ImageView>(Resource.Id.command_page_product_image);

            Button productDatasheetButton = view.FindViewById<Button>(Resource.Id.command_page_datasheet_button);
            productDatasheetButton.Text = Localization.Current.Sheet;
            // Shares OnCommandItemClick with the command slots; the handler tells the datasheet
            // button apart by its view id.
            productDatasheetButton.Click += OnCommandItemClick;

            Button changeProductButton = view.FindViewById<Button>(Resource.Id.command_page_change_product_button);
            changeProductButton.Text = Localization.Current.ChangeProduct;
            changeProductButton.Click += (s, e) => FlowManager.OpenProductsActivity(Activity);
        }

        private void InitializeNotDaliContainer(Android.Views.View view)
        {
            NotDaliContainer = view.FindViewById<Android.Views.View>(Resource.Id.command_page_not_dali_container);

            CommandButtons = new CommandSlot[] {
                new CommandSlot(view.FindViewById<CommandButton>(Resource.Id.command_page_button_one)),
                new CommandSlot(view.FindViewById<CommandButton>(Resource.Id.command_page_button_two)),
                new CommandSlot(view.FindViewById<CommandButton>(Resource.Id.command_page_button_three)),
                new CommandSlot(view.FindViewById<CommandButton>(Resource.Id.command_page_button_four)),
                new CommandSlot(view.FindViewById<CommandButton>(Resource.Id.command_page_button_five)),
                new CommandSlot(view.FindViewById<CommandButton>(Resource.Id.command_page_button_six)),
            };

            foreach (var item in CommandButtons)
            {
                // All six slots share one handler, which finds the clicked slot by comparing the
                // sender with each slot's button.
                item.Button.Click += OnCommandItemClick;
            }
        }

        private void InitializeDaliContainer(Android.Views.View view)
        {
            DaliContainer = view.FindViewById<LinearLayout>(Resource.Id.command_page_dali_container);

            Pager = view.FindViewById<ViewPager>(Resource.Id.command_page_pager);
            DotsIndicator = view.FindViewById<DotsIndicator>(Resource.Id.command_page_pager_dots);
            // Keeps the selected dot in step with the page the user swipes to.
            Pager.PageSelected += (s, e) => { DotsIndicator.SelectedDot = e.Position; };
        }

        /// <summary>
        /// The datasheet button opens the product page in a custom tab and, when OpenTabForProduct
        /// returns false, falls back to opening the datasheet URL. Any other sender is matched
        /// against the slots and the matching slot's command is awaited through the view model.
        /// </summary>
        async void OnCommandItemClick(object sender, EventArgs e)
        {
            var view = sender as View;
            switch (view.Id)
            {
                case Resource.Id.command_page_datasheet_button:
                    int typNr = ViewModel.SelectedProduct.TypNr;

                    if (!CustomTabsHelper.OpenTabForProduct(Activity, typNr))
                    {
                        string productUrl = Utils.GetDatasheetUrl(Activity, typNr);
                        FlowManager.OpenUrl(Activity, productUrl);
                    }
                    break;
                default:
                    foreach (var item in CommandButtons)
                    {
                        if (sender == item.Button)
                            await ViewModel.SendCommand(item.Cmd);
                    }
                    break;
            }
        }

        /// <summary>
        /// Sets every slot through CommandButton.Clickable, which also halves each button's opacity
        /// when disabled; the container alpha dims the whole group on top of that.
        /// </summary>
        private void ChangeButtonsState(bool isConnected)
        {
            foreach (var item in CommandButtons)
            {
                item.Button.Clickable = isConnected;
            }
            NotDaliContainer.Alpha = isConnected ? 1f : 0.5f;
        }

        /// <summary>
        /// Fills slots from index 0 in a fixed order: Off, On, Auto, VacationalMode, Test, TestOn,
        /// TestOff, PushShort, PushLong, the two light channels and IndicationOnOff, skipping
        /// unsupported ones so visible buttons stay packed at the front. For example, with only
        /// Off, Auto and Test supported, slots 0 to 2 get those commands and slots 3 to 5 are
        /// hidden. It relies on no more than six of these twelve commands being supported, one per
        /// slot.
        /// </summary>
        private void SwitchCommandLayouts()
        {
            int index = 0;
            bool isConnected = ViewModel.IsConnected;

            if (ViewModel.IsCommandSupported(Command.Off))
            {
                CommandButtons[index].Button.Text = Localization.Current.Aus6h;
                CommandButtons[index].Cmd = Command.Off;
                CommandButtons[index].Button.SetBackgroundResource(Resource.Drawable.command_button_off_selector);
                CommandButtons[index].Button.Visibility = ViewStates.Visible;
                index++;
            }
            if (ViewModel.IsCommandSupported(Command.On))
            {
                CommandButtons[index].Button.Text = Localization.Current.Ein6h;
                CommandButtons[index].Cmd = Command.On;
                CommandButtons[index].Button.SetBackgroundResource(Resource.Drawable.command_button_on_selector);
                CommandButtons[index].Button.Visibility = ViewStates.Visible;
                index++;
            }
            if (ViewModel.IsCommandSupported(Command.Auto))
            {
                CommandButtons[index].Button.Text = Localization.Current.Automatic;
                CommandButtons[index].Cmd = Command.Auto;
                CommandButtons[index].Button.SetBackgroundResource(Resource.Drawable.command_button_time_selector);
                CommandButtons[index].Button.Visibility = ViewStates.Visible;
                index++;
            }
            if (ViewModel.IsCommandSupported(Command.VacationalMode))
            {
                CommandButtons[index].Button.Text = Localization.Current.Holiday;
                CommandButtons[index].Cmd = Command.VacationalMode;
                CommandButtons[index].Button.SetBackgroundResource(Resource.Drawable.command_button_vacation_selector);
                CommandButtons[index].Button.Visibility = ViewStates.Visible;
                index++;
            }
            if (ViewModel.IsCommandSupported(Command.Test))
            {
                CommandButtons[index].Button.Text = Localization.Current.Test;
                CommandButtons[index].Cmd = Command.Test;
                CommandButtons[index].Button.SetBackgroundResource(Resource.Drawable.command_button_test_selector);
                CommandButtons[index].Button.Visibility = ViewStates.Visible;
                index++;
            }
            if (ViewModel.IsCommandSupported(Command.TestOn))
            {
                CommandButtons[index].Button.Text = Localization.Current.TestOn;
                CommandButtons[index].Cmd = Command.TestOn;
                CommandButtons[index].Button.SetBackgroundResource(Resource.Drawable.command_button_test_selector);
                CommandButtons[index].Button.Visibility = ViewStates.Visible;
                index++;
            }
            if (ViewModel.IsCommandSupported(Command.TestOff))
            {
                CommandButtons[index].Button.Text = Localization.Current.TestOff;
                CommandButtons[index].Cmd = Command.TestOff;
                CommandButtons[index].Button.SetBackgroundResource(Resource.Drawable.command_button_test_selector);
                CommandButtons[index].Button.Visibility = ViewStates.Visible;
                index++;
            }
            if (ViewModel.IsCommandSupported(Command.PushShort))
            {
                CommandButtons[index].Button.Text = Localization.Current.PushShort;
                CommandButtons[index].Cmd = Command.PushShort;
                CommandButtons[index].Button.SetBackgroundResource(Resource.Drawable.command_button_pulse_short_selector);
                CommandButtons[index].Button.Visibility = ViewStates.Visible;
                index++;
            }
            if (ViewModel.IsCommandSupported(Command.PushLong))
            {
                CommandButtons[index].Button.Text = Localization.Current.PushLong;
                CommandButtons[index].Cmd = Command.PushLong;
                CommandButtons[index].Button.SetBackgroundResource(Resource.Drawable.command_button_pulse_long_selector);
                CommandButtons[index].Button.Visibility = ViewStates.Visible;
                index++;
            }
            if (ViewModel.IsCommandSupported(Command.LightOnOffChannel1))
            {
                CommandButtons[index].Button.Text = Localization.Current.LightOnOffChannel1;
                CommandButtons[index].Cmd = Command.LightOnOffChannel1;
                CommandButtons[index].Button.SetBackgroundResource(Resource.Drawable.command_button_light_selector);
                CommandButtons[index].Button.Visibility = ViewStates.Visible;
                index++;
            }
            if (ViewModel.IsCommandSupported(Command.LightOnOffChannel2))
            {
                CommandButtons[index].Button.Text = Localization.Current.LightOnOffChannel2;
                CommandButtons[index].Cmd = Command.LightOnOffChannel2;
                CommandButtons[index].Button.SetBackgroundResource(Resource.Drawable.command_button_cord_light_selector);
                CommandButtons[index].Button.Visibility = ViewStates.Visible;
                index++;
            }
            if (ViewModel.IsCommandSupported(Command.IndicationOnOff))
            {
                CommandButtons[index].Button.Text = Localization.Current.IndicationOnOff;
                CommandButtons[index].Cmd = Command.IndicationOnOff;
                CommandButtons[index].Button.SetBackgroundResource(Resource.Drawable.command_button_indications_selector);
                CommandButtons[index].Button.Visibility = ViewStates.Visible;
                index++;
            }

            // Unused slots become Invisible rather than Gone, so they keep their place and the
            // visible buttons do not shift; they also keep whatever command they held before.
            for (; index < 6; index++)
            {
                CommandButtons[index].Button.Visibility = ViewStates.Invisible;
            }

            isDali = ViewModel.IsDali;

            DaliContainer.Visibility = (isDali) ? ViewStates.Visible : ViewStates.Gone;
            NotDaliContainer.Visibility = (!isDali) ? ViewStates.Visible : ViewStates.Gone;

            // Only the non-DALI buttons follow connection state here; the DALI branch sets up zone
            // pages instead.
            if (isDali == false)
            {
                ChangeButtonsState(isConnected);
            }
            else
            {
                
                // Pages are the all-zones page plus 3 zone pages, or 4 when DALI comfort is
                // supported; without specific-zone commands only the all-zones page exists. For
                // example, comfort plus specific-zone support gives 4 + 1 = 5 pages: all zones,
                // then zones 1 to 4.
                int zonesPages = (ViewModel.IsDaliComfortSupported) ? 4 : 3;
                bool isSpecificZoneSupported = ZoneButtonConfigurator.CheckCommandsSupport(ZoneType.Specific).Count > 0;
                // Clearing the adapter first makes the pager drop the pages of the previous
                // adapter before the new one is attached.
                Pager.Adapter = null;
                Pager.Adapter = new CommandZoneAdapter(ChildFragmentManager, isSpecificZoneSupported ? (zonesPages + 1) : 1);

                DotsIndicator.DotsNumber = Pager.Adapter.Count;
                DotsIndicator.SelectedDot = 0;
                // Dots appear only when there is more than one page to swipe between; Invisible
                // keeps their space in the layout.
                DotsIndicator.Visibility = (isSpecificZoneSupported && DotsIndicator.DotsNumber > 1) ? ViewStates.Visible : ViewStates.Invisible;
            }
        }

        /// <summary>
        /// Reads ViewModel.SelectedProduct, sets its localized name and its image at size 300,
        /// then, while attached to an activity, calls MayLaunchUrlForProduct and notifies the host.
        /// SwitchCommandLayouts runs in either case, after the header is updated.
        /// </summary>
        public void OnProductChanged()
        {
            var product = ViewModel.SelectedProduct;

            ProductName.Text = Localization.GetString(product.TypeEng, product.TypeGer, product.TypeFre, product.TypeFre, product.TypeEng);

            ProductImage.SetImageBitmap(ImageLoader.Instance.GetModelResourcesImage(product.TypNr.ToString(), 300));

            if (Activity != null)
            {
                this.CustomTabsHelper.MayLaunchUrlForProduct(Activity, product.TypNr);
                (Activity as MainActivity).OnProductChange();
            }

            SwitchCommandLayouts();
        }

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            // Only IsConnected is handled. In DALI mode the zone pages are recreated with the same
            // page rule as SwitchCommandLayouts, without touching the dots indicator; otherwise
            // the slots are enabled or disabled.
            if (e.PropertyName.Equals("IsConnected"))
            {
                if (isDali)
                {
                    int zonesPages = (ViewModel.IsDaliComfortSupported) ? 4 : 3;
                    bool isSpecificZoneSupported = ZoneButtonConfigurator.CheckCommandsSupport(ZoneType.Specific).Count > 0;
                    Pager.Adapter = null;
                    Pager.Adapter = new CommandZoneAdapter(ChildFragmentManager, isSpecificZoneSupported ? (zonesPages + 1) : 1);
                }
                else
                {
                    ChangeButtonsState(ViewModel.IsConnected);
                }
            }
        }

        /// <summary>
        /// Disables the slots without consulting ViewModel.IsConnected.
        /// </summary>
        public void OnGatewayDisconnected()
        {
            ChangeButtonsState(false);
        }

        public void FinishView()
        {
        }

        /// <summary>
        /// Pairs one button with the command SwitchCommandLayouts last assigned to it; Cmd holds
        /// the default value of Command until the first assignment.
        /// </summary>
        private class CommandSlot
        {
            public Command Cmd {get; set;}
            public CommandButton Button {get; set;}

            public CommandSlot(CommandButton button)
            {
                Button = button;
            }
        }
    }
}

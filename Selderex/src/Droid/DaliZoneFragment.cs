/*
 * A fragment that shows up to six command buttons for DALI zone control. On each resume,
 * OnProductChanged fetches the command set from the overridable GetZoneInfo, fills the slots in
 * order and hides the rest. Dim commands react to touch: a press sends the command at once and
 * starts a one-second repeating timer, and a release or cancel stops it. The press stores the
 * command and zone in fields that the timer callback reads. Other commands react to click, except
 * the scene command, which opens the scenes dialog instead of sending. Every send uses ZoneNumber,
 * or 0 when no zone has been set.
 */
using Android.Views;
using Android.Widget;
using Talralor.UniversalRemoteControlLibrary;
using Product = Talralor.UniversalRemoteControlLibrary.Product;
using Selderex.Data;
using System.Collections.Generic;
using System.Linq;
using Android.Support.V4.App;
using System;
using System.Threading.Tasks;
using System.Threading;

namespace Selderex.Droid
{
    public abstract class DaliZoneFragment : Fragment
    {
        protected TextView Heading;
        CommandButton CommandOne;
        CommandButton CommandTwo;
        CommandButton CommandThree;
        CommandButton CommandFour;
        CommandButton CommandFive;
        CommandButton CommandSix;
        /// <summary>
        /// Sentinel meaning no zone was chosen. Every send path maps it to zone 0.
        /// </summary>
        const int NoZone = -1;
        protected int ZoneNumber { get; set; } = NoZone;
        /// <summary>
        /// Built in the constructor, before any view exists. Its Work callback resends whatever
        /// StartSendingCommand last stored.
        /// </summary>
        HandlerTimer CommandTimer;
        Product.Command CommandToSend;
        int ZoneToSend;
        /// <summary>
        /// Maps a button's view id to the command it sends. OnProductChanged replaces it on every
        /// refresh, and both input handlers look up the sender here.
        /// </summary>
        protected System.Collections.Generic.Dictionary<int, ZoneButtonInfo> SupportedCommands;

        MainViewModel viewModel;

        public DaliZoneFragment()
        {
            // With a 1000 ms interval, a held dim button sends once at press and then about once
            // per second until release.
            CommandTimer = new HandlerTimer()
            {
                IntervalMillisec = 1000,
                Work = SendCommandRepeatedlyAsync
            };
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.ZonesFragmentLayout, container, false);
            // The view model is resolved here, so GetZoneInfo, OnProductChanged and every send
            // depend on OnCreateView having run first. Android calls OnResume after it.
            viewModel = CommonServiceLocator.ServiceLocator.Current.GetInstance<MainViewModel>();
            InitializeViews(view);
            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            // Rebuilds the buttons on every resume so they match the current product and
            // connection state.
            OnProductChanged();
        }

        void InitializeViews(View view)
        {
            Heading = view.FindViewById<TextView>(Resource.Id.zone_number_heading);
            CommandOne = view.FindViewById<CommandButton>(Resource.Id.ZoneItemOneParent);
            CommandTwo = view.FindViewById<CommandButton>(Resource.Id.ZoneItemTwoParent);
            CommandThree = view.FindViewById<CommandButton>(Resource.Id.ZoneItemThreeParent);
            CommandFour = view.FindViewById<CommandButton>(Resource.Id.ZoneItemFourParent);
            CommandFive = view.FindViewById<CommandButton>(Resource.Id.ZoneItemFiveParent);
            CommandSix = view.FindViewById<CommandButton>(Resource.Id.ZoneItemSixParent);
        }

        void ShowScenesDialog()
        {
            new ScenesDialogFragment().Show(ChildFragmentManager, ScenesDialogFragment.FragmentTag);
        }

        protected virtual async void OnItemClick(object sender, EventArgs e)
        {
            // Only ids present in SupportedCommands have this handler attached, so the lookup
            // matches the current configuration.
            var command = SupportedCommands[((View)sender).Id].Command;

            if (command == Product.Command.SaveScene1)
            {
                ShowScenesDialog();
                return;
            }

            await SendCommand(command);
        }

        const MotionEventActions ACTION_UP = MotionEventActions.Up;
        const MotionEventActions ACTION_CANCEL = MotionEventActions.Cancel;
        const MotionEventActions ACTION_DOWN = MotionEventActions.Down;
        const MotionEventActions ACTION_MOVE = MotionEventActions.Move;

        //The OnClick is not called for buttons that are touched and held.
        void OnDimPlusMinusTouched(object sender, View.TouchEventArgs e)
        {
            var evType = e.Event.Action;

            switch (evType)
            {
                case ACTION_DOWN:

                    ( sender as TouchButton).Pressed = true;
                    /// the sender is the Touch Button.
                    /// The parent is a layout Linear layout for the TouchButton.
                    /// The Grand Parent is the command button that holds the Touch Button.
                    /// The command button holds and is the id for the command to be sent.

                    var commandOwner = ((sender as View).Parent as View).Parent as View;
                    // The grandparent's id is the key that ZoneButtonConfigurator assigned to this
                    // slot.
                    var command = SupportedCommands[commandOwner.Id].Command;
                    StartSendingCommand(command, (ZoneNumber == NoZone) ? 0 : ZoneNumber);
                    break;

                // Cancel is treated like release, so an interrupted gesture still stops the
                // repeating timer. Move is ignored, so a drifting finger keeps the repeat going.
                case ACTION_UP:
                case ACTION_CANCEL:
                    (sender as TouchButton).Pressed =false;
                    StopSendingCommand();
                    break;
                case ACTION_MOVE:
                    break;
            }
        }

        /// <summary>
        /// By default, broadcast-capable products get the all-zones set and others get the
        /// single-zone set. Subclasses may supply a different set.
        /// </summary>
        protected virtual Dictionary<int, ZoneButtonInfo> GetZoneInfo()
        {
            return ZoneButtonConfigurator.CheckCommandsSupport(viewModel.IsDaliBroadcastSupported ? ZoneType.All : ZoneType.Specific);
        }

        public void OnProductChanged()
        {
            bool isDaliBroadcastSupported = viewModel.IsDaliBroadcastSupported;
            Dictionary<int, ZoneButtonInfo> activeConfiguration = GetZoneInfo();
            // Slot order is fixed. The i-th configuration entry lands in the i-th holder, so the
            // configuration must hold no more than six entries.
            var activeHolders = new List<CommandButton> { CommandOne, CommandTwo, CommandThree, CommandFour, CommandFive, CommandSix };
            SupportedCommands = activeConfiguration;

            //Setup the active buttons for the values specified
            for (int i = 0; i < SupportedCommands.Count; i++)
            {
                CommandButton itemView = activeHolders[i];
                ZoneButtonInfo zoneButtonInfo = SupportedCommands.Values.ElementAt(i);
                itemView.SetBackgroundResource(zoneButtonInfo.SelectorResId);
                itemView.Text = zoneButtonInfo.Text;
                itemView.Visibility = ViewStates.Visible;
                // Dim commands go on touch so they can repeat while held; the rest use click.
                // Removing before adding stops handlers from piling up across repeated resumes, and
                // drops the other kind a slot held for an earlier product.
                if (zoneButtonInfo.Command == Product.Command.DimPlusAll
                    || zoneButtonInfo.Command == Product.Command.DimMinusAll
                    || zoneButtonInfo.Command == Product.Command.DimMinus
                    || zoneButtonInfo.Command == Product.Command.DimPlus)
                {
                    itemView.Click -= OnItemClick;
                    itemView.ButtonTouched -= OnDimPlusMinusTouched;
                    itemView.ButtonTouched += OnDimPlusMinusTouched;
                }
                else
                {
                    itemView.ButtonTouched -= OnDimPlusMinusTouched;
                    itemView.Click -= OnItemClick;
                    itemView.Click += OnItemClick;
                }

            }

            //hide the rest
            for (int i = SupportedCommands.Count; i < activeHolders.Count; i++)
            {
                activeHolders[i].Visibility = ViewStates.Invisible;
            }
            var connected = viewModel.IsConnected;
            CommandOne.Clickable = connected;
            CommandTwo.Clickable = connected;
            CommandThree.Clickable = connected;
            CommandFour.Clickable = connected;
            CommandFive.Clickable = connected;
            CommandSix.Clickable = connected;
            // The zone heading is shown only in single-zone mode.
            Heading.Visibility = isDaliBroadcastSupported ? ViewStates.Invisible : ViewStates.Visible;
        }
        /// <summary>
        /// Only blocks input. Texts, visibility and handlers stay as they are until the next
        /// OnProductChanged.
        /// </summary>
        public void OnGatewayDisconnected()
        {
            CommandOne.Clickable = false;
            CommandTwo.Clickable = false;
            CommandThree.Clickable = false;
            CommandFour.Clickable = false;
            CommandFive.Clickable = false;
            CommandSix.Clickable = false;
        }

        /// <summary>
        /// Stores the command and zone for the timer before the first immediate send, so the first
        /// tick repeats the same command.
        /// </summary>
        public async void StartSendingCommand(Product.Command cmd, int zone)
        {
            CommandToSend = cmd;
            ZoneToSend = zone;
            CommandTimer.Start();
            await viewModel.SendCommand(cmd, CancellationToken.None, zone);

        }

        public void StopSendingCommand()
        {
            CommandTimer.Stop();
        }

        /// <summary>
        /// Reads the fields that StartSendingCommand set, so it always repeats the most recently
        /// pressed command.
        /// </summary>
        async void SendCommandRepeatedlyAsync()
        {
            await viewModel.SendCommand(CommandToSend, CancellationToken.None, ZoneToSend);
        }

        /// <summary>
        /// Awaitable variant used by the click path. It resolves NoZone to 0 the same way the touch
        /// path does.
        /// </summary>
        public async Task SendCommand(Product.Command cmd)
        {
            var zone = (ZoneNumber == NoZone) ? 0 : ZoneNumber;
            await viewModel.SendCommand(cmd, CancellationToken.None, zone);
        }

        public void FinishView()
        {
        }

        /// <summary>
        /// Fragment.Activity is null while the fragment is not attached.
        /// </summary>
        public Android.Content.Context ViewContext => Activity;
    }
}

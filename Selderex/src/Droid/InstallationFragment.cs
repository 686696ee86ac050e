/*
 * Builds an installation screen with three mutually exclusive panels: a DALI command panel, a
 * not-supported notice, and a presets panel for other products. OnProductChanged chooses the panel
 * from the selected product type; it runs on every resume and whenever the page gains focus, so
 * the panel always matches the current product. The two multiline radio groups write the chosen
 * light and situation into the presets model, and Send becomes clickable only when that model
 * allows sending. Every button shares one click handler that dispatches on the view Id to open a
 * follow-up activity, send a command, or ask for factory reset confirmation.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using Talralor.UniversalRemoteControlLibrary.Product;
using Product = Talralor.UniversalRemoteControlLibrary.Product;

namespace Selderex.Droid
{
    public class InstallationFragment : BaseFragment
    {
        private LinearLayout NotDaliContainer;
        private CommandButton Send;
        private RadioGroupMultiline LuminaireRadioGroup;
        private RadioGroupMultiline SituationRadioGroup;
        private LinearLayout DaliContainer;
        private CommandButton FactoryReset;
        private CommandButton Stop;
        private CommandButton Start;
        private Button DaliBuildZones;
        private Button daliChangeZones;
        private Button daliStatus;
        private Button daliEnOcean;
        private TextView NotSupported;
        private TextView instructionText;
        /// <summary>
        /// Resolved once in the constructor, so this fragment keeps the same presets model for its
        /// lifetime and shares its selections with whatever else holds that instance.
        /// </summary>
        private readonly PresetsModel presetsModel;

        public InstallationFragment()
        {
            presetsModel = CommonServiceLocator.ServiceLocator.Current.GetInstance<PresetsModel>();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.InstallationFragment, container, false);
            InitializeViews(view);
            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
        }

        public override void OnPause()
        {
            base.OnPause();
        }

        public override void OnResume()
        {
            base.OnResume();
            // Re-evaluated on resume because the selected product or the connection state may have
            // changed while the fragment was paused.
            OnProductChanged();
        }

        public override void PageInFocus()
        {
            base.PageInFocus();
            // Pages can gain focus without a resume, so the panel is refreshed here as well.
            OnProductChanged();
        }

        public override void PageOutOfFocus()
        {
            base.PageOutOfFocus();
        }

        public Context ViewContext => Activity;

        /// <summary>
        /// Each step looks up views in the inflated layout and wires their handlers. These fields
        /// must be set before OnProductChanged runs, since it dereferences them without null
        /// checks.
        /// </summary>
        private void InitializeViews(View view)
        {
            InitializeNotDaliContainer(view);
            InitializeRadioButtons(view);
            InitializeDaliContainer(view);
        }

        private void InitializeNotDaliContainer(View view)
        {
            NotDaliContainer = view.FindViewById<LinearLayout>(Resource.Id.NotDaliLayout);

            view.FindViewById<TextView>(Resource.Id.LuminaireTitle).Text = Data.Localization.Current.EasySetupPageLamp;
            view.FindViewById<TextView>(Resource.Id.SituationTitle).Text = Data.Localization.Current.EasySetupPageSituation;

            Send = view.FindViewById<CommandButton>(Resource.Id.Send);
            Send.Text = Data.Localization.Current.Send;
            Send.Click += OnButtonClick;
        }

        private void InitializeRadioButtons(View view)
        {
            LuminaireRadioGroup = view.FindViewById<RadioGroupMultiline>(Resource.Id.LuminaireRadioGroup);
            SituationRadioGroup = view.FindViewById<RadioGroupMultiline>(Resource.Id.SituationRadioGroup);

            LuminaireRadioGroup.EntireGroupCheckedChange += OnLuminaireCheckedChange;
            SituationRadioGroup.EntireGroupCheckedChange += OnSituationCheckedChange;
        }

        private void InitializeDaliContainer(View view)
        {
            instructionText = view.FindViewById<TextView>(Resource.Id.InstallationInstruction);
            DaliContainer = view.FindViewById<LinearLayout>(Resource.Id.DaliLayout);
            NotSupported = view.FindViewById<TextView>(Resource.Id.NotSupported);

            DaliBuildZones = view.FindViewById<Button>(Resource.Id.DaliBuildZones);
            daliChangeZones = view.FindViewById<Button>(Resource.Id.DaliChangeZones);
            daliStatus = view.FindViewById<Button>(Resource.Id.DaliStatus);
            daliEnOcean = view.FindViewById<Button>(Resource.Id.LearningEnOcean);
            FactoryReset = view.FindViewById<CommandButton>(Resource.Id.FactoryReset);
            Stop = view.FindViewById<CommandButton>(Resource.Id.StopBurnIn);
            Start = view.FindViewById<CommandButton>(Resource.Id.StartBurnIn);

            DaliBuildZones.Text = Data.Localization.Current.InstallationBuildZones;
            daliChangeZones.Text = Data.Localization.Current.InstallationChangeZones;
            daliStatus.Text = Data.Localization.Current.InstallationCheckStatus;
            daliEnOcean.Text = Data.Localization.Current.InstallationLearningEnOcean;
            FactoryReset.Text = Data.Localization.Current.FactoryReset;
            Stop.Text = Data.Localization.Current.BurnInOff;
            Start.Text = Data.Localization.Current.BurnInOn;

            DaliBuildZones.Click += OnButtonClick;
            daliChangeZones.Click += OnButtonClick;
            daliStatus.Click += OnButtonClick;
            daliEnOcean.Click += OnButtonClick;
            FactoryReset.Click += OnButtonClick;
            Stop.Click += OnButtonClick;
            Start.Click += OnButtonClick;
        }

        private void AlterDaliViews()
        {
            // For the Duo type, the zone build and change buttons are Gone, so they take no space,
            // and the Duo instruction text is used below.
            bool isSde = ViewModel.SelectedProduct.Type == Product.ProductType.SG360PresenceMasterDuo24m;

            DaliBuildZones.Visibility = isSde ? ViewStates.Gone : ViewStates.Visible;
            daliChangeZones.Visibility = isSde ? ViewStates.Gone : ViewStates.Visible;

            // Unsupported commands are made Invisible rather than Gone, so the remaining buttons
            // keep their positions in the layout.
            FactoryReset.Visibility = ViewModel.IsCommandSupported(Product.Command.FactoryReset) ? ViewStates.Visible : ViewStates.Invisible;
            Stop.Visibility = ViewModel.IsCommandSupported(Product.Command.BurnInOff) ? ViewStates.Visible : ViewStates.Invisible;
            Start.Visibility = ViewModel.IsCommandSupported(Product.Command.BurnInOn) ? ViewStates.Visible : ViewStates.Invisible;

            // The command buttons stay visible while disconnected but do not react to taps until a
            // connection exists.
            FactoryReset.Clickable = ViewModel.IsConnected;
            Stop.Clickable = ViewModel.IsConnected;
            Start.Clickable = ViewModel.IsConnected;

            instructionText.Text = ViewModel.SelectedProduct.Type == Product.ProductType.SG360PresenceMasterDuo24m
                ? Data.Localization.Current.InstallationInstructionDuo
                : Data.Localization.Current.InstallationInstruction;

            // The EnOcean learning entry is shown only for the Comfort 24m DALI master; every
            // other DALI type keeps its slot empty.
            daliEnOcean.Visibility = ViewModel.SelectedProduct.Type == Product.ProductType.SG360PresenceDALIMasterComfort24m ? ViewStates.Visible : ViewStates.Invisible;
        }

        private void AlterNotDaliViews()
        {
            // Each time this panel is chosen, the selections are wiped and Send is blocked until
            // both radio groups have a new choice that SendAllowed accepts.
            Send.Clickable = false;
            ResetRadioGroups();
        }

        private void ShowFactoryResetDialog()
        {
            // Factory reset is never sent straight from the button; it is sent only after
            // confirmation through FactoryResetPositiveButtonClick.
            AlertDialog alert = new AlertDialog.Builder(Activity)
            .SetTitle(Data.Localization.Current.FactoryReset)
            .SetMessage(Data.Localization.Current.FactoryResetAreYouSure)
            .SetPositiveButton(Data.Localization.Current.Ok, FactoryResetPositiveButtonClick)
            // use Android's default string to localize the button:
            .SetNegativeButton(Android.Resource.String.Cancel, (s, e) => (s as AlertDialog)?.Dismiss())
            .Create();
            alert.Show();
        }

        /// <summary>
        /// ClearCheck on each multiline group unchecks and disables all of its lines and remembers
        /// which line was checked. The model selections are then nulled so that the view and the
        /// model agree.
        /// </summary>
        private void ResetRadioGroups()
        {
            LuminaireRadioGroup.ClearCheck();
            SituationRadioGroup.ClearCheck();

            presetsModel.SelectedLight = null;
            presetsModel.SelectedSituation = null;
        }

        /// <summary>
        /// One handler serves the Send, DALI and burn-in buttons by switching on the sender's Id.
        /// An Id with no matching case does nothing. The Send and burn-in cases await the network
        /// call before the handler ends.
        /// </summary>
        private async void OnButtonClick(object sender, EventArgs args)
        {
            switch (((View)sender).Id)
            {
                case Resource.Id.Send:
                    await presetsModel.SendPresets();
                    break;
                case Resource.Id.DaliBuildZones:
                    FlowManager.OpenBuildChangeZonesActivity(Activity, isBuildZones: true);
                    break;
                case Resource.Id.DaliChangeZones:
                    FlowManager.OpenBuildChangeZonesActivity(Activity, isBuildZones: false);
                    break;
                case Resource.Id.DaliStatus:
                    FlowManager.OpenStatusActivity(Activity);
                    break;
                case Resource.Id.LearningEnOcean:
                    FlowManager.OpenLearningEnOceanActivity(Activity);
                    break;
                case Resource.Id.FactoryReset:
                    ShowFactoryResetDialog();
                    break;
                case Resource.Id.StopBurnIn:
                    await ViewModel.SendCommand(Product.Command.BurnInOff);
                    break;
                case Resource.Id.StartBurnIn:
                    await ViewModel.SendCommand(Product.Command.BurnInOn);
                    break;
            }
        }

        /// <summary>
        /// Runs with the button that became checked. If its Id matches no case, the previous
        /// situation is kept, but Send's state is still recomputed.
        /// </summary>
        private void OnSituationCheckedChange(object sender)
        {
            switch (((View)sender).Id)
            {
                case Resource.Id.SituationRadioButtonOutdoor:
                    presetsModel.SelectedSituation = Presets.Situation.Outdoor;
                    break;
                case Resource.Id.SituationRadioButtonGarage:
                    presetsModel.SelectedSituation = Presets.Situation.Garage;
                    break;
                case Resource.Id.SituationRadioButtonStaircase:
                    presetsModel.SelectedSituation = Presets.Situation.Staircase;
                    break;
                case Resource.Id.SituationRadioButtonOffice:
                    presetsModel.SelectedSituation = Presets.Situation.Office;
                    break;
            }

            Send.Clickable = presetsModel.SendAllowed();
        }

        /// <summary>
        /// Same pattern as the situation handler. For example, checking the Led button stores
        /// Light.Led, and Send turns clickable only if SendAllowed also accepts the current
        /// situation.
        /// </summary>
        private void OnLuminaireCheckedChange(object sender)
        {
            switch (((View)sender).Id)
            {
                case Resource.Id.LuminaireRadioButtonFluorescent:
                    presetsModel.SelectedLight = Presets.Light.Fluorescent;
                    break;
                case Resource.Id.LuminaireRadioButtonBulb:
                    presetsModel.SelectedLight = Presets.Light.Bulb;
                    break;
                case Resource.Id.LuminairRadioButtonLed:
                    presetsModel.SelectedLight = Presets.Light.Led;
                    break;
                case Resource.Id.LuminaireRadioButtonMotion:
                    presetsModel.SelectedLight = Presets.Light.Impulse;
                    break;
            }

            Send.Clickable = presetsModel.SendAllowed();
        }

        /// <summary>
        /// The dialog is dismissed only after the reset command has finished, so it stays on screen
        /// while the command is in flight.
        /// </summary>
        private async void FactoryResetPositiveButtonClick(object s, EventArgs e)
        {
            await ViewModel.SendCommand(Product.Command.FactoryReset);
            (s as AlertDialog)?.Dismiss();
        }

        public void OnProductChanged()
        {
            // All three panels are hidden first, so exactly one is made visible by the branches
            // below.
            DaliContainer.Visibility = ViewStates.Gone;
            NotSupported.Visibility = ViewStates.Gone;
            NotDaliContainer.Visibility = ViewStates.Gone;

            Product.ProductType type = ViewModel.SelectedProduct.Type;
            // For example, a DALIMasterBasic12m product lands in the DALI branch, a Wind product
            // gets the notice, and any other type falls through to the presets panel.
            bool isDali = type == Product.ProductType.SG360PresenceMasterDuo24m || type == Product.ProductType.SG360PresenceDALIMasterComfort24m || type == Product.ProductType.SG360PresenceDALIMasterBasic12m;
            bool isNotSupported = type == Product.ProductType.Laso || type == Product.ProductType.Wind;

            if (isDali)
            {
                DaliContainer.Visibility = ViewStates.Visible;
                AlterDaliViews();
                return;
            }

            if (isNotSupported)
            {
                // Inside this branch isNotSupported is always true, so the notice is always shown
                // with the installation warning text.
                NotSupported.Visibility = isNotSupported ? ViewStates.Visible : ViewStates.Gone;
                NotSupported.Text = isNotSupported
                    ? Data.Localization.Current.InstallationScreenEmptyWarn
                    : Data.Localization.Current.PresetsScreenEmptyWarn;
                return;
            }

            NotDaliContainer.Visibility = ViewStates.Visible;
            AlterNotDaliViews();
        }

        /// <summary>
        /// Only the command-sending buttons are disabled; the DALI navigation buttons keep their
        /// click handlers and stay usable.
        /// </summary>
        public void OnGatewayDisconnected()
        {
            Send.Clickable = false;
            FactoryReset.Clickable = false;
            Start.Clickable = false;
            Stop.Clickable = false;
        }

        public void FinishView()
        {
        }
    }
}

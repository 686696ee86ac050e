/*
 * Shows a dialog of four scene slots, each with a store button and a recall area whose layout and
 * label are both clickable. Every click goes through one handler, which maps the view id to a
 * 0-based slot and awaits a store or recall command sent through the view model. The dialog then
 * closes. It also closes when asked to finish or when the gateway disconnects.
 */
namespace Selderex.Droid
{
    using Android.OS;
    using Android.Views;
    using Android.Widget;

    using Talralor.UniversalRemoteControlLibrary.Product;
    using Selderex.Data;

    using System.Threading;
    using System.Threading.Tasks;

    public class ScenesDialogFragment : BaseDialogFragment, IScenesView
    {
        /// <summary>
        /// Equals the class name, "ScenesDialogFragment".
        /// </summary>
        public static readonly string FragmentTag = typeof(ScenesDialogFragment).Name;

        /// <summary>
        /// Store and recall commands for the four scenes are consecutive: slot n (0 to 3) sends
        /// SaveScene1+n to store and RecallScene1+n to recall, e.g. slot 2 sends SaveScene3 or
        /// RecallScene3.
        /// </summary>
        private const int StoreSceneCommand = (int)Command.SaveScene1;
        private const int RecallSceneCommand = (int)Command.RecallScene1;

        protected override string Label => Localization.Current.ScenesPopupTitle;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // With attachToRoot false, the inflated layout root is returned and the fragment hosts
            // it. Click handlers are wired before the view is returned.
            var view = inflater.Inflate(Resource.Layout.ScenesModal, container, false);
            this.InitializeViews(view);
            return view;
        }

        private void InitializeViews(View view)
        {
            // For recall, both the surrounding layout and the label inside it get the same
            // handler, so a tap on either recalls the scene.
            view.FindViewById(Resource.Id.scene1RecallLayout).Click += this.OnButtonClick;
            view.FindViewById(Resource.Id.scene2RecallLayout).Click += this.OnButtonClick;
            view.FindViewById(Resource.Id.scene3RecallLayout).Click += this.OnButtonClick;
            view.FindViewById(Resource.Id.scene4RecallLayout).Click += this.OnButtonClick;

            var storeScene1Button = view.FindViewById<Button>(Resource.Id.scene1Store);
            var storeScene2Button = view.FindViewById<Button>(Resource.Id.scene2Store);
            var storeScene3Button = view.FindViewById<Button>(Resource.Id.scene3Store);
            var storeScene4Button = view.FindViewById<Button>(Resource.Id.scene4Store);

            storeScene1Button.Click += this.OnButtonClick;
            storeScene2Button.Click += this.OnButtonClick;
            storeScene3Button.Click += this.OnButtonClick;
            storeScene4Button.Click += this.OnButtonClick;

            var scene1Label = view.FindViewById<TextView>(Resource.Id.scene1RecallLabel);
            var scene2Label = view.FindViewById<TextView>(Resource.Id.scene2RecallLabel);
            var scene3Label = view.FindViewById<TextView>(Resource.Id.scene3RecallLabel);
            var scene4Label = view.FindViewById<TextView>(Resource.Id.scene4RecallLabel);

            // Labels are numbered 1 to 4 for display, while the slots passed to the commands run
            // from 0 to 3.
            scene1Label.Text = $"{Localization.Current.RecallScene} 1";
            scene2Label.Text = $"{Localization.Current.RecallScene} 2";
            scene3Label.Text = $"{Localization.Current.RecallScene} 3";
            scene4Label.Text = $"{Localization.Current.RecallScene} 4";

            scene1Label.Click += this.OnButtonClick;
            scene2Label.Click += this.OnButtonClick;
            scene3Label.Click += this.OnButtonClick;
            scene4Label.Click += this.OnButtonClick;
        }

        private async void OnButtonClick(object sender, System.EventArgs args)
        {
            // Cast to View rather than Button, because layouts and labels raise Click as well as
            // the store buttons.
            var button = sender as View;
            // E.g. the scene3Store id calls SaveScene(2), which sends SaveScene1 + 2, that is
            // SaveScene3.
            switch (button.Id)
            {
                case Resource.Id.scene1Store:
                    await this.SaveScene(0);
                    break;
                case Resource.Id.scene2Store:
                    await this.SaveScene(1);
                    break;
                case Resource.Id.scene3Store:
                    await this.SaveScene(2);
                    break;
                case Resource.Id.scene4Store:
                    await this.SaveScene(3);
                    break;
                case Resource.Id.scene1RecallLayout:
                case Resource.Id.scene1RecallLabel:
                    await this.RecallScene(0);
                    break;
                case Resource.Id.scene2RecallLayout:
                case Resource.Id.scene2RecallLabel:
                    await this.RecallScene(1);
                    break;
                case Resource.Id.scene3RecallLayout:
                case Resource.Id.scene3RecallLabel:
                    await this.RecallScene(2);
                    break;
                case Resource.Id.scene4RecallLayout:
                case Resource.Id.scene4RecallLabel:
                    await this.RecallScene(3);
                    break;
            }

            // Dismissed after the command finishes, including for unknown view ids that send
            // nothing.
            this.Dismiss();
        }

        /// <summary>
        /// Fragment.Activity, which is null while the fragment is not attached.
        /// </summary>
        public Android.Content.Context ViewContext => base.Activity;

        public void FinishView()
        {
            this.Dismiss();
        }

        /// <summary>
        /// A lost gateway connection closes the dialog without sending anything.
        /// </summary>
        public void OnGatewayDisconnected()
        {
            this.Dismiss();
        }

        /// <summary>
        /// Takes the 0-based slot. The handler in this class passes only 0 to 3, which keeps the
        /// sum inside the four consecutive commands.
        /// </summary>
        public async Task SaveScene(int commandOrdinal)
        {
            // CancellationToken.None means nothing here can cancel the send once it starts, and
            // the returned task completes only when SendCommand does.
            await this.ViewModel.SendCommand((Command)(StoreSceneCommand + commandOrdinal), CancellationToken.None, 0);
        }

        public async Task RecallScene(int commandOrdinal)
        {
            await this.ViewModel.SendCommand((Command)(RecallSceneCommand + commandOrdinal), CancellationToken.None, 0);
        }
    }
}

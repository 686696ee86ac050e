/*
 * Dialog that lets the user rename the gateway. The text field is filled from
 * MainViewModel.GatewayName. While the user types, the text is kept within 16 UTF-8 bytes. OK
 * awaits MainViewModel.SetGatewayName with the text before the dialog closes, and Cancel just
 * dismisses it.
 */
namespace Selderex.Droid
{
    using System;
    using System.Text;

    using Android.App;
    using Android.Content;
    using Android.OS;
    using Android.Text;
    using Android.Views;
    using Android.Widget;
    using Selderex.Data;

    using CommonServiceLocator;
    using Fragment = Android.Support.V4.App.Fragment;
    using DialogFragment = Android.Support.V4.App.DialogFragment;
    using Dialog = Android.Support.V4.App.DialogFragment;

    public class PersonalizeDialogFragment : DialogFragment, IPersonalizeView
    {
        public static readonly string FragmentTag = typeof(PersonalizeDialogFragment).Name;
        /// <summary>
        /// The limit counts UTF-8 bytes, not characters, so multi-byte letters leave room for fewer
        /// than 16.
        /// </summary>
        private const int NameLengthLimit = 16;
        private EditText GatewayName;

        public static PersonalizeDialogFragment NewInstance()
        {
            return new PersonalizeDialogFragment();
        }

        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var dialog = base.OnCreateDialog(savedInstanceState);
            dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            return dialog;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.EnterNameModal, container, false);
            this.InitializeViews(view);
            return view;
        }

        private void InitializeViews(View view)
        {
            var viewModel = ServiceLocator.Current.GetInstance<MainViewModel>();
            var title = view.FindViewById<TextView>(Resource.Id.title);
            title.Text = Localization.Current.EnterName;

            GatewayName = view.FindViewById<EditText>(Resource.Id.gatewayName);
            GatewayName.Text = viewModel.GatewayName;
            GatewayName.TextChanged += OnTextChanged;
            AndroidExtensions.ShowKeyboard(GatewayName);

            var okButton = view.FindViewById<Button>(Resource.Id.buttonOk);
            var cancelButton = view.FindViewById<Button>(Resource.Id.buttonCancel);

            okButton.Text = Localization.Current.Ok;
            cancelButton.Text = Localization.Current.Cancel;

            okButton.Click += this.OnButtonClick;
            cancelButton.Click += this.OnButtonClick;
        }

        private void OnTextChanged(object sender, TextChangedEventArgs args)
        {
            // Returns at once while the text fits in the limit.
            if (!(sender is EditText textField)) return;
            var text = textField.Text;
            var bytes = Encoding.UTF8.GetBytes(text);
            if (bytes.Length <= PersonalizeDialogFragment.NameLengthLimit) return;
            var resultName = Encoding.UTF8.GetString(bytes);
            // Whole text elements are dropped from the end, so a surrogate pair or a base letter
            // with its combining mark is never cut in half. Example: 15 ASCII letters plus "é"
            // make 17 bytes, and removing the last element leaves 15 bytes.
            while (Encoding.UTF8.GetBytes(resultName).Length > PersonalizeDialogFragment.NameLengthLimit)
            {
                var textElements = new System.Globalization.StringInfo(resultName);
                resultName = textElements.SubstringByTextElements(0, textElements.LengthInTextElements - 1);
            }
            // Assigning Text raises TextChanged again, and that call returns early because the
            // text now fits.
            textField.Text = resultName;
        }

        private async void OnButtonClick(object sender, EventArgs args)
        {
            var button = sender as Button;
            if (button.Id == Resource.Id.buttonOk)
            {
                // Awaited first, so the dialog is dismissed only after the name has been set.
                await ServiceLocator.Current.GetInstance<MainViewModel>().SetGatewayName(GatewayName.Text);
            }
            this.Dismiss();
        }

        public void FinishView()
        {
            this.Dismiss();
        }

        /// <summary>
        /// Returns null while the fragment is not attached to an activity.
        /// </summary>
        public Android.Content.Context ViewContext => base.Activity;
    }
}

/*
 * Shows a modal loading dialog with no title, built from the LoadingDialog layout, which the user
 * cannot dismiss.
 */
namespace Selderex.Droid
{
    using Android.OS;
    using Android.Text;
    using Android.Views;
    using DialogFragment = Android.Support.V4.App.DialogFragment;

    public class LoadingDialogFragment : DialogFragment
    {
        public static readonly string FragmentTag = typeof(PersonalizeDialogFragment).Name;

        public static LoadingDialogFragment NewInstance()
        {
            return new LoadingDialogFragment();
        }

        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var dialog = base.OnCreateDialog(savedInstanceState);
            dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            // With Cancelable false, the back key and touches outside do not close it, so the code
            // that shows it must dismiss it.
            this.Cancelable = false;

            return dialog;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.LoadingDialog, container, false);
            return view;
        }
    }
}

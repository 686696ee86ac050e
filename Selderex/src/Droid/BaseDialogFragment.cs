/*
 * Base for the app's dialogs: it takes the shared MainViewModel from the service locator on
 * construction and drops the dialog title bar. It fills the layout's title from Label, wires the
 * close button to Dismiss, and stretches the dialog to full width on resume. Subclass layouts must
 * contain the tb_title and imageButton_close views.
 */
using Android.Support.V4.App;
using CommonServiceLocator;

namespace Selderex.Droid
{
	public abstract class BaseDialogFragment : DialogFragment
	{
		protected MainViewModel ViewModel { get; private set; }

		protected BaseDialogFragment()
		{
			ViewModel = ServiceLocator.Current.GetInstance<MainViewModel>();
		}

		public override Android.App.Dialog OnCreateDialog(Android.OS.Bundle savedInstanceState)
		{
			var dialog = base.OnCreateDialog(savedInstanceState);
			dialog.Window.RequestFeature(Android.Views.WindowFeatures.NoTitle);
			return dialog;
		}

		public override void OnViewCreated(Android.Views.View view, Android.OS.Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);
			view.FindViewById<Android.Widget.TextView>(Resource.Id.tb_title).Text = Label;
			view.FindViewById<Android.Widget.ImageButton>(Resource.Id.imageButton_close).Click += (s, e) => Dismiss();
		}

		public override void OnResume()
		{
			base.OnResume();
			// -1 and -2 are MATCH_PARENT width and WRAP_CONTENT height; Dialog is null when the
			// fragment is not shown as a dialog.
			Dialog?.Window.SetLayout(-1, -2);
		}
		protected abstract string Label { get; }
	}
}

/*
 * Base activity that takes the shared MainViewModel from the service locator and keeps a loading
 * dialog fragment in step with the view model's IsBusy flag while the activity is resumed.
 * OnResume subscribes to PropertyChanged. OnPause unsubscribes, clears IsBusy and removes the
 * dialog, so subclasses that override these must call the base versions. A second, non-cancelable
 * spinner dialog is shown and hidden on demand through AlterUpdatingDialogState.
 */
using System.ComponentModel;
using Android.App;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Views;
using CommonServiceLocator;

namespace Selderex.Droid
{
    public abstract class BaseActivity : AppCompatActivity
    {
        protected MainViewModel ViewModel { get; private set; }
        protected ProgressDialog UpdatingDialog;
        /// <summary>
        /// True only between OnResume and OnPause or OnSaveInstanceState. It gates showing the
        /// loading dialog so that no fragment transaction is started after state has been saved.
        /// </summary>
        protected bool isResumed;

        private const string KeyScreenLockEnabled = nameof(KeyScreenLockEnabled);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            ViewModel = ServiceLocator.Current.GetInstance<MainViewModel>();

            // When the setting is true the keep-screen-on flag is cleared; otherwise the window
            // stays awake while it is shown.
            if (ServiceLocator.Current.GetInstance<AppSettingsService>().IsIdleTimerDisabled)
            {
                Window.ClearFlags(WindowManagerFlags.KeepScreenOn);
            }
            else
            {
                Window.AddFlags(WindowManagerFlags.KeepScreenOn);
            }
        }

        protected virtual void InitializeViews()
        {
        }

        protected virtual void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(MainViewModel.IsBusy)))
            {
                AlterBusyDialogState();
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            isResumed = true;
            ViewModel.PropertyChanged += OnPropertyChanged;
        }

        protected override void OnPause()
        {
            // The handler is detached first, so the forced IsBusy change below is not observed
            // here and the dialog is updated by the direct call instead.
            ViewModel.PropertyChanged -= OnPropertyChanged;
            ViewModel.IsBusy = false; // in case dialog active
            AlterBusyDialogState();

            isResumed = false;
            base.OnPause();
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            isResumed = false;
        }

        private void AlterBusyDialogState()
        {
            // When isResumed is false only the removal branch can run. The tag lookup stops a
            // repeated IsBusy notification from stacking a second dialog.
            if (ViewModel.IsBusy && isResumed)
            {
                if (SupportFragmentManager.FindFragmentByTag(LoadingDialogFragment.FragmentTag) == null)
                {
                    LoadingDialogFragment.NewInstance().Show(SupportFragmentManager, LoadingDialogFragment.FragmentTag);
                    // Runs the show transaction at once so the next FindFragmentByTag finds the
                    // fragment.
                    SupportFragmentManager.ExecutePendingTransactions();
                }
            }
            else
            {
                Android.Support.V4.App.Fragment fragment = SupportFragmentManager.FindFragmentByTag(LoadingDialogFragment.FragmentTag);
                if (fragment != null)
                {
                    SupportFragmentManager.BeginTransaction()
                    .Remove(fragment)
                    .Commit();
                }
            }
        }

        public void AlterUpdatingDialogState(bool isUpdating)
        {
            if (isUpdating)
            {
                // The dialog is built once and reused on later calls; on false, Dismiss is skipped
                // if it was never built.
                if (UpdatingDialog == null)
                {
                    UpdatingDialog = new ProgressDialog(this);
                    UpdatingDialog.SetProgressStyle(ProgressDialogStyle.Spinner);
                    UpdatingDialog.SetMessage(Data.Localization.Current.UpdatingRC);
                    UpdatingDialog.SetCancelable(false);
                }

                UpdatingDialog.Show();
            }
            else
            {
                UpdatingDialog?.Dismiss();
            }
        }

        public override void Finish()
        {
            base.Finish();
            // Set after the base Finish call, every time any subclass finishes.
            GatewayLifecycle.NewActivityWillBeClosed = true;
        }
    }
}

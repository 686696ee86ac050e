/*
 * Sets up the app process and suspends or resumes the gateway center manager as the app leaves or
 * returns to the foreground. OnCreate fills a Unity container through the platform bootstrap and
 * then the shared one, initializes image loading, localization and temporary files, and stores the
 * application context. It then registers itself for activity lifecycle callbacks and resolves the
 * manager those callbacks use. Moves between the app's own activities are told apart from real
 * backgrounding through the GatewayLifecycle flags, which other code sets before opening or
 * closing an activity.
 */
namespace Selderex.Droid
{
    using System;
    using Android.App;
    using Android.OS;
    using CommonServiceLocator;
    using Unity;
    using Selderex.Models.Gateways;
    using Talralor.UniversalRemoteControlLibrary.Ble;

    [Application]
    public class App : Application, Application.IActivityLifecycleCallbacks
    {
        /// <summary>
        /// Assigned at the end of OnCreate; Android runs Application.OnCreate before it creates any
        /// activity, so the lifecycle callbacks can use it.
        /// </summary>
        private IGatewayCenterManager manager;

        public static Activity UiDispatcher
        {
            get;
            set;
        }

        public static Android.Content.Context AppContext { get; private set; }

        protected App(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public override void OnCreate()
        {
            var unityContainer = new UnityContainer();
            Bootstrap_Android.Init(unityContainer);
            Bootstrap.Init(unityContainer);

            this.InitializeImageLoader();
            Utils.InitializeLocalization();

            TempFileManager.Init(this.ApplicationContext);
            // Temporary files left by an earlier run of the process are removed at every start.
            TempFileManager.Instance.DeletePreviousFiles();

            App.AppContext = this.ApplicationContext;

            this.RegisterActivityLifecycleCallbacks(this);

            this.manager = ServiceLocator.Current.GetInstance<IGatewayCenterManager>();
        }

        private void InitializeImageLoader()
        {
            var imageLoaderConfig = Com.Nostra13.Universalimageloader.Core.ImageLoaderConfiguration.CreateDefault(this.ApplicationContext);
            Com.Nostra13.Universalimageloader.Core.ImageLoader.Instance.Init(imageLoaderConfig);
        }

        public void OnActivityCreated(Activity activity, Bundle savedInstanceState)
        {
            // MainActivity being created, including when it is recreated, resumes the manager even
            // though no pause came first.
            if (activity.GetType() == typeof(MainActivity))
            {
                this.manager.Resume();
            }
        }

        public void OnActivityDestroyed(Activity activity) { }

        public void OnActivityPaused(Activity activity)
        {
            // A pause caused by navigating inside the app only clears the flags and leaves the
            // manager running, so each flag covers a single pause.
            if (GatewayLifecycle.NewActivityWillBeOpened || GatewayLifecycle.NewActivityWillBeClosed)
            {
                GatewayLifecycle.NewActivityWillBeOpened = false;
                GatewayLifecycle.NewActivityWillBeClosed = false;
                return;
            }

            // Example: the user presses Home with both flags false, so the manager is suspended
            // and IsApplicationInBackground becomes true. The next OnActivityResumed then resumes
            // it.
            this.manager.Suspend();
            GatewayLifecycle.IsApplicationInBackground = true;
            GatewayLifecycle.NewActivityWillBeOpened = false;
        }

        public void OnActivityResumed(Activity activity)
        {
            // Resumes only after a real backgrounding, so a resume after in-app navigation does
            // not call Resume a second time.
            if (GatewayLifecycle.IsApplicationInBackground)
            {
                GatewayLifecycle.IsApplicationInBackground = false;
                this.manager.Resume();
            }
        }
        public void OnActivitySaveInstanceState(Activity activity, Bundle outState) { }
        public void OnActivityStarted(Activity activity) { }
        public void OnActivityStopped(Activity activity) { }
    }
}

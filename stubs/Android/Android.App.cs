// Plain stand-in of the Android host: Android.App, Android.Content, Android.OS, Android.Net, Android.Provider (only what the app calls).
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android
{
    public sealed class Resource
    {
        public sealed class Attribute { public const int Background = 0x010100d4; }
        public sealed class Color { public const int White = 0x0106000b; public const int Black = 0x0106000c; }
        public sealed class Id { public const int Background = 0x01020000; }
        public sealed class String { public const int Cancel = 0x01040000; }
        public sealed class Style { public const int ThemeDeviceDefaultLightDialog = 0x01030132; }
    }
}

namespace Android.Content
{
    public enum ActivityFlags { ClearTask = 0x8000, NewTask = 0x10000000, NoHistory = 0x40000000 }
    public enum FileCreationMode { WorldReadable = 1 }

    public abstract class Context : Java.Lang.Object
    {
        public const string InputMethodService = "input_method";
        public const string LayoutInflaterService = "layout_inflater";
        protected Context() { }
        protected Context(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        /// <summary>
        /// Returns this object, while Android hands back the single application context, which for
        /// an activity is a different object.
        /// </summary>
        public Context ApplicationContext => this;
        public AssetManager Assets => null;
        public virtual ContentResolver ContentResolver => null;
        public PackageManager PackageManager => null;
        public string PackageName => null;
        public Resources Resources => new Resources();
        public Resources.Theme Theme => null;
        /// <summary>
        /// Points to a folder made under the machine's temp path, where Android gives the app's own
        /// private files directory.
        /// </summary>
        public Java.IO.File FilesDir => Folder("files");
        public Java.IO.File ExternalCacheDir => Folder("external-cache");
        /// <summary>
        /// Gives null for every name, including the two service names above; Android returns the
        /// matching system service.
        /// </summary>
        public Java.Lang.Object GetSystemService(string name) => null;
        public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs) => null;
        public Stream OpenFileOutput(string name, FileCreationMode mode) => null;
        public void StartActivity(Intent intent) { }
        public void StartActivity(Type type) { }

        static Java.IO.File Folder(string name)
        {
            var path = Path.Combine(Path.GetTempPath(), "android-host", name);
            Directory.CreateDirectory(path);
            return new Java.IO.File(path);
        }
    }

    public abstract class ContentResolver : Java.Lang.Object
    {
        public virtual Stream OpenInputStream(Android.Net.Uri uri) => null;
        public AssetFileDescriptor OpenAssetFileDescriptor(Android.Net.Uri uri, string mode) => new AssetFileDescriptor();
    }

    public sealed class ComponentName : Java.Lang.Object { }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSendMultiple = "android.intent.action.SEND_MULTIPLE";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string ExtraStream = "android.intent.extra.STREAM";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";
        public Intent(string action) { }
        public Intent(string action, Android.Net.Uri uri) { }
        public Intent(Context packageContext, Type type) { }
        public virtual Android.Net.Uri Data => null;
        public Bundle Extras => null;
        public static Intent CreateChooser(Intent target, string title) => null;
        public Intent AddFlags(ActivityFlags flags) => this;
        public Intent SetFlags(ActivityFlags flags) => this;
        public Intent SetType(string type) => this;
        public Intent SetDataAndType(Android.Net.Uri data, string type) => this;
        public Intent PutExtra(string name, bool value) => this;
        public Intent PutExtra(string name, string value) => this;
        public Intent PutParcelableArrayListExtra(string name, IList<IParcelable> value) => this;
        public ComponentName ResolveActivity(PackageManager pm) => null;
    }

    public interface IDialogInterface { }
    public interface IDialogInterfaceOnDismissListener { void OnDismiss(IDialogInterface dialog); }
    public class DialogClickEventArgs : EventArgs { }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation { Portrait = 1 }
    public enum LaunchMode { SingleTask = 2 }
    public abstract class PackageManager : Java.Lang.Object { public PackageInfo GetPackageInfo(string packageName, int flags) => null; }
    public class PackageInfo : Java.Lang.Object { public string VersionName => null; public int VersionCode => 0; }
}

namespace Android.Content.Res
{
    public sealed class AssetManager : Java.Lang.Object { public Stream Open(string fileName) => null; }
    public class AssetFileDescriptor : Java.Lang.Object { public void Close() { } }
    public sealed class Configuration : Java.Lang.Object { public Java.Util.Locale Locale => Java.Util.Locale.Default; }

    public class Resources : Java.Lang.Object
    {
        public static Resources System => null;
        public DisplayMetrics DisplayMetrics => null;
        public Configuration Configuration => new Configuration();
        public Android.Graphics.Color GetColor(int id) => default;
        public int GetDimensionPixelSize(int id) => 0;
        public sealed class Theme : Java.Lang.Object { public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes) => null; }
    }

    public class ColorStateList : Java.Lang.Object { public static ColorStateList ValueOf(Android.Graphics.Color color) => null; }

    public sealed class TypedArray : Java.Lang.Object
    {
        /// <summary>
        /// Every getter returns its default or null, so attributes set in a layout are never read;
        /// Android returns the value set in XML.
        /// </summary>
        public bool GetBoolean(int index, bool defValue) => defValue;
        public Android.Graphics.Color GetColor(int index, int defValue) => default;
        public float GetDimension(int index, float defValue) => defValue;
        public int GetResourceId(int index, int defValue) => defValue;
        public string GetString(int index) => null;
        public void Recycle() { }
    }
}

namespace Android.App
{
    public class Application : Context
    {
        protected Application(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
        public virtual void OnCreate() { }
        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) { }

        public interface IActivityLifecycleCallbacks
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);
            void OnActivityDestroyed(Activity activity);
            void OnActivityPaused(Activity activity);
            void OnActivityResumed(Activity activity);
            void OnActivitySaveInstanceState(Activity activity, Bundle outState);
            void OnActivityStarted(Activity activity);
            void OnActivityStopped(Activity activity);
        }
    }

    public class Activity : Context
    {
        public Intent Intent => null;
        public Window Window => null;
        public LayoutInflater LayoutInflater => null;
        public void SetContentView(int layoutResID) { }
        public View FindViewById(int id) => null;
        public T FindViewById<T>(int id) where T : View => null;
        public void RequestPermissions(string[] permissions, int requestCode) { }
        /// <summary>
        /// Runs the action at once on the calling thread; Android does so only on the UI thread and
        /// otherwise queues it there.
        /// </summary>
        public void RunOnUiThread(Action action) => action();
        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnSaveInstanceState(Bundle outState) { }
        protected virtual void OnNewIntent(Intent intent) { }
        public virtual void Finish() { }
    }

    [AttributeUsage(AttributeTargets.Class)] public sealed class ApplicationAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public LaunchMode LaunchMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { }
        public string[] Categories { get; set; }
        public string DataHost { get; set; }
        public string DataPathPattern { get; set; }
        public string DataMimeType { get; set; }
    }

    public enum ProgressDialogStyle { Spinner = 0 }

    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        public Window Window => null;
        public void SetCancelable(bool flag) { }
        public void Show() { }
        public void Dismiss() { }
    }

    public class AlertDialog : Dialog
    {
        public void SetMessage(string message) { }

        public class Builder : Java.Lang.Object
        {
            public Builder(Context context) { }
            public Builder(Context context, int themeResId) { }
            public Builder SetTitle(string title) => this;
            public Builder SetMessage(string message) => this;
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => this;
            public Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) => this;
            public Builder SetOnDismissListener(IDialogInterfaceOnDismissListener onDismissListener) => this;
            /// <summary>
            /// Create and Show give null, where Android returns the built dialog, so any call on
            /// the result throws here.
            /// </summary>
            public AlertDialog Create() => null;
            public AlertDialog Show() => null;
        }
    }

    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) { }
        public void SetProgressStyle(ProgressDialogStyle style) { }
    }

    public class TimePickerDialog : AlertDialog { }
}

namespace Android.App.Usage { public sealed class UsageStatsManager : Java.Lang.Object { } }

namespace Android.OS
{
    public enum BuildVersionCodes { Lollipop = 21 }

    public sealed class Bundle : Java.Lang.Object
    {
        public bool GetBoolean(string key) => false;
        public int GetInt(string key) => 0;
        public string GetString(string key) => null;
        public void PutInt(string key, int value) { }
    }

    public class Handler : Java.Lang.Object
    {
        /// <summary>
        /// Never runs the action and reports false; Android queues it to run after the delay and
        /// returns true once queued.
        /// </summary>
        public bool PostDelayed(Action action, long delayMillis) => false;
        public void RemoveCallbacksAndMessages(Java.Lang.Object token) { }
    }

    public static class Build
    {
        public static string Manufacturer => "unknown";
        /// <summary>
        /// SdkInt is always 0 here, below Lollipop, whereas Android reports the device's API level.
        /// </summary>
        public static class VERSION { public static BuildVersionCodes SdkInt => default; }
    }

    public static class Environment
    {
        public const string MediaMounted = "mounted";
        public static string ExternalStorageState => null;
    }

    public interface IParcelable { }
}

namespace Android.Net
{
    public abstract class Uri : Java.Lang.Object, IParcelable
    {
        public virtual string Scheme => null;
        public static Uri Parse(string uriString) => null;
        public static Uri FromFile(Java.IO.File file) => null;
    }
}

namespace Android.Provider
{
    /// <summary>
    /// Returns 0 for any name; Android reads the stored setting and throws when the name has none.
    /// </summary>
    public static class Settings { public static class Secure { public static int GetInt(ContentResolver cr, string name) => 0; } }
}

namespace Android.Telephony { public class TelephonyManager : Java.Lang.Object { } }

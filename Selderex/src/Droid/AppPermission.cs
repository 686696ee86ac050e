/*
 * On Android 6.0 (API 23) and later, asks the user to switch on location, one step per call: first
 * the device's location service, then the coarse-location runtime permission. Each step shows a
 * localized alert from CreateDialog. The follow-up action runs from the dialog's dismiss listener,
 * so it fires however the dialog closes.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Provider;
using Android.Support.V4.Content;
using Java.Lang;
using Object = Java.Lang.Object;

namespace Selderex.Droid
{
    public class AppPermission {

        /// <summary>
        /// This is the request code passed to RequestPermissions, and it comes back in the
        /// activity's permission-result callback.
        /// </summary>
        private static int PERMISSION_REQUEST_COARSE_LOCATION = 947834;

        /// <summary>
        /// Wraps a C# delegate as the Java dismiss-listener interface, and deriving from
        /// Java.Lang.Object lets Android call into it.
        /// </summary>
        private sealed class OnDismissListener : Object, IDialogInterfaceOnDismissListener
        {
            private readonly Action _action;

            public OnDismissListener(Action action)
            {
                _action = action;
            }

            public void OnDismiss(IDialogInterface dialog)
            {
                _action();
            }
        }

        public static void RequestLocation_Android6(Activity context)
        {
            if ((int)Build.VERSION.SdkInt >= 23)
            {
                // A location_mode of 0 means the service is off. This branch wins, so the
                // permission prompt only appears on a later call once location is on.
                if (Settings.Secure.GetInt(context.ContentResolver, "location_mode") == 0)
                {
                    var dialog = CreateDialog(context, Data.Localization.Current.LocationPopupServiceTitle, Data.Localization.Current.LocationPopupServiceText);
                    // The OK handler is empty, so closing the dialog by button, back key or
                    // outside tap opens location settings through the listener.
                    dialog.SetPositiveButton(Data.Localization.Current.Ok, (e, h) => { })
                        .SetOnDismissListener(new OnDismissListener(() =>
                        {
                            Intent intent = new Intent("android.settings.LOCATION_SOURCE_SETTINGS");
                            context.StartActivity(intent);
                        }));
                    dialog.Show();
                }
                else if (PermissionChecker.CheckSelfPermission(context, "android.permission.ACCESS_COARSE_LOCATION") != 0)
                {
                    // A non-zero check result means the permission is not granted.
                    var dialog = CreateDialog(context, Data.Localization.Current.LocationPopupRuntimePermissionTitle, Data.Localization.Current.LocationPopupRuntimePermissionText);

                    dialog.SetPositiveButton(Data.Localization.Current.Ok, (e, h) => { })
                        .SetOnDismissListener(new OnDismissListener(() =>
                        {
                            context.RequestPermissions(new string[] { "android.permission.ACCESS_COARSE_LOCATION" }, PERMISSION_REQUEST_COARSE_LOCATION);
                        }));
                    dialog.Show();
                }
            }
        }

        private static AlertDialog.Builder CreateDialog(Context context, string title, string message)
        {
            var dialog = new AlertDialog.Builder(context, Android.Resource.Style.ThemeDeviceDefaultLightDialog);
            dialog.SetTitle(title);
            dialog.SetMessage(message);
            return dialog;
        }
    }
}

/*
 * Gathers the app's screen and external-intent navigation into static helpers. Every Open method
 * first calls ReportLifecycle, which sets GatewayLifecycle.NewActivityWillBeOpened before the new
 * activity or viewer starts, so the gateway lifecycle code can tell a planned switch apart from
 * the app leaving. SendEmail is the one helper that does not set it. Most helpers only build an
 * intent. OpenLegal and SendEmail first copy files so that other apps can read them.
 */
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Telephony;
using Android.Widget;
using Talralor.UniversalRemoteControlLibrary.Product;
using Selderex.Data;
using Java.IO;
using Java.Net;
using Java.Util;
using Uri = Android.Net.Uri;
using Context = Android.Content.Context;

namespace Selderex.Droid
{
    public static class FlowManager
    {
        public static void OpenMainActivity(Context context)
        {
            ReportLifecycle();
            var intent = new Intent(context, typeof(MainActivity));
            // NewTask together with ClearTask removes any activities already in the task, so
            // MainActivity becomes its only root.
            intent.SetFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
            context.StartActivity(intent);
        }

        public static void OpenSite(Context context)
        {
            ReportLifecycle();
            context.StartActivity(new Intent(Intent.ActionView, Uri.Parse(BuildConst.InformationUrl)));
        }

        public static void OpenInfoActivity(Context context)
        {
            ReportLifecycle();
            context.StartActivity(typeof(InfoActivity));
        }

        public static void OpenProductsActivity(Context context)
        {
            ReportLifecycle();
            context.StartActivity(typeof(ProductsActivity));
        }

        public static void OpenTechnologyActivity(Context context, bool isTechnology, ProductType productType)
        {
            ReportLifecycle();
            context.StartActivity(TechnologyActivity.CreateIntent(context, isTechnology, productType));
        }

        public static void OpenLuxAtDesk(Context context)
        {
            ReportLifecycle();
            context.StartActivity(typeof(LuxAtDeskActivity));
        }

        public static void OpenDaylightActivity(Context context)
        {
            ReportLifecycle();
            context.StartActivity(typeof(DaylightActivity));
        }

        public static void OpenBuildChangeZonesActivity(Context context, bool isBuildZones)
        {
            ReportLifecycle();
            context.StartActivity(BuildChangeZonesActivity.CreateIntent(context, isBuildZones));
        }

        public static void OpenStatusActivity(Context context)
        {
            ReportLifecycle();
            context.StartActivity(typeof(StatusActivity));
        }

        public static void OpenLearningEnOceanActivity(Context context)
        {
            ReportLifecycle();
            context.StartActivity(typeof(LearningEnOceanActivity));
        }

        /// <summary>
        /// Returns false only when the legal file was copied but no installed app can view PDFs. It
        /// also returns true when the copy produced no file.
        /// </summary>
        public static bool OpenLegal(Activity activity)
        {
            ReportLifecycle();
            var file = Utils.CopyLegal(activity, BuildConst.LegalFileName);
            var isLegalAssetsAvailable = true;
			if (file != null)
			{
				Intent intent = new Intent(Intent.ActionView);
				// NoHistory keeps the viewer out of the back stack once the user leaves it.
				intent.AddFlags(ActivityFlags.NoHistory);
				intent.SetDataAndType(Uri.FromFile(file), "application/pdf");
				if (intent.IsIntentCanBeHandled() == true)
				{
					activity.StartActivity(intent);
				}
				else
				{
					isLegalAssetsAvailable = false;
				}
			}
			return isLegalAssetsAvailable;
		}

        public static void OpenUrl(Context context, string url)
        {
            ReportLifecycle();
            context.StartActivity(new Intent(Intent.ActionView, Uri.Parse(url)));
        }

        public static void OpenLuxMeasurement(Context context)
        {
            ReportLifecycle();
            context.StartActivity(new Intent(context, typeof(LuxMeasurementActivity)));
        }

        public static void SendEmail(Context context, SettingsBase settings, string settingsText, string imageName)
        {	
			// SendMultiple is used because the text is sent together with several attachments. The
			// rfc822 type limits the chooser to email-capable apps.
			Intent emailIntent = new Intent(Intent.ActionSendMultiple);
			emailIntent.AddFlags(ActivityFlags.ClearTask);
			emailIntent.SetType("message/rfc822");

			string subject = settings.Name;
			emailIntent.PutExtra(Intent.ExtraSubject, subject);
			emailIntent.PutExtra(Intent.ExtraText, settingsText);


			var tempFileManager = TempFileManager.Instance;
			// Earlier temporary files are deleted first. The image and the settings are then
			// written again, so the attachment list only holds files for this email.
			tempFileManager.DeletePreviousFiles();
			tempFileManager.SetTempImage(imageName);
			tempFileManager.SetSettings(settings);

            emailIntent.PutParcelableArrayListExtra(Intent.ExtraStream,tempFileManager.GetTempFileUris());

            // The chooser lets the user pick the mail app, and it uses the localized send-email
            // title.
            context.StartActivity(Intent.CreateChooser(emailIntent, Localization.Current.SendEmail));
        }

        private static void ReportLifecycle()
        {
            GatewayLifecycle.NewActivityWillBeOpened = true;
        }
    }
}

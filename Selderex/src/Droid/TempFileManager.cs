/*
 * Writes files for export into the app's external cache folder. Callers register files by name
 * with SetTempImage or SetSettings, each as a function that produces the bytes. GetTempFileUris
 * then runs every function, writes the results and returns file URIs. DeletePreviousFiles forgets
 * the registrations and empties the folder, and must come between exports because a name can be
 * registered only once. Init must run before Instance is used, since Instance is null until then.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.NetworkInformation;
using Android.Content;
using Android.Net;
using Android.OS;
using Talralor.UniversalRemoteControlLibrary.Product;
using Selderex.Data;
using Java.IO;
using File = Java.IO.File;
using Newtonsoft.Json;

namespace Selderex.Droid
{
	public class TempFileManager
	{		
		static volatile TempFileManager Manager;
		readonly string TempFolder;

		public static TempFileManager Instance
		{
			get { return Manager; }
		}

		public static void Init(Context context)
		{
			if (Manager == null)
				Manager = new TempFileManager(context);
		}

		Dictionary<string, Func<byte[]>> FilesToCreate = new Dictionary<string, Func<byte[]>>();

		public TempFileManager(Context context)
		{
			TempFolder = context.ExternalCacheDir.AbsolutePath;
		}

		public void SetTempImage(string imageName)
		{
			// Dictionary.Add throws ArgumentException when the same name is registered twice.
			FilesToCreate.Add(imageName, () => 
			ModelResources.ReadFully(ModelResources.GetImageStream(imageName)));
		}

		public void SetSettings(SettingsBase settings)
		{
			FilesToCreate.Add(
				BuildConst.ProfileToSendName,
				() => ModelResources.ReadFully(ModelResources.GetStreamFromString(
					JsonConvert.SerializeObject(settings))));
		}

		public List<IParcelable> GetTempFileUris()
		{
			var tempUris = new List<IParcelable>();
			foreach (var descriptor in FilesToCreate)
			{
				var file = CreateTempFile(descriptor.Key, descriptor.Value());
				tempUris.Add(Android.Net.Uri.FromFile(file));
			}
			return tempUris;
		}

		File CreateTempFile(string fileName, byte[] bytes)
		{
			var file = new File(TempFolder, fileName);
			file.SetReadable(true, false);

			// FileMode.Create replaces a file of the same name.
			using (FileStream writer = new FileStream(file.AbsolutePath, FileMode.Create))
			{
				writer.Write(bytes, 0, bytes.Length);
			}
			return file;
		}

		public void DeletePreviousFiles()
		{
			FilesToCreate.Clear();
			// Deletes every file in the cache folder, not only the ones this class wrote.
			var di = new DirectoryInfo(TempFolder);
			var exportedFilesToDelete = di.GetFiles();
			foreach (var file in exportedFilesToDelete)
			{
				file.Delete();
			}
		}
	}
}

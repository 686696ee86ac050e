/*
 * Keeps the app's preferences (known gateways, last gateway, last product, idle-timer toggle) as
 * JSON in settings.json under the platform documents folder. LoadOrCreate deserializes that file
 * and falls back to a fresh instance when reading or parsing throws. The SetLast methods and
 * OnGatewayConnected update one value and then rewrite the whole object through Save. Save writes
 * only a console line on failure, so callers never see a write error.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Talralor.UniversalRemoteControlLibrary.Product;

namespace Selderex
{

    public class AppSettingsService
	{
		public class ConnectionEntry
		{
			public string Gateway { get; set; }
		}

		/// <summary>
		/// A list for connected gateway
		/// </summary>
		public List<ConnectionEntry> Connections { get; set; }

		/// <summary>
		/// Remember the Gateway the APP is connected to last
		/// </summary>
		public string LastGateway { get; set; }

		/// <summary>
		/// Remember the Product the APP is connected to last
		/// </summary>
		public ProductInfo LastProduct { get; set; }


		/// <summary>
		/// Remember the last state of this toggle
		/// </summary>
		public bool IsIdleTimerDisabled { get; set; }

		/// <summary>
		/// Private, so outside code gets instances through LoadOrCreate; it starts Connections as
		/// an empty list so a fresh object can be added to at once.
		/// </summary>
		private AppSettingsService()
		{
			Connections = new List<ConnectionEntry>();
		}

		public static AppSettingsService LoadOrCreate()
		{
			AppSettingsService settings = null;
			try
			{
               
                settings = JsonConvert.DeserializeObject<AppSettingsService>(File.ReadAllText(System.IO.Path.Combine(FileManager.GetPlatformDocumentsPath(), "settings.json")));
			}
			catch
			{
				// Any exception, such as a missing or malformed file, yields defaults instead of
				// an error.
				settings = new AppSettingsService();
			}
			return settings;
		}

		public void Save()
		{
			var fileName = System.IO.Path.Combine(FileManager.GetPlatformDocumentsPath(), "settings.json");
            try
			{
             
                var json = JsonConvert.SerializeObject(this);
				File.WriteAllText(fileName, json);
			}
            catch{
                System.Console.WriteLine("Save Catch");
            }

        }


        public void SetLastGateway(string gateway)
		{
				LastGateway = gateway;
				Save();
		}

        public void SetLastProduct(ProductInfo product)
        {
            LastProduct = product;
            Save();
        }
        public void OnGatewayConnected(string gateway)
		{
			// String.Equals here is an ordinal, case-sensitive match, so a gateway already listed
			// is not added twice; the settings are saved either way.
			var entry = Connections.FirstOrDefault((e) => e.Gateway.Equals(gateway));
			if (entry == null)
			{
				entry = new ConnectionEntry();
				entry.Gateway = gateway;
				Connections.Add(entry);
			}
			Save();
		}


	}
}

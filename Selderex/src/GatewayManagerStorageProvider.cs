/*
 * Adapts AppSettingsService as the gateway manager's storage. Saving records the selected
 * gateway's string form as LastGateway, and loading parses it back into a Uuid.
 */
using Talralor.UniversalRemoteControlLibrary.Ble;
using Selderex.Data;
using Newtonsoft.Json;
using Talralor.BleLibrary;

namespace Selderex
{
	public class GatewayManagerStorageProvider : IGatewayManagerStorageProvider
	{
		private AppSettingsService service;

		public GatewayManagerStorageProvider(AppSettingsService service)
		{
			this.service = service;
		}

		public void SaveConfiguration(GatewayManagerSettings config)
		{
			// A null selection stores null, which LoadConfiguration treats as no selection and
			// leaves Selected unset.
			service.SetLastGateway(config.Selected?.ToString());
		}
		   
		public GatewayManagerSettings LoadConfiguration()
		{
			var settings = new GatewayManagerSettings();

            if (!string.IsNullOrEmpty(service.LastGateway))
			{
				settings.Selected = new Uuid(service.LastGateway);
			}
			
			return settings;
		}

	}
}

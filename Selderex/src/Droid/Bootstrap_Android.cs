/*
 * Sets up Android platform services at startup. It installs the log provider, unlocks the key
 * manager with bytes parsed from a hex string, then builds the gateway manager. Emulators,
 * detected by manufacturer, get a mock manager and an interactor registration. Devices get
 * automatic BLE scanning and a manager on the platform central. Both the settings service and the
 * manager become container-wide singletons.
 */
using Talralor.BleLibrary.Android;
using Talralor.BleLibrary.Service;
using Talralor.DotNETLibrary.Log;
using Talralor.DotNETLibrary.Log.Android;
using Selderex.Models.Gateways;
using Java.Text;
using System;
using System.Linq;
using Unity;
using Selderex.Data;
using Unity.Lifetime;

namespace Selderex.Droid
{
    public class Bootstrap_Android
    {
        private readonly static string[] androidSimulators = { "Genymotion", "Xamarin", "unknown" };
        /// <summary>
        /// The manufacturer string must match a listed name exactly, including case.
        /// </summary>
        private static bool isSimulator => androidSimulators.Contains(Android.OS.Build.Manufacturer);

        public static void Init(IUnityContainer container)
        {
            LogManager.LogProvider = new LogProvider();
            // Each space-separated token is read as base 16, giving one byte per token.
            KeyManager.Unlock(@"00 00 00 00 00 00 00 00"
                .Split(' ')
                .Select(s=>Convert.ToByte(s, 16))
                .ToArray());

            IGatewayCenterManager gatewayCenterManager = null;
            AppSettingsService appSettingsService = AppSettingsService.LoadOrCreate();
            if (isSimulator)
            {
                gatewayCenterManager = new GatewayCenterManagerMock(appSettingsService);
                container.RegisterType<MainViewModelInteractor>();
            }
            else
            {
                BleConfiguration.ScanMode = ScanMode.Auto;
                gatewayCenterManager = new GatewayCenterManager(appSettingsService, CentralFactory.GetCentral());
            }

            container.RegisterInstance(appSettingsService, new ContainerControlledLifetimeManager());

            container.RegisterInstance(gatewayCenterManager, new ContainerControlledLifetimeManager());
        }
    }
}

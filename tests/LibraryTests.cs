/*
 * Exercises the device library directly rather than through the view models. Products built by
 * ProductManager write to a gateway, and each test checks the exact sequence of gateway writes.
 * Each write is taken from the shared fixture's log after clearing it, with the "GW: Write "
 * prefix removed. GatewayManager is driven over a SimulatedCentral through discovery, selection,
 * timeout, suspend and resume, with the last selection persisted in app settings.
 * GatewayCenterManager is built directly over a SimulatedCentral, because CentralFactory refuses
 * while KeyManager is locked. The class shares the "App" collection fixture, so xUnit runs it
 * serially with the other test classes that use that fixture.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Selderex.Models.Gateways;
using Talralor.BleLibrary;
using Talralor.BleLibrary.Android;
using Talralor.BleLibrary.Local;
using Talralor.BleLibrary.Remote;
using Talralor.BleLibrary.Service;
using Talralor.UniversalRemoteControlLibrary.Ble;
using Talralor.UniversalRemoteControlLibrary.Gateway;
using Talralor.UniversalRemoteControlLibrary.Product;
using Xunit;

namespace Selderex.Tests
{
    /// <summary>
    /// The library as the app uses it: products writing to a gateway, the gateway manager over a central,
    /// and the app's real (non-simulator) manager built directly behind the licence check.
    /// </summary>
    [Collection("App")]
    public class LibraryTests
    {
        /// <summary>
        /// Service UUID advertised by simulated gateways; GatewayManager lists only peripherals
        /// advertising it, which is why the "Other" peripheral below is left out.
        /// </summary>
        private static readonly Uuid GatewayService = new Uuid("0000AD00-0200-11E4-984A-0002A5D5C51B");
        /// <summary>
        /// Shared fixture giving access to the app's log and gateway writes; its state carries over
        /// between tests in the collection.
        /// </summary>
        private readonly AppFixture app;

        public LibraryTests(AppFixture app) => this.app = app;

        /// <summary>
        /// Puts n as twelve hex digits in the last group, so Id(5) is
        /// 00000000-0000-0000-0000-000000000005 and Id(10) ends in 00000000000a.
        /// </summary>
        private static Uuid Id(int n) => new Uuid($"00000000-0000-0000-0000-{n:x12}");

        /// <summary>
        /// Builds a Gateway around a peripheral from a private SimulatedCentral, outside any
        /// GatewayManager; it advertises no service UUID.
        /// </summary>
        private static Gateway NewGateway(int n)
        {
            // Set by the scan callback; the Gateway is built from whatever peripheral the callback
            // last received once Advertise has returned.
            IPeripheral found = null;
            var central = new SimulatedCentral();
            central.StartScan((p, a, r) => found = p);
            central.Advertise(Id(n), "GW" + n, -40);
            return new Gateway(found);
        }

        /// <summary>
        /// ProductVariant.None selects the plain variant; every product here writes through the
        /// same unmanaged gateway 9.
        /// </summary>
        private static IProduct Product(ProductType type) => ProductManager.CreateInstance(new ProductId(type, ProductVariant.None), NewGateway(9));

        /// <summary>
        /// Returns only the writes caused by send, each stripped of its log prefix, so rows can
        /// list the bare protocol text.
        /// </summary>
        private async Task<string[]> Writes(ProductType type, Func<IProduct, Task> send)
        {
            var product = Product(type);
            // Cleared after the product is built and before sending, so only writes made by send
            // are returned.
            app.ClearLog();
            await send(product);
            return app.GatewayWrites(0).Select(w => w.Substring("GW: Write ".Length)).ToArray();
        }

        /// <summary>
        /// Each row gives product, command, zone and the writes expected in order; for the Comfort
        /// row, zone 2 changes the DALI type byte to 0x02.
        /// </summary>
        [Theory]
        [InlineData(ProductType.SG360PresenceDualtecMaster, Command.Test, 0, "RC3 configuration (Pause:2000)", "RC3 TX (Data:0xA000 Repetition:10)", "RC3 TX (Data:0x5000 Repetition:10)")]
        [InlineData(ProductType.SG360PresenceDALIMaster16m, Command.Test, 0, "DALI (Type::0x00 Customer Code:0x87 Commands:04)", "DALI (Type::0x00 Customer Code:0x87 Commands:05)")]
        [InlineData(ProductType.SG360PresenceDALIMasterComfort24m, Command.DimMinus, 2, "DALI (Type::0x02 Customer Code:0x82 Commands:99-9E)")]
        [InlineData(ProductType.SG360PresenceMasterDuo24m, Command.LightOnOffChannel1, 0, "DALI (Type::0x00 Customer Code:0x82 Commands:01)")]
        public async Task ProductSendsCommandAsItsCodeTableSays(ProductType type, Command command, int zone, params string[] writes) =>
            Assert.Equal(writes, await Writes(type, p => p.SendCommand(command, zone)));

        /// <summary>
        /// Settings come as lenient JSON, where Newtonsoft accepts single quotes, or as null for
        /// the product's Comfort defaults; expected writes follow in order.
        /// </summary>
        [Theory]
        [InlineData(ProductType.SG180PresenceMaster, "{Sens:'Distance8m',LuxChannel1:'Lux300',TimeChannel1:'T2min'}",
            "RC3 configuration (Pause:2000)", "RC3 TX (Data:0xA000 Repetition:10)", "RC3 TX (Data:0x0A35 Repetition:10)")]
        [InlineData(ProductType.SG360PresenceDALIMaster16m, "{LuxChannel1:'Lux300',TimeChannel1:'T15min',Standby:'T10min'}",
            "DALI (Type::0x00 Customer Code:0x87 Commands:04)", "DALI (Type::0x00 Customer Code:0x87 Commands:11-16-1B)")]
        [InlineData(ProductType.SG360PresenceDALIMasterBasic12m, null,
            "DALI (Type::0x02 Customer Code:0x82 Commands:DF-C5)", "DALI (Type::0x01 Customer Code:0x82 Commands:FF-FF-FF-A8-A8-AF-FF-FF-AE-C4-D3-FF-FF)")]
        [InlineData(ProductType.SG360PresenceMasterDuo24m, "{LuxChannel1:'Lux100',TimeChannel1:'T5min',TimeChannel2:'T10min',LuxChannel2:'Lux200'}",
            "DALI (Type::0x00 Customer Code:0x82 Commands:00-00-00)", "DALI (Type::0x00 Customer Code:0x82 Commands:10)",
            "DALI (Type::0x00 Customer Code:0x82 Commands:06)", "DALI (Type::0x00 Customer Code:0x82 Commands:16)",
            "DALI (Type::0x00 Customer Code:0x82 Commands:11)", "DALI (Type::0x00 Customer Code:0x82 Commands:17)",
            "DALI (Type::0x00 Customer Code:0x82 Commands:07)", "DALI (Type::0x00 Customer Code:0x82 Commands:00)")]
        // The Duo has no mode commands: a stored mode is passed over and the configuration still ends with Lock.
        [InlineData(ProductType.SG360PresenceMasterDuo24m, "{TimeChannel1:'T5min',Modus:'Auto'}",
            "DALI (Type::0x00 Customer Code:0x82 Commands:00-00-00)", "DALI (Type::0x00 Customer Code:0x82 Commands:10)",
            "DALI (Type::0x00 Customer Code:0x82 Commands:16)", "DALI (Type::0x00 Customer Code:0x82 Commands:11)",
            "DALI (Type::0x00 Customer Code:0x82 Commands:00)")]
        public async Task ProductSendsConfigurationInItsOrder(ProductType type, string settings, params string[] writes)
        {
            // A null row uses ComfortSettings defaults for the type, so the Basic product sends
            // its default configuration; otherwise the JSON fills a StandardSettings.
            SettingsBase config = settings == null ? ComfortSettings.GetDefaultSettings(type) : JsonConvert.DeserializeObject<StandardSettings>(settings);
            Assert.Equal(writes, await Writes(type, p => p.SendConfiguration(config)));
        }

        /// <summary>
        /// Passing a data value (500) with a command that takes none makes SendCommand throw a
        /// plain Exception whose message is compared exactly.
        /// </summary>
        [Theory]
        [InlineData(ProductType.SG180PresenceMaster, Command.On, "Method call not supported for this product")]
        [InlineData(ProductType.SG360PresenceMasterDuo24m, Command.On, "Method call not supported for this product")]
        [InlineData(ProductType.SG360PresenceDALIMasterComfort24m, Command.DimMinus, "Method call only supported for SetLuxAtDesk")]
        public async Task ProductRefusesDataForACommandItDoesNotTake(ProductType type, Command command, string message) =>
            Assert.Equal(message, (await Assert.ThrowsAsync<Exception>(() => Product(type).SendCommand(command, 1, (ushort)500))).Message);

        /// <summary>
        /// Commands absent from the product's code table surface as KeyNotFoundException, not as
        /// the data-refusal message above.
        /// </summary>
        [Theory]
        [InlineData(ProductType.SG180PresenceMaster, Command.DimMinus)]
        [InlineData(ProductType.SG360PresenceDALIMaster16m, Command.On)]
        [InlineData(ProductType.SG360PresenceDALIMasterBasic12m, Command.On)]
        [InlineData(ProductType.SG360PresenceMasterDuo24m, Command.On)]
        public Task ProductRefusesACommandWithoutCode(ProductType type, Command command) =>
            Assert.ThrowsAsync<KeyNotFoundException>(() => Product(type).SendCommand(command));

        [Fact]
        public void GatewayManagerDiscoversSelectsKeepsSuspendsAndStores()
        {
            // Settings are shared with other tests, so the stored LastGateway is checked by
            // reloading rather than by assuming a fresh store.
            var settings = AppSettingsService.LoadOrCreate();
            var central = new SimulatedCentral();
            // The factory wraps each discovered peripheral in a Gateway; the storage provider
            // writes the selection into settings.
            var manager = new GatewayManager<IGateway>(central, (p, a, r) => new Gateway(p), new GatewayManagerStorageProvider(settings));
            var changes = new List<SelectedChangedEventArgs<IGateway>>();
            manager.SelectedChanged += (s, e) => changes.Add(e);
            manager.StartScan();
            central.Advertise(Id(1), "GW1", -40, GatewayService);
            central.Advertise(Id(2), "GW2", -60, GatewayService);
            central.Advertise(Id(3), "Other", -40, new Uuid("0000180F-0000-1000-8000-00805F9B34FB"));
            // Peripherals keep advertisement order; GW2's weaker signal (-60) does not reorder it.
            Assert.Equal(new[] { "GW1", "GW2" }, manager.Peripherals.Select(p => p.Name));
            var gw1 = manager.Peripherals.First();

            // Selecting gw1 twice raises SelectedChanged once, and assigning a gateway the manager
            // never discovered leaves gw1 selected, so exactly one change is recorded.
            manager.Selected = gw1;
            manager.Selected = gw1;
            manager.Selected = NewGateway(4);
            Assert.Same(gw1, manager.Selected);
            Assert.Same(gw1, Assert.Single(changes).New);
            // A freshly loaded settings object sees the selection persisted as the peripheral's id
            // string.
            Assert.Equal(Id(1).ToString(), AppSettingsService.LoadOrCreate().LastGateway);

            // Neither is seen again: the other one is dropped after the invisible timeout, the selected one kept.
            Assert.True(AppFixture.WaitUntil(() => manager.Peripherals.Count() == 1, 15000));
            // Waits up to 15000 ms for the invisible timeout; GW2 is dropped while the selected
            // gw1 stays.
            Assert.Same(gw1, manager.Peripherals.Single());

            // Suspend clears the selection, which raises a change whose New is null, and stops
            // scanning, but keeps the stored LastGateway.
            manager.Suspend();
            Assert.Null(manager.Selected);
            Assert.Null(changes.Last().New);
            Assert.False(central.IsScanning);
            Assert.Equal(Id(1).ToString(), AppSettingsService.LoadOrCreate().LastGateway);
            // Resume restarts scanning on the central without restoring the selection.
            manager.Resume();
            Assert.True(central.IsScanning);
            Assert.False(manager.IsSuspended);
            manager.StopScan();
        }

        [Fact]
        public async Task RealManagerConnectsThroughTheCentralBehindTheLicenceCheck()
        {
            // With the licence locked, CentralFactory throws InvalidOperationException, so the
            // manager is given a SimulatedCentral directly.
            Assert.False(KeyManager.IsUnlocked);
            Assert.Throws<InvalidOperationException>(() => CentralFactory.GetCentral());

            var central = new SimulatedCentral();
            var manager = new GatewayCenterManager(AppSettingsService.LoadOrCreate(), central);
            // With no one subscribed yet, a radio change is passed over.
            central.SetBluetoothState(BluetoothState.On);
            // Flags are set by the handlers and checked after the awaited calls and the radio
            // change.
            bool connected = false, bluetooth = false;
            manager.Connected += (s, e) => connected = true;
            manager.BluetoothStateChanged += (s, e) => bluetooth = true;
            manager.StartScan();
            central.Advertise(Id(5), "GW5", -40, GatewayService);

            // Connect on the single discovered GW5 must report true and raise Connected.
            Assert.True(await manager.Connect(manager.Peripherals.Single()));
            Assert.True(manager.IsConnected);
            Assert.True(connected);
            await manager.Disconnect();
            Assert.False(manager.IsConnected);
            // This radio change occurs after a handler is attached, so it is reported and
            // IsBluetoothDisabled turns true.
            central.SetBluetoothState(BluetoothState.Off);
            Assert.True(bluetooth);
            Assert.True(manager.IsBluetoothDisabled);
            // Stops the scan so later tests in the collection do not inherit a scanning central.
            manager.StopScan();
        }
    }
}

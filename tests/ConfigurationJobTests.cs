/*
 * Checks each configuration screen's hand-over to the shared code through one fixture. A test
 * readies or selects a product by its type number, drives the view models or the settings manager
 * as that screen would, then checks the gateway writes the fixture logged and the preference read
 * back from disk. The "App" collection makes xUnit run these tests one at a time on the same
 * fixture. Selected product, presets and stored preferences therefore carry from one test to the
 * next, so tests set what they rely on before acting.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Selderex.Droid;
using Selderex.Models.Gateways;
using Talralor.UniversalRemoteControlLibrary.Ble;
using Talralor.UniversalRemoteControlLibrary.Product;
using Xunit;

namespace Selderex.Tests
{
    /// <summary>
    /// Product choice, easy setup, sensor settings, technology/mode, daylight tuning and ambient light,
    /// each from the point where its screen hands over to the shared code.
    /// </summary>
    [Collection("App")]
    public class ConfigurationJobTests
    {
        private readonly AppFixture app;

        public ConfigurationJobTests(AppFixture app) => this.app = app;

        /// <summary>
        /// Expression-bodied, so every access asks the fixture again instead of keeping its own
        /// instance.
        /// </summary>
        private ProductSettingsManager Settings => app.Get<ProductSettingsManager>();

        [Fact]
        public void PickedProductBecomesTheProductAndIsStored()
        {
            var vm = app.Get<MainViewModel>();
            var changed = 0;
            // The handler is removed again right after the single assignment, so a later test
            // changing the product on the shared view model cannot raise this count.
            System.Action onChanged = () => changed++;
            vm.ProductChanged += onChanged;
            vm.SelectedProduct = app.Get<ProductsRepository>().Products.Single(p => p.TypNr == 90005);
            vm.ProductChanged -= onChanged;

            var gw = app.Get<GatewayManager>();
            // Exactly one raise for one assignment; two would fail as surely as none.
            Assert.Equal(1, changed);
            Assert.Equal(ProductType.SG360PresenceDALIMasterComfort24m, gw.Product.ProductId.Type);
            Assert.True(vm.IsDaliComfortSupported);
            Assert.True(gw.SupportedConfiguration.Hvac.IsEnable);
            // LoadOrCreate reads the settings file afresh, so this proves the choice was persisted
            // and not only held in memory.
            Assert.Equal(90005, AppSettingsService.LoadOrCreate().LastProduct.TypNr);
        }

        [Fact]
        public async Task EasySetupPresetIsStoredAndSent()
        {
            // The stored preference is read back under SG180PresenceMaster, the type this test
            // ties to 25380.
            app.Ready(25380);
            var presets = app.Get<PresetsModel>();
            // The presets model is shared, so an earlier test's light or situation is cleared
            // before choosing.
            presets.ClearSelection();
            presets.SelectedLight = Presets.Light.Impulse;
            presets.SelectedSituation = Presets.Situation.Garage;
            // Checked only once both a light and a situation are set.
            Assert.True(presets.SendAllowed());

            await presets.SendPresets();

            // 25380 takes the alternate lux: Lux50 (2), Max (4), Impulse (1).
            Assert.Contains(app.GatewayWrites(2), w => w.Contains("Data:0x0241"));
            var stored = Settings.LoadStandardPreference(ProductType.SG180PresenceMaster);
            // One tuple comparison checks lux, sensitivity and time together; lux and sensitivity
            // are read through Value.
            Assert.Equal((LightLevel.Lux50, Sensitivity.Max, Time.Impulse), (stored.LuxChannel1.Value, stored.Sens.Value, stored.TimeChannel1));
        }

        [Fact]
        public async Task PresetValueTheProductDoesNotHoldFailsLikeTheProduct()
        {
            app.Ready(90002);
            var presets = app.Get<PresetsModel>();
            presets.ClearSelection();
            presets.SelectedLight = Presets.Light.Fluorescent;
            presets.SelectedSituation = Presets.Situation.Outdoor;

            await presets.SendPresets();

            // Lux1 has no code: only the opening unlock goes out, the failure is logged, not thrown.
            Assert.Contains("Failed to send configuration", app.Lines);
            // StartsWith narrows the check to RC3 transmissions, so other gateway log lines do not
            // count.
            Assert.DoesNotContain(app.GatewayWrites(), w => w.StartsWith("GW: Write RC3 TX") && !w.Contains("0xA000"));
            // The busy flag must be cleared even though the send failed.
            Assert.False(app.Get<MainViewModel>().IsBusy);
        }

        [Fact]
        public async Task SensorSettingsAreSentAndStoredAsThePreference()
        {
            app.Ready(90002);
            var type = ProductType.SG3100;
            // As the Configuration tab: preference in, controls read back (SG3100: one lux and time channel), send, pause.
            var s = Settings.LoadStandardPreference(type);
            // The fields cleared below have no control for SG3100, so they are left empty as the
            // form leaves them.
            s.ProductType = type;
            s.Tech = null;
            s.Modus = null;
            s.DetectionLedCmd = null;
            s.PetCmd = null;
            s.Standby = null;
            (s.Sens, s.LuxChannel1, s.TimeChannel1) = (Sensitivity.Distance8m, LightLevel.Lux150, Time.T2min);
            await app.Get<MainViewModel>().SendConfiguration(s);
            // Saved after the send, in the same order the Configuration tab uses.
            Settings.SavePreference(s);

            Assert.Contains(app.GatewayWrites(2), w => w.Contains("Data:0x0335"));
            var stored = Settings.LoadStandardPreference(type);
            Assert.Equal((LightLevel.Lux150, Sensitivity.Distance8m, Time.T2min), (stored.LuxChannel1.Value, stored.Sens.Value, stored.TimeChannel1));
            // A null technology must survive the save and load and not come back filled with a
            // default.
            Assert.Null(stored.Tech);
        }

        [Fact]
        public async Task ComfortFormSendsSectorsThenTheBlock()
        {
            app.Ready(90005);
            var s = Settings.LoadComfortPreference(ProductType.SG360PresenceDALIMasterComfort24m);
            s.R11FeaturesActive = false;
            s.Function = Mode.Corridor;
            // Sectors switches sensitivity to the three per-sector values A, B and C set next.
            s.SensType = SensType.Sectors;
            (s.SensA, s.SensB, s.SensC) = (Sensitivity.Sens1, Sensitivity.Sens2, Sensitivity.Sens3);

            await app.Get<MainViewModel>().SendConfiguration(s);

            var writes = app.GatewayWrites(4);
            // Each write's text after "Commands:" has its closing parenthesis trimmed, so a write
            // ending in "Commands:224 200 )" compares as "224 200 ".
            Assert.Equal(new[] { "224 200 ", "225 199 ", "226 198 " }, writes.Take(3).Select(w => w.Split("Commands:")[1].TrimEnd(')')));
            // The 13-byte block opens with the function: Corridor 0x4F.
            Assert.Contains("Type::0x01 Customer Code:0x82 \nCommands:207 ", writes[3]);
        }

        [Theory]
        [InlineData(ProductType.SG360PresenceMaster30m)]
        [InlineData(ProductType.SG360PresenceDALIMasterBasic12m)]
        public void UnreadablePreferenceFallsBackToTheDefaultsOfItsShape(ProductType type)
        {
            // Malformed JSON in the file the manager reads for this type, named after the enum
            // member.
            System.IO.File.WriteAllText(System.IO.Path.Combine(FileManager.GetPlatformDocumentsPath(), $"product_preferences{type}.json"), "{ broken");

            // The Basic 12 m product is read through the comfort loader and the 30 m one through
            // the standard loader, so each shape's fallback is exercised.
            SettingsBase s = type == ProductType.SG360PresenceDALIMasterBasic12m
                ? Settings.LoadComfortPreference(type)
                : Settings.LoadStandardPreference(type);

            Assert.Equal(type, s.ProductType);
            // The pattern match decides which defaults to check.
            if (s is ComfortSettings comfort)
            {
                Assert.True(comfort.IsBasic);
                Assert.Equal(LightLevel.Lux300, comfort.Lux);
            }
            else
            {
                Assert.Equal(LightLevel.Lux2000, ((StandardSettings)s).LuxChannel1);
            }
        }

        [Fact]
        public async Task ModeChoiceIsStoredAndGoesOutWithTheNextSend()
        {
            app.Ready(25380);
            var type = ProductType.SG180PresenceMaster;
            // Technology screen, "Power down" button.
            var s = Settings.LoadStandardPreference(type);
            s.Modus = Mode.Corridor;
            // Saved and then loaded again, so the mode checked and sent is the stored one.
            Settings.SavePreference(s);

            var stored = Settings.LoadStandardPreference(type);
            Assert.Equal(Mode.Corridor, stored.Modus);
            // The Configuration tab's next Send: reloaded preference, no technology on this product.
            stored.Tech = null;
            await app.Get<MainViewModel>().SendConfiguration(stored);
            // Single fails on zero matching writes and on two, so the stored mode goes out exactly
            // once in this send.
            Assert.Single(app.GatewayWrites(3), w => w.Contains("Data:0xD000"));
        }

        [Fact]
        public async Task LightTuningCommandsReachTheGateway()
        {
            app.Ready(90005);
            var vm = app.Get<MainViewModel>();
            // The last argument is the zone; only LuxPlus gets a zone other than 0.
            await vm.SendCommand(Command.StandbyStart, CancellationToken.None, 0);
            await vm.SendCommand(Command.LuxPlus, CancellationToken.None, 2);
            await vm.SendCommand(Command.NightLevel, CancellationToken.None, 0);
            await vm.SendCommand(Command.CalibrateLux, CancellationToken.None, 0);
            await vm.SendCommand(Command.StandbyStop, CancellationToken.None, 0);

            // Unlike the comfort test, the closing parenthesis is kept in each compared string.
            var sent = app.GatewayWrites(5).Select(w => w.Split("Commands:")[1]);
            // Zone 2 moves LuxPlus' zone byte 0x45 to 0x46.
            Assert.Equal(new[] { "0 158 )", "232 198 234 )", "155 )", "194 )", "161 )" }, sent);
        }

        [Fact]
        public async Task AmbientLightIsMeasuredAndTheCalibrationSet()
        {
            app.Ready(90005);
            var vm = app.Get<MainViewModel>();
            var readings = 0;
            // Interlocked keeps the increment atomic if readings arrive on another thread while
            // WaitUntil polls.
            System.EventHandler<AmbientLightMeasurementEventArgs> onLight = (s, e) => Interlocked.Increment(ref readings);
            vm.AmbientLightChange += onLight;
            await vm.StartMeasuringAmbientLight();
            // Up to 5000 ms for at least one reading before measuring is stopped.
            Assert.True(AppFixture.WaitUntil(() => readings > 0, 5000));
            await vm.StopMeasuringAmbientLight();
            vm.AmbientLightChange -= onLight;

            // The slider moved to its end (+30 %) is written as factor * 10 + 1000 and read back the same.
            await vm.CurrentGateway.SetAmbientLightUserCalibration((ushort)(Converter.FromAndroidToBle(100) * 10 + 1000));
            var raw = await vm.CurrentGateway.GetAmbientLightUserCalibration();
            Assert.Equal(1300, raw);
            // Back the other way: (1300 - 1000) / 10 = 30, which must convert to the slider's 100.
            Assert.Equal(100, Converter.FromBleToAndroid((raw - 1000) / 10));
        }
    }
}

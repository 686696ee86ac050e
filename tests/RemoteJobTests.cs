using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Selderex.Models.Gateways;
using Talralor.UniversalRemoteControlLibrary.Product;
using Xunit;

namespace Selderex.Tests
{
    /// <summary>
    /// The command tab's buttons for the non-DALI products, as CommandFragment hands them to MainViewModel.
    /// </summary>
    [Collection("App")]
    public class RemoteJobTests
    {
        private readonly AppFixture app;

        public RemoteJobTests(AppFixture app) => this.app = app;

        private MainViewModel Main => app.Get<MainViewModel>();

        /// <summary>
        /// The commands CommandFragment.SwitchCommandLayouts puts on its six slots, in its order.
        /// </summary>
        private Command[] Slots() => new[]
        {
            Command.Off, Command.On, Command.Auto, Command.VacationalMode, Command.Test, Command.TestOn, Command.TestOff,
            Command.PushShort, Command.PushLong, Command.LightOnOffChannel1, Command.LightOnOffChannel2, Command.IndicationOnOff
        }.Where(Main.IsCommandSupported).ToArray();

        private static string Rc3Cfg(int l0On, int l0Off, int l1On, int l1Off) =>
            $"GW: Write RC3 configuration (Pause:2000 Logic0-On:{l0On} Logic0-Off:{l0Off} Logic1-On:{l1On} Logic1-Off:{l1Off} End-Delay:1)";

        private static string Rc3(int word) => $"GW: Write RC3 TX (Data:0x{word:X4} Repetition:10)";

        private async Task<string[]> Tap(int typNr, Command cmd)
        {
            app.Ready(typNr);
            await Main.SendCommand(cmd);
            return app.GatewayWrites(0);
        }

        [Fact]
        public async Task Off6hButtonSendsTheStandardRc3Word()
        {
            var writes = await Tap(41751, Command.Off);
            Assert.Equal(new[] { Rc3Cfg(15, 35, 45, 14), Rc3(0x2000) }, writes);
            Assert.False(Main.IsBusy);
        }

        public static TheoryData<int, Command[]> SlotsPerProduct => new TheoryData<int, Command[]>
        {
            { 41751, new[] { Command.Off, Command.On, Command.Auto, Command.VacationalMode, Command.Test } },
            { 90006, new[] { Command.TestOn, Command.TestOff, Command.PushLong, Command.LightOnOffChannel1, Command.LightOnOffChannel2, Command.IndicationOnOff } },
        };

        /// <summary>
        /// The buttons offered are the product's supported commands: five for a Standard product, all six slots for the Duo.
        /// </summary>
        [Theory]
        [MemberData(nameof(SlotsPerProduct))]
        public void CommandSlotsFollowTheProductsSupportedCommands(int typNr, Command[] expected)
        {
            app.SelectProduct(typNr);
            Assert.False(Main.IsDali);
            Assert.Equal(expected, Slots());
        }

        public static TheoryData<int, Command, string[]> Encodings => new TheoryData<int, Command, string[]>
        {
            // IQ timing
            { 25380, Command.On, new[] { Rc3Cfg(19, 34, 50, 10), Rc3(0x1000) } },
            // LX timing; Holiday is preceded by Unlock (10)
            { 90002, Command.VacationalMode, new[] { Rc3Cfg(14, 37, 54, 12), Rc3(0xA000), Rc3(0x7000) } },
        };

        [Theory]
        [MemberData(nameof(Encodings))]
        public async Task CommandIsEncodedByTheProductsProtocol(int typNr, Command cmd, string[] expected)
        {
            app.SelectProduct(typNr);
            Assert.Contains(cmd, Slots());
            Assert.Equal(expected, await Tap(typNr, cmd));
        }

        /// <summary>
        /// A product picked on the UI thread while a tap still awaits the gateway's sequence start waits for that tap,
        /// and both finish.
        /// </summary>
        [Fact]
        public void ProductPickedWhileATapIsUnderwayWaitsForIt()
        {
            app.Ready(41751);
            var done = new ManualResetEventSlim();
            new UiThread().Post(async _ =>
            {
                var tap = Main.SendCommand(Command.Off);
                app.SelectProduct(41751);
                await tap;
                done.Set();
            }, null);
            Assert.True(done.Wait(10000), "the UI thread is blocked");
        }

        /// <summary>
        /// A single thread that runs what is posted to it, as Android's main looper does.
        /// </summary>
        private class UiThread : SynchronizationContext
        {
            private readonly BlockingCollection<(SendOrPostCallback, object)> queue = new BlockingCollection<(SendOrPostCallback, object)>();

            public UiThread() => new Thread(() =>
            {
                SetSynchronizationContext(this);
                foreach (var (callback, state) in queue.GetConsumingEnumerable())
                {
                    callback(state);
                }
            }) { IsBackground = true }.Start();

            public override void Post(SendOrPostCallback d, object state) => queue.Add((d, state));
        }

        /// <summary>
        /// A disconnect clears the product's gateway; a tap then reaches nothing, and the failure is only logged.
        /// </summary>
        [Fact]
        public async Task NotConnected_NothingReachesTheGateway()
        {
            app.SelectProduct(41751);
            app.Connect();
            var settings = app.Get<SettingsViewModel>();
            settings.Gateways[0].DisconnectCommand.Execute(null);
            Assert.True(AppFixture.WaitUntil(() => !Main.IsConnected && Main.CurrentGateway == null && app.Get<GatewayManager>().Product.Gateway == null));
            app.ClearLog();
            await Main.SendCommand(Command.Off, CancellationToken.None, 0);
            Assert.Empty(app.GatewayWrites(0));
            Assert.Contains("Failed to send command", app.Lines);
            Assert.False(Main.IsBusy);
        }
    }
}

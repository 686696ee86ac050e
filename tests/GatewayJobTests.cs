/*
 * Checks the gateway connection life cycle and the app's settings file through the shared fixture.
 * The checks cover activity pause and resume suspending the gateway manager, scanning and
 * connecting from the settings view model, reconnecting to a stored gateway, switching and
 * renaming, and loading settings.json. The helpers Disconnect, Rescan and Resume bring the shared
 * state to a known point. They then wait for it to settle, because scan results and state changes
 * come after the calls return. Tests in the "App" collection run one at a time on the same
 * fixture. So any test that suspends resumes before it ends, and a replaced settings file is saved
 * again.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Selderex.Droid;
using Talralor.BleLibrary.Extention;
using Talralor.UniversalRemoteControlLibrary.Extension;
using Xunit;

namespace Selderex.Tests
{
    [Collection("App")]
    public class GatewayJobTests
    {
        private readonly AppFixture app;

        public GatewayJobTests(AppFixture app) => this.app = app;

        private MainViewModel Main => app.Get<MainViewModel>();

        /// <summary>
        /// The file the settings service writes; tests read its raw text to see what was persisted.
        /// </summary>
        private static string SettingsFile => Path.Combine(FileManager.GetPlatformDocumentsPath(), "settings.json");

        [Fact]
        public void BackgroundSuspendsTheGatewayAndForegroundResumesIt()
        {
            app.Connect();
            var host = (App)App.AppContext;
            // Both flags are cleared first, because a true flag left by an earlier test would make
            // the pause count as in-app navigation and not suspend.
            GatewayLifecycle.NewActivityWillBeOpened = GatewayLifecycle.NewActivityWillBeClosed = false;
            host.OnActivityPaused(App.UiDispatcher);
            Assert.True(Main.IsGatewayCenterManagerSuspended);
            // Suspension takes effect asynchronously, so the test waits for the gateway to reach
            // Unavailable.
            Assert.True(AppFixture.WaitUntil(() => Main.CurrentGateway.State == PeripheralState.Unavailable));
            Assert.False(Main.IsConnected);
            // Resumed so later tests on the shared fixture find a connected gateway.
            Resume(host);
        }

        /// <summary>
        /// Opening or closing one of the app's own screens pauses the current one without suspending;
        /// closing the main screen leaves the app, which suspends.
        /// </summary>
        [Theory]
        [InlineData("open", false)]
        [InlineData("close", false)]
        [InlineData("main", true)]
        public void Lifecycle_OnlyLeavingTheAppSuspends(string step, bool suspends)
        {
            app.Connect();
            var host = (App)App.AppContext;
            GatewayLifecycle.NewActivityWillBeOpened = GatewayLifecycle.NewActivityWillBeClosed = false;
            // Each step sets up what the next pause sees: opening a screen, finishing another
            // screen, or finishing the main screen.
            if (step == "open") FlowManager.OpenInfoActivity(App.UiDispatcher);
            else if (step == "close") new InfoActivity().Finish();
            else App.UiDispatcher.Finish();
            host.OnActivityPaused(App.UiDispatcher);
            Assert.Equal(suspends, Main.IsGatewayCenterManagerSuspended);
            // Whichever step ran, the pause leaves both flags false.
            Assert.False(GatewayLifecycle.NewActivityWillBeOpened || GatewayLifecycle.NewActivityWillBeClosed);
            if (suspends)
            {
                Assert.True(AppFixture.WaitUntil(() => Main.CurrentGateway.State == PeripheralState.Unavailable));
                Resume(host);
            }
            // Connected either because navigation never suspended or because Resume re-established
            // the link.
            Assert.True(Main.IsConnected);
        }

        [Fact]
        public void ScanConnectDisconnectAndReconnectToTheLastGateway()
        {
            var settings = app.Get<SettingsViewModel>();
            var appSettings = app.Get<AppSettingsService>();
            // Starts with no gateway and a fresh scan that lists at least two rows, so index 1
            // exists.
            Disconnect();
            Rescan(2);
            var updates = new ConcurrentQueue<bool>();
            // A concurrent queue, since PropertyChanged may be raised off the test thread while
            // the connect runs.
            settings.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == "IsUpdateInProgress") updates.Enqueue(settings.IsUpdateInProgress);
            };
            var row = settings.Gateways[1];
            // Lower-case text, the form the settings store and compare.
            var uuid = row.Gateway.Uuid.ToStringLower();
            row.ConnectCommand.Execute(null);
            Assert.True(AppFixture.WaitUntil(() => Main.IsConnected && row.IsConnected, 20000));
            Assert.Same(row.Gateway, Main.CurrentGateway);
            Assert.Equal(uuid, appSettings.LastGateway);
            Assert.Contains(uuid, File.ReadAllText(SettingsFile));
            // The update flag is raised once for the connect and cleared once.
            Assert.Equal(new[] { true, false }, updates.ToArray());
            Assert.Equal(Droid.Resource.Drawable.battery_100, BatteryIconMapper.GetIcon(Main.BatteryLevel));

            Disconnect();
            // LoadOrCreate reads the file, so this checks the stored value after the disconnect.
            Assert.Null(AppSettingsService.LoadOrCreate().LastGateway);

            // The gateway an earlier run stored is connected again as soon as a scan sees it.
            appSettings.LastGateway = uuid;
            // A count of 0 returns as soon as the scan restarts; the reconnect itself is awaited
            // next.
            Rescan(0);
            Assert.True(AppFixture.WaitUntil(() => Main.IsConnected, 20000));
            Assert.Equal(uuid, Main.CurrentGateway.Uuid.ToStringLower());
        }

        [Fact]
        public void Reconnect_NotWhenTheLastGatewayIsNotSeen()
        {
            Disconnect();
            // A UUID that no scanned gateway has.
            app.Get<AppSettingsService>().LastGateway = "ff000000-0000-0000-0000-000000000000";
            Rescan(2);
            // Expected to time out: after a second there is still no current gateway.
            Assert.False(AppFixture.WaitUntil(() => Main.CurrentGateway != null, 1000));
        }

        [Fact]
        public void Connect_TappingAnotherGatewaySwitchesTheConnection()
        {
            app.Connect();
            var settings = app.Get<SettingsViewModel>();
            var first = Main.CurrentGateway;
            // A second row is needed to have another gateway to tap.
            Assert.True(AppFixture.WaitUntil(() => settings.Gateways.Count > 1, 15000));
            var other = settings.Gateways.First(g => g.Gateway != first);
            other.ConnectCommand.Execute(null);
            Assert.True(AppFixture.WaitUntil(() => Main.IsConnected && Main.CurrentGateway == other.Gateway, 20000));
            // Switching drops the first gateway's link.
            Assert.Equal(PeripheralState.Unavailable, first.State);
        }

        [Fact]
        public async Task NoGateway_DisconnectAndRenameDoNothing()
        {
            Disconnect();
            // The log is cleared so the check on disconnect failures sees only this test's lines.
            app.ClearLog();
            app.Get<SettingsViewModel>().Disconnect();
            await Main.SetGatewayName("Office");
            Assert.True(AppFixture.WaitUntil(() => !Main.IsBusy));
            Assert.Null(Main.CurrentGateway);
            Assert.DoesNotContain(app.Lines, l => l.StartsWith("Failed to disconnect"));
        }

        [Fact]
        public async Task RenameChangesTheGatewayName()
        {
            app.Connect();
            var raised = false;
            // |= keeps the flag true once GatewayName was seen among the property changes.
            Main.PropertyChanged += (s, e) => raised |= e.PropertyName == nameof(MainViewModel.GatewayName);
            await Main.SetGatewayName("Office 2");
            Assert.Equal("Office 2", Main.CurrentGateway.Name);
            Assert.Equal("Office 2", Main.GatewayName);
            Assert.True(raised);
            Assert.False(Main.IsBusy);
        }

        [Fact]
        public void AllowScreenLockIsSavedInSettingsJson()
        {
            var appSettings = app.Get<AppSettingsService>();
            // Both values are written in turn, so a leftover value in the file cannot pass for
            // either.
            foreach (var allowLock in new[] { true, false })
            {
                appSettings.IsIdleTimerDisabled = allowLock;
                appSettings.Save();
                // Matches the exact serialized text with no space after the colon.
                Assert.Contains($"\"IsIdleTimerDisabled\":{(allowLock ? "true" : "false")}", File.ReadAllText(SettingsFile));
                Assert.Equal(allowLock, AppSettingsService.LoadOrCreate().IsIdleTimerDisabled);
            }
        }

        [Theory]
        [InlineData(null)]
        [InlineData("{ \"IsIdleTimerDisabled\": tru")]
        public void Settings_MissingOrCorruptFileGivesDefaults(string text)
        {
            try
            {
                // A null text tests a missing file; any other text tests a corrupt one.
                File.Delete(SettingsFile);
                if (text != null) File.WriteAllText(SettingsFile, text);
                var loaded = AppSettingsService.LoadOrCreate();
                Assert.False(loaded.IsIdleTimerDisabled);
                Assert.Null(loaded.LastGateway);
                Assert.Null(loaded.LastProduct);
                Assert.Empty(loaded.Connections);
            }
            finally
            {
                // Rewrites the file from the fixture's service so later tests find their settings
                // again.
                app.Get<AppSettingsService>().Save();
            }
        }

        /// <summary>
        /// Brings the app back to the foreground. Resume asks the simulated gateway to establish twice
        /// (mode change, then Establish()), so both runs are let end.
        /// </summary>
        private void Resume(App host)
        {
            var gateway = Main.CurrentGateway;
            var established = 0;
            // Counts each transition to Established; the resume produces two.
            EventHandler<PeripheralStateChangedEventArgs> count = (s, e) =>
            {
                if (e.NewState == PeripheralState.Established) Interlocked.Increment(ref established);
            };
            gateway.StateChanged += count;
            host.OnActivityResumed(App.UiDispatcher);
            Assert.False(Main.IsGatewayCenterManagerSuspended);
            // The wait's result is not asserted; IsConnected decides once the two runs end or 6000
            // ms pass.
            AppFixture.WaitUntil(() => established >= 2, 6000);
            gateway.StateChanged -= count;
            Assert.True(Main.IsConnected);
        }

        /// <summary>
        /// Disconnects as a tap on the connected row does, and waits until nothing is selected.
        /// </summary>
        private void Disconnect()
        {
            // Only a connected gateway is disconnected; the no-gateway test covers calling
            // Disconnect with nothing selected.
            if (Main.CurrentGateway != null)
            {
                app.Get<SettingsViewModel>().Disconnect();
            }
            // Cleared so the next scan does not reconnect on its own, which a stored gateway would
            // cause.
            app.Get<AppSettingsService>().LastGateway = null;
            Assert.True(AppFixture.WaitUntil(() => Main.CurrentGateway == null && !Main.IsConnected));
        }

        /// <summary>
        /// Leaves and re-enters the settings tab (a fresh scan); waits for count gateways.
        /// </summary>
        private void Rescan(int count)
        {
            var settings = app.Get<SettingsViewModel>();
            // Disappearing and then appearing again starts a fresh scan.
            settings.OnDisappearing();
            settings.OnAppearing();
            // With a count of 0 the condition holds at once, so only the scan restart happens.
            Assert.True(AppFixture.WaitUntil(() => settings.Gateways.Count >= count, 15000));
        }
    }
}

using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.Webkit;
using Selderex.Droid;
using Talralor.UniversalRemoteControlLibrary.Product;
using Xunit;

namespace Selderex.Tests
{
    /// <summary>
    /// The DALI screens as they hand over to MainViewModel; the telegrams the simulated gateway receives.
    /// </summary>
    [Collection("App")]
    public class DaliJobTests
    {
        private const int Basic = 90004, Comfort = 90005;
        private readonly AppFixture app;

        public DaliJobTests(AppFixture app) => this.app = app;

        private MainViewModel Main => app.Get<MainViewModel>();

        private static string Dali(int type, int customer, params int[] bytes) =>
            $"GW: Write DALI (Type::0x{type:X2} Customer Code:0x{customer:X2} \nCommands:{string.Concat(bytes.Select(b => b + " "))})";

        /// <summary>
        /// A Calbetra application telegram of the DALI products (customer code 130).
        /// </summary>
        private static string App2(params int[] bytes) => Dali(2, 0x82, bytes);

        private Task Send(Command cmd, int zone = 0) => Main.SendCommand(cmd, CancellationToken.None, zone);

        /// <summary>
        /// Zone page 2's On/Off (zone select 0x18 + 1), then the scenes dialog's Store 2 and Recall 3 (the library's
        /// codes with the application bit 0x80).
        /// </summary>
        [Fact]
        public async Task ZonePageOnOffAndScenesReachTheirZone()
        {
            app.Ready(Comfort);
            var zonePage = ZoneButtonConfigurator.CheckCommandsSupport(ZoneType.Specific).Values.Select(b => b.Command);
            Assert.Equal(new[] { Command.DimMinus, Command.DimPlus, Command.LightOnOff }, zonePage);
            await Send(Command.LightOnOff, 2);
            var scenes = new ScenesDialogFragment();
            await scenes.SaveScene(1);
            await scenes.RecallScene(2);
            Assert.Equal(new[] { App2(0x99, 0x9C), App2(0xE4), App2(0xDD) }, app.GatewayWrites(0));
        }

        [Fact]
        public async Task FactoryResetAndBurnInAreSent()
        {
            app.Ready(Basic);
            Assert.True(new[] { Command.FactoryReset, Command.BurnInOn, Command.BurnInOff }.All(Main.IsCommandSupported));
            await Main.SendCommand(Command.FactoryReset);
            await Main.SendCommand(Command.BurnInOn);
            await Main.SendCommand(Command.BurnInOff);
            Assert.Equal(new[] { App2(0xB7), App2(0xB9), App2(0xB8) }, app.GatewayWrites(0));
        }

        /// <summary>
        /// Open in build mode, zone 2, zone 3 as multizone, HVAC relay, Finished.
        /// </summary>
        [Fact]
        public async Task BuildZonesAssignsZonesMultizoneRelayAndFinishes()
        {
            app.Ready(Comfort);
            Assert.True(Main.IsDaliComfortSupported);
            await Send(Command.AssignZonesStart);
            await Send(Command.AssignZone, 2);
            await Send(Command.AssignZoneWithMultizone, 3);
            await Send(Command.AssignHlk);
            await Send(Command.AssignZonesFinish);
            Assert.Equal(new[] { App2(0xA2), App2(0x99), App2(0xEF), App2(0x8E, 0x98), App2(0xA1) }, app.GatewayWrites(0));
        }

        /// <summary>
        /// StatusActivity.GetStatusList: the request list for the product type.
        /// </summary>
        private string[] StatusList() =>
            Main.SelectedProduct.Type == ProductType.SG360PresenceMasterDuo24m ? StatusInfo.DuoStatusRequestList
            : Main.SelectedProduct.Type == ProductType.SG360PresenceDALIMasterComfort24m ? StatusInfo.ComfortStatusRequestList
            : StatusInfo.BasicStatusRequestList;

        /// <summary>
        /// Picks the request as the spinner does (its title), shows its page and sends it.
        /// </summary>
        private async Task<string> RequestStatus(string field)
        {
            var title = ((StatusInfo)typeof(StatusInfo).GetField(field).GetValue(null)).Text;
            Assert.Contains(title, StatusList());
            new WebView(null).LoadStatusPage(title);
            var si = StatusInfo.StatusDictionary[title];
            await Main.SendCommand(si.Cmd, CancellationToken.None, si.Zone ?? 0);
            return si.Page;
        }

        [Fact]
        public async Task StatusRequestShowsItsPageAndSendsTheZoneStatus()
        {
            app.Ready(Comfort);
            Assert.Equal(18, StatusList().Length);
            var page = await RequestStatus(nameof(StatusInfo.ZoneThree));
            Assert.Equal(Selderex.Data.ModelResources.GetHtml("status_zone1_4.html"), page);
            Assert.Contains("</style>", page);
            Assert.Contains($">{StatusInfo.ZoneThree.Text}<", page);
            Assert.Equal(new[] { App2(0x91, 0x9A) }, app.GatewayWrites(0));
        }

        /// <summary>
        /// Basic sends auto/semi-auto without its zone; calibration goes out as a broadcast-type telegram;
        /// the Duo gets its own request list and protocol.
        /// </summary>
        [Theory]
        [InlineData(Basic, nameof(StatusInfo.AutoSemiAutoDaylight), 2, new[] { 0x91, 0xE7 })]
        [InlineData(Comfort, nameof(StatusInfo.Calibration), 0, new[] { 0x11, 0x16 })]
        [InlineData(90006, nameof(StatusInfo.Channel1), 0, new[] { 0x12 })]
        public async Task StatusRequestIsEncodedPerProductFamily(int typNr, string field, int type, int[] bytes)
        {
            app.Ready(typNr);
            await RequestStatus(field);
            Assert.Equal(new[] { Dali(type, 0x82, bytes) }, app.GatewayWrites(0));
        }

        [Fact]
        public async Task EnOceanTeachInModeIsSent()
        {
            app.Ready(Comfort);
            await Send(Command.RfLearn);
            Assert.Equal(new[] { App2(0x92) }, app.GatewayWrites(0));
        }

        /// <summary>
        /// EnOcean zone teach starts with ZoneAutomaticOn, which no product's code table holds: the product rejects it,
        /// nothing reaches the gateway, the failure is logged and the link stays usable.
        /// </summary>
        [Fact]
        public async Task UnsupportedCommand_FailsInTheProductAndLeavesTheLinkUsable()
        {
            app.Ready(Comfort);
            await Main.EnOceanSendZoneCommand(3);
            Assert.Empty(app.GatewayWrites(0));
            Assert.Contains("Failed to send command", app.Lines);
            Assert.False(Main.IsBusy);
            await Send(Command.RfLearn);
            Assert.Single(app.GatewayWrites(0));
        }

        /// <summary>
        /// Zones 1 and 3 set, zone 2 left at 0: per set zone the announcing telegram, then opcode 2, address 0,
        /// length 3, the zone and the lux value little-endian.
        /// </summary>
        [Fact]
        public async Task LuxAtDeskSendsOneExtendedMessagePerSetZone()
        {
            app.Ready(Comfort);
            await Main.SendLuxLevelAtDesk(new ushort[] { 500, 0, 300 });
            var announce = Dali(3, 0x82, 0xCE, 0xFE);
            Assert.Equal(new[] { announce, Dali(3, 0x83, 2, 0, 3, 1, 0xF4, 1), announce, Dali(3, 0x83, 2, 0, 3, 3, 0x2C, 1) },
                app.GatewayWrites(0));
        }

        /// <summary>
        /// CommandFragment's DALI pager: the all-zones page plus 4 zone pages with DALI comfort, 3 without, none when
        /// the product has no zone commands; the first page's buttons as DaliZoneFragment.GetZoneInfo picks them.
        /// </summary>
        [Theory]
        [InlineData(90003, 1, new[] { Command.DimMinusAll, Command.DimPlusAll, Command.LightOnOffAll, Command.Test })]
        [InlineData(Basic, 4, new[] { Command.DimMinus, Command.DimPlus, Command.LightOnOff })]
        [InlineData(Comfort, 5, new[] { Command.DimMinus, Command.DimPlus, Command.LightOnOff })]
        public void ZonePagesPerDaliFamily(int typNr, int pages, Command[] firstPage)
        {
            app.SelectProduct(typNr);
            Assert.True(Main.IsDali);
            int zonesPages = Main.IsDaliComfortSupported ? 4 : 3;
            bool specific = ZoneButtonConfigurator.CheckCommandsSupport(ZoneType.Specific).Count > 0;
            Assert.Equal(pages, specific ? zonesPages + 1 : 1);
            var all = ZoneButtonConfigurator.CheckCommandsSupport(Main.IsDaliBroadcastSupported ? ZoneType.All : ZoneType.Specific);
            Assert.Equal(firstPage, all.Values.Select(b => b.Command));
        }
    }
}

/*
 * Checks the app's start with the licence locked: the fixture must resolve the simulator gateway
 * manager, an initially selected product and the current localization.
 */
using Selderex.Data;
using Selderex.Models.Gateways;
using Talralor.BleLibrary.Service;
using Xunit;

namespace Selderex.Tests
{
    [Collection("App")]
    public class StartTests
    {
        private readonly AppFixture app;

        public StartTests(AppFixture app) => this.app = app;

        [Fact]
        public void StartBuildsTheSimulatorBranchBehindTheLicenceCheck()
        {
            Assert.False(KeyManager.IsUnlocked);
            Assert.IsType<GatewayCenterManagerMock>(app.Get<IGatewayCenterManager>());
            Assert.NotNull(app.Get<MainViewModel>().SelectedProduct);
            Assert.NotNull(Localization.Current);
        }
    }
}

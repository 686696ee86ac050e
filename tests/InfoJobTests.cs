using System;
using System.Globalization;
using Selderex.Data;
using Selderex.Droid;
using Xunit;

namespace Selderex.Tests
{
    [Collection("App")]
    public class InfoJobTests
    {
        private readonly AppFixture app;

        public InfoJobTests(AppFixture app) => this.app = app;

        [Fact]
        public void DatasheetUrlOfTheSelectedProduct()
        {
            app.SelectProduct(25380);
            var url = OnDevice("de-CH", () => Utils.GetDatasheetUrl(App.UiDispatcher, app.Get<MainViewModel>().SelectedProduct.TypNr));
            Assert.Equal("http://www.vendor-ch.example/?jtap=t&s=25380", url);
        }

        /// <summary>
        /// German keeps the device country's site (ch where the country has none); English, French,
        /// Italian and Polish pick their own; outside ch 25380 and 25384 become the next id.
        /// </summary>
        [Theory]
        [InlineData("de-DE", 25380, "http://www.vendor-de.example/?jtap=t&s=25381")]
        [InlineData("de-LU", 25384, "http://www.vendor-ch.example/?jtap=t&s=25384")]
        [InlineData("en-CH", 25384, "http://en.vendor-de.example/?jtap=t&s=25385")]
        [InlineData("es-AT", 41751, "http://en.vendor-de.example/?jtap=t&s=41751")]
        [InlineData("it-IT", 25380, "http://fr.vendor-ch.example/?jtap=t&s=25380")]
        [InlineData("pl-DE", 25380, "http://pl.vendor-pl.example/?jtap=t&s=25381")]
        public void DatasheetUrl_PerLanguageAndCountry(string culture, int typNr, string expected)
        {
            Assert.Equal(expected, OnDevice(culture, () => Utils.GetDatasheetUrl(App.UiDispatcher, typNr)));
        }

        [Fact]
        public void InfoShowsTheCountrysContactAndOpensTheWebsite()
        {
            var contact = OnDevice("de-AT", () => Localization.GetContactInfo(Java.Util.Locale.Default.Country));
            Assert.Equal("www.lightvendor-at.example", contact.WebPage);
            Assert.Equal("+43 0000 000 00", contact.Phone);
            FlowManager.OpenSite(App.UiDispatcher);
            Assert.True(GatewayLifecycle.NewActivityWillBeOpened);
            GatewayLifecycle.NewActivityWillBeOpened = false;
        }

        /// <summary>
        /// Countries without their own contact (and a device without a country) get the Swiss one.
        /// </summary>
        [Theory]
        [InlineData("de-DE", "www.lightvendor-de.example")]
        [InlineData("pl-PL", "www.lightvendor-pl.example")]
        [InlineData("fr-CH", "www.lightvendor-ch.example")]
        [InlineData("", "www.lightvendor-ch.example")]
        public void Contact_PerCountry(string culture, string webPage)
        {
            Assert.Equal(webPage, OnDevice(culture, () => Localization.GetContactInfo(Java.Util.Locale.Default.Country)).WebPage);
        }

        /// <summary>
        /// Runs the call on a device set to the culture, with the app's language taken from it as at
        /// start; restores both afterwards.
        /// </summary>
        private static T OnDevice<T>(string culture, Func<T> call)
        {
            var culture0 = CultureInfo.CurrentCulture;
            var language0 = Localization.CurrentLanguage;
            try
            {
                CultureInfo.CurrentCulture = new CultureInfo(culture);
                Utils.InitializeLocalization();
                return call();
            }
            finally
            {
                CultureInfo.CurrentCulture = culture0;
                Localization.Initialize(language0);
            }
        }
    }
}

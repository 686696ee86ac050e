/*
 * Checks saved product configurations through the app's ProductSettingsManager. Configurations are
 * saved, listed per product type, e-mailed as a summary with attachments and deleted, and settings
 * are rendered as localized summaries. Imports of settings files go through
 * MainActivity.OnNewIntent, using a subclass whose ContentResolver returns the given text as the
 * opened stream. The store persists across tests, so each test builds unique names with a GUID and
 * reads counts or names relative to what is already there.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Android.Content;
using Newtonsoft.Json;
using Selderex.Data;
using Selderex.Droid;
using Talralor.UniversalRemoteControlLibrary.Product;
using Xunit;

namespace Selderex.Tests
{
    /// <summary>
    /// Saved configurations: save, load, delete and e-mail (the Comfort dialogs) and the .brg import.
    /// </summary>
    [Collection("App")]
    public class SettingsStoreTests
    {
        /// <summary>
        /// The Comfort product type used by the save/load dialogs and the Comfort file import.
        /// </summary>
        private const ProductType Comfort = ProductType.SG360PresenceDALIMasterComfort24m;

        private readonly AppFixture app;

        public SettingsStoreTests(AppFixture app) => this.app = app;

        /// <summary>
        /// Resolves the app's own manager on each access, so tests share its in-memory index with
        /// the running app.
        /// </summary>
        private ProductSettingsManager Settings => app.Get<ProductSettingsManager>();

        /// <summary>
        /// Appends a GUID in "N" format (32 hex digits, no hyphens), so names never collide with
        /// entries left by earlier runs.
        /// </summary>
        private static string Unique(string name) => name + Guid.NewGuid().ToString("N");

        [Fact]
        public void ConfigurationIsSavedListedEmailedAndDeleted()
        {
            // Starts from the stored Comfort preference and changes three fields so the saved
            // entry and the summary can be told apart.
            var s = Settings.LoadComfortPreference(Comfort);
            s.SensType = SensType.Sectors;
            s.Function = Mode.Corridor;
            s.DaylightControlActive = DaylightControl.Active;
            var name = Unique("Room");

            // Save dialog.
            s.Name = name;
            // Only non-built-in entries are saved as user configurations; the built-in default is
            // listed separately.
            s.IsBuiltin = false;
            Settings.SaveSettings(s);
            // Load dialog: the built-in default first, then the saved one with its comfort fields.
            var listed = Settings.LoadComfortSettingsList(Comfort);
            Assert.True(listed[0].IsBuiltin);
            var saved = listed.Single(c => c.Name == name);
            // Function is nullable, hence .Value; both comfort-only fields must survive the round
            // trip.
            Assert.Equal((Mode.Corridor, SensType.Sectors), (saved.Function.Value, saved.SensType));

            // E-mail: the summary shows what was chosen; the settings and the product image are attached.
            var text = SettingsLocalization.ToLocalizedString(s);
            // The UI dispatcher doubles as the Android Context, whose external cache directory
            // receives the attachments.
            var activity = (Context)App.UiDispatcher;
            FlowManager.SendEmail(activity, s, text, "90005.png");
            var L = Localization.Current;
            Assert.Contains($"- {L.SensSliderATitle}: ", text);
            Assert.Contains($"- {L.NightPresenceTitle}: ", text);
            // Summary lines have the form "- title: value" ending in a newline, so the check pins
            // both the chosen value and the line end.
            Assert.Contains($"- {L.DaylightControlActive}: {L.DaylightControlPickerActive}\n", text);
            var cache = activity.ExternalCacheDir.AbsolutePath;
            // The attached profile.brg is the settings serialized as JSON; reading it back as
            // ComfortSettings must give the saved name.
            Assert.Equal(name, JsonConvert.DeserializeObject<ComfortSettings>(File.ReadAllText(Path.Combine(cache, "profile.brg"))).Name);
            Assert.True(File.Exists(Path.Combine(cache, "90005.png")));

            // Remove.
            Settings.DeleteSettings(saved);
            Assert.DoesNotContain(Settings.LoadComfortSettingsList(Comfort), c => c.Name == name);
        }

        [Fact]
        public void SummaryShowsDetectionLedOn()
        {
            // A Standard setting with the detection LED set to IndicationOn must show the
            // localized On value in the summary.
            var s = new StandardSettings { TimeChannel1 = Time.T2min, DetectionLedCmd = Command.IndicationOn };
            var L = Localization.Current;
            Assert.Contains($"- {L.DetectionLed}: {L.On}\n", SettingsLocalization.ToLocalizedString(s));
        }

        [Fact]
        public void SavedIndexSurvivesANewRun()
        {
            var type = ProductType.SG4000;
            var first = new StandardSettings { Name = Unique("First"), ProductType = type };
            Settings.SaveSettings(first);

            // A new run saves before loading any list.
            var next = new ProductSettingsManager();
            var second = new StandardSettings { Name = Unique("Second"), ProductType = type };
            next.SaveSettings(second);

            var names = next.LoadStandardSettingsList(type).Select(s => s.Name).ToList();
            // Keep the app's own manager in step with the file for later tests.
            Settings.LoadStandardSettingsList(type);
            Assert.Contains(first.Name, names);
            Assert.Contains(second.Name, names);
        }

        [Theory]
        [InlineData(ProductType.SG360PresenceDALIMasterComfort24m, false)]
        [InlineData(ProductType.SG360PresenceDALIMasterBasic12m, true)]
        public void SavingKeepsOnlyTheFieldsOfTheProductShape(ProductType type, bool basic)
        {
            // Starts from Comfort defaults for every row, then relabels the product type, so the
            // saved shape depends only on the type.
            var s = ComfortSettings.GetDefaultSettings(ProductType.SG360PresenceDALIMasterComfort24m);
            (s.ProductType, s.Name, s.IsBuiltin) = (type, Unique("Shape"), false);
            Settings.SaveSettings(s);

            var saved = Settings.LoadComfortSettingsList(type).Single(c => c.Name == s.Name);
            // Deleted before the asserts, so the entry is gone from the store even if an assertion
            // then fails.
            Settings.DeleteSettings(saved);
            Assert.Equal(basic, saved.IsBasic);
            // The cast gives the conditional a nullable type; the Basic shape saves no relay,
            // while the Comfort shape keeps Relay.Light.
            Assert.Equal(basic ? null : (Relay?)Relay.Light, saved.Relay);
            Assert.Equal(LightLevel.Lux300, saved.Lux);
        }

        [Fact]
        public void BrgFileIsImportedUnderANumberedName()
        {
            var type = ProductType.SG3100;
            var room = new StandardSettings { Name = Unique("Room"), ProductType = type, LuxChannel1 = LightLevel.Lux150, TimeChannel1 = Time.T2min };
            Settings.SaveSettings(room);
            // The file content is the already saved settings, so each import clashes with an
            // existing name.
            var file = JsonConvert.SerializeObject(room);

            // Two imports of the same file produce " 1" and then " 2", giving three entries with
            // the original.
            new OpenedFile(file).Open();
            new OpenedFile(file).Open();

            var imported = Settings.LoadStandardSettingsList(type).Where(s => s.Name.StartsWith(room.Name)).ToList();
            Assert.Equal(new[] { room.Name, room.Name + " 1", room.Name + " 2" }, imported.Select(s => s.Name));
            // Numbering changes only the name; the imported light level stays Lux150.
            Assert.All(imported, s => Assert.Equal(LightLevel.Lux150, s.LuxChannel1));
        }

        [Fact]
        public void ComfortFileKeepsItsComfortFields()
        {
            var s = ComfortSettings.GetDefaultSettings(Comfort);
            (s.Name, s.IsBuiltin, s.ProductType, s.Function) = (Unique("Hall"), false, Comfort, Mode.Corridor);

            // An imported Comfort file must keep its comfort-only fields such as Function.
            new OpenedFile(JsonConvert.SerializeObject(s)).Open();

            Assert.Equal(Mode.Corridor, Settings.LoadComfortSettingsList(Comfort).Single(c => c.Name == s.Name).Function);
        }

        [Fact]
        public void MalformedFileIsIgnored()
        {
            // Counts existing SG3100 entries, which earlier tests may have added.
            var before = Settings.LoadStandardSettingsList(ProductType.SG3100).Count;

            // Truncated JSON must be ignored without adding an entry.
            new OpenedFile("{ \"Name\": \"Broken\", \"ProductType\": ").Open();

            Assert.Equal(before, Settings.LoadStandardSettingsList(ProductType.SG3100).Count);
        }

        /// <summary>
        /// The main screen receiving a content URI whose stream holds the given text.
        /// </summary>
        private class OpenedFile : MainActivity
        {
            private readonly Resolver resolver;

            public OpenedFile(string text) => resolver = new Resolver(text);

            /// <summary>
            /// MainActivity reads the opened file through this property, so the override feeds it
            /// the given text.
            /// </summary>
            public override ContentResolver ContentResolver => resolver;

            /// <summary>
            /// Delivers a view intent as if the app were already running and a file were opened
            /// into it.
            /// </summary>
            public void Open() => OnNewIntent(new ViewIntent());

            private class Resolver : ContentResolver
            {
                private readonly string text;

                public Resolver(string text) => this.text = text;

                /// <summary>
                /// Returns a fresh UTF-8 stream on every call, whatever the URI.
                /// </summary>
                public override Stream OpenInputStream(Android.Net.Uri uri) => new MemoryStream(Encoding.UTF8.GetBytes(text));
            }

            private class ViewIntent : Intent
            {
                public ViewIntent() : base(ActionView) { }

                /// <summary>
                /// Each read of Data returns a new URI whose only overridden member is its
                /// "content" scheme.
                /// </summary>
                public override Android.Net.Uri Data => new ContentUri();
            }

            private class ContentUri : Android.Net.Uri
            {
                public override string Scheme => "content";
            }
        }
    }
}

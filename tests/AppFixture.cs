using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.Runtime;
using CommonServiceLocator;
using Selderex.Droid;
using Selderex.Models.Gateways;
using Talralor.DotNETLibrary.Log;
using Talralor.UniversalRemoteControlLibrary.Product;
using Xunit;

namespace Selderex.Tests
{
    /// <summary>
    /// Starts the app once as Android does (App through its JNI constructor, OnCreate, MainActivity
    /// as the UI dispatcher), with its files in a fresh folder, and records every log line.
    /// </summary>
    public class AppFixture : ILogProvider
    {
        public static readonly string Home = Directory.CreateTempSubdirectory("selderex").FullName;

        public ConcurrentQueue<string> Lines { get; } = new ConcurrentQueue<string>();

        public AppFixture()
        {
            Environment.SetEnvironmentVariable("HOME", Home);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Home);
            Directory.CreateDirectory(Path.Combine(Home, "Documents"));
            var app = (App)Activator.CreateInstance(typeof(App), BindingFlags.Instance | BindingFlags.NonPublic, null,
                new object[] { IntPtr.Zero, JniHandleOwnership.DoNotTransfer }, null);
            app.OnCreate();
            App.UiDispatcher = new MainActivity();
            LogManager.LogProvider = this;
        }

        public void Write(LogLevel level, string logger, string message, Exception exception) => Lines.Enqueue(message);

        public T Get<T>() => ServiceLocator.Current.GetInstance<T>();

        /// <summary>
        /// Waits up to the timeout for the condition; returns its last value.
        /// </summary>
        public static bool WaitUntil(Func<bool> condition, int timeoutMs = 10000)
        {
            var until = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!condition() && DateTime.Now < until)
            {
                Thread.Sleep(20);
            }
            return condition();
        }

        /// <summary>
        /// Picks the product as the products screen does.
        /// </summary>
        public void SelectProduct(int typNr) =>
            Get<MainViewModel>().SelectedProduct = Get<ProductsRepository>().Products.Single(p => p.TypNr == typNr);

        /// <summary>
        /// Scans as the settings tab does and taps the first simulated gateway until it is connected.
        /// </summary>
        public void Connect()
        {
            var settings = Get<SettingsViewModel>();
            settings.OnAppearing();
            if (!Get<MainViewModel>().IsConnected)
            {
                Assert.True(WaitUntil(() => settings.Gateways.Count > 0), "no gateway found");
                settings.Gateways[0].ConnectCommand.Execute(null);
            }
            // The product gets the gateway in the Connected handler, just after IsConnected turns true.
            Assert.True(WaitUntil(() => Get<MainViewModel>().IsConnected && Get<GatewayManager>().Product.Gateway != null), "not connected");
        }

        /// <summary>
        /// Picks the product, connects and forgets the lines logged so far.
        /// </summary>
        public void Ready(int typNr)
        {
            SelectProduct(typNr);
            Connect();
            ClearLog();
        }

        /// <summary>
        /// Forgets the lines logged so far.
        /// </summary>
        public void ClearLog() => Lines.Clear();

        /// <summary>
        /// The gateway writes logged since the last ClearLog, waiting up to the timeout for at least count of them.
        /// </summary>
        public string[] GatewayWrites(int count = 1, int timeoutMs = 5000)
        {
            string[] Writes() => Lines.Where(l => l.StartsWith("GW: Write")).ToArray();
            WaitUntil(() => Writes().Length >= count, timeoutMs);
            return Writes();
        }
    }

    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }
}

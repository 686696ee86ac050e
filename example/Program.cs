// Does the Android host's part of the start: Android creates the [Application] class through its
// (IntPtr, JniHandleOwnership) constructor, calls OnCreate, then MainActivity becomes the UI
// dispatcher.
using System;
using System.Reflection;
using Android.Runtime;
using CommonServiceLocator;
using Selderex;
using Selderex.Data;
using Selderex.Droid;
using Selderex.Models.Gateways;
using Talralor.BleLibrary.Service;

var app = (App)Activator.CreateInstance(typeof(App), BindingFlags.Instance | BindingFlags.NonPublic, null,
    new object[] { IntPtr.Zero, JniHandleOwnership.DoNotTransfer }, null);
app.OnCreate();
App.UiDispatcher = new MainActivity();

var product = ServiceLocator.Current.GetInstance<MainViewModel>().SelectedProduct;
Console.WriteLine($"Language: {Localization.CurrentLanguage}");
Console.WriteLine($"Selected product: {product.Type} ({product.TypNr})");
Console.WriteLine($"Gateway manager: {ServiceLocator.Current.GetInstance<IGatewayCenterManager>().GetType().Name}");
Console.WriteLine($"BLE library key accepted: {KeyManager.IsUnlocked}");

/*
 * Gives Android fragments a view model fetched from the service locator, subscribing to its
 * PropertyChanged in OnCreate and detaching in OnDestroy, so subclasses only override
 * OnPropertyChanged and the focus hooks. Alongside, it builds a static table that maps technology
 * and mode enum values to button texts, a text colour resource and two drawable resources. The
 * static constructor fills every entry from the current localisation strings, joining lines with
 * newlines. Callers look entries up through Configs with the enum value as key.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Android.OS;
using Android.Support.V4.App;

namespace Selderex.Droid
{
    /// <summary>
    /// Base page that fetches the shared MainViewModel from the service locator and routes its
    /// property changes to OnPropertyChanged.
    /// </summary>
    public abstract class BaseFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Null until OnCreate assigns it, so subclasses must not read it earlier, for example in a
        /// constructor or field initialiser.
        /// </summary>
        protected MainViewModel ViewModel { get; private set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            // Android requires the base call; skipping it makes the framework throw when the
            // fragment is created.
            base.OnCreate(savedInstanceState);

            // Whether all pages share one instance depends on how MainViewModel is registered with
            // the locator; this line just asks for one.
            ViewModel = CommonServiceLocator.ServiceLocator.Current.GetInstance<MainViewModel>();
            // Removed again in OnDestroy, so the view model does not keep the fragment.
            ViewModel.PropertyChanged += OnPropertyChanged;
        }

        public override void OnDestroy()
        {
            // Relies on OnCreate having run, since ViewModel is only set there.
            ViewModel.PropertyChanged -= OnPropertyChanged;
            base.OnDestroy();
        }

        /// <summary>
        /// Does nothing by default; subclasses override it to react to view model changes.
        /// </summary>
        protected virtual void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {

        }

        /// <summary>
        /// Empty default hooks for subclasses; nothing in this class calls them.
        /// </summary>
        public virtual void PageInFocus() { }

        public virtual void PageOutOfFocus() { }
    }

    /// <summary>
    /// Button texts, colour and images for each sensor technology and each mode. TextShort is the
    /// short label, Text is the full description.
    /// </summary>
    public class TechnologyButtonConfig
    {
        /// <summary>
        /// Short label built as one text, a newline, then a second text; for PIR it is RedText1,
        /// newline, TechnologyPageTitle.
        /// </summary>
        public readonly string TextShort;
        /// <summary>
        /// Full description of three localised lines; for PIR it is RedText1, RedText2 and RedText3
        /// joined by newlines.
        /// </summary>
        public readonly string Text;
        /// <summary>
        /// Holds a framework colour resource id (White or Black), not a colour value, so it must be
        /// resolved through resources before use.
        /// </summary>
        public readonly int TextColorResId;
        /// <summary>
        /// Holds one of the ArrowNModeImage drawables.
        /// </summary>
        public readonly int BackgroundResId;
        /// <summary>
        /// Holds ArrowReflected or ArrowRegular.
        /// </summary>
        public readonly int ArrowResId;

        /// <summary>
        /// These public fields are not readonly, but Configs keeps the objects they held when the
        /// table was built, so reassigning a field later does not change what Configs returns.
        /// </summary>
        public static TechnologyButtonConfig PIR;
        public static TechnologyButtonConfig PIRonHFPIRoff;
        public static TechnologyButtonConfig HFandPIR;
        public static TechnologyButtonConfig HForPIR;
        public static TechnologyButtonConfig HF;

        /// <summary>
        /// Private, so mode configs are reachable only through Configs.
        /// </summary>
        private static TechnologyButtonConfig Auto;
        private static TechnologyButtonConfig SemiAuto;
        private static TechnologyButtonConfig Corridor;

        /// <summary>
        /// Keys are boxed enum values from two different enums, so look-ups must pass the enum
        /// value itself, not an int.
        /// </summary>
        public static readonly Dictionary<object, TechnologyButtonConfig> Configs;

        /// <summary>
        /// Texts are read from the localisation once, when the type is first used, so a later
        /// language change is not picked up.
        /// </summary>
        static TechnologyButtonConfig()
        {
            // Each technology entry pairs its first colour text with the shared page title for the
            // short label.
            PIR = new TechnologyButtonConfig(
                              Selderex.Data.Localization.Current.TechnologyPageRedText1 + "\n"
                              + Selderex.Data.Localization.Current.TechnologyPageTitle,
                              Selderex.Data.Localization.Current.TechnologyPageRedText1 + "\n"
                              + Selderex.Data.Localization.Current.TechnologyPageRedText2 + "\n"
                              + Selderex.Data.Localization.Current.TechnologyPageRedText3,
                              global::Android.Resource.Color.White,
                              Resource.Drawable.Arrow1ModeImage, Resource.Drawable.ArrowReflected);
            PIRonHFPIRoff = new TechnologyButtonConfig(
                              Selderex.Data.Localization.Current.TechnologyPageOrangeText1 + "\n"
                              + Selderex.Data.Localization.Current.TechnologyPageTitle,
                              Selderex.Data.Localization.Current.TechnologyPageOrangeText1 + "\n"
                              + Selderex.Data.Localization.Current.TechnologyPageOrangeText2 + "\n"
                              + Selderex.Data.Localization.Current.TechnologyPageOrangeText3,
                              global::Android.Resource.Color.White,
                              Resource.Drawable.Arrow2ModeImage, Resource.Drawable.ArrowReflected);
            // The only entry with black text and ArrowRegular; every other entry uses white text
            // and ArrowReflected.
            HFandPIR = new TechnologyButtonConfig(
                              Selderex.Data.Localization.Current.TechnologyPageWhiteText1 + "\n"
                              + Selderex.Data.Localization.Current.TechnologyPageTitle,
                              Selderex.Data.Localization.Current.TechnologyPageWhiteText1 + "\n"
                              + Selderex.Data.Localization.Current.TechnologyPageWhiteText2 + "\n"
                              + Selderex.Data.Localization.Current.TechnologyPageWhiteText3,
                              global::Android.Resource.Color.Black,
                              Resource.Drawable.Arrow4ModeImage, Resource.Drawable.ArrowRegular);
            HForPIR = new TechnologyButtonConfig(
                              Selderex.Data.Localization.Current.TechnologyPageGreenText1 + "\n"
                              + Selderex.Data.Localization.Current.TechnologyPageTitle,
                              Selderex.Data.Localization.Current.TechnologyPageGreenText1 + "\n"
                              + Selderex.Data.Localization.Current.TechnologyPageGreenText2 + "\n"
                              + Selderex.Data.Localization.Current.TechnologyPageGreenText3,
                              global::Android.Resource.Color.White,
                              Resource.Drawable.Arrow3ModeImage, Resource.Drawable.ArrowReflected);
            HF = new TechnologyButtonConfig(
                              Selderex.Data.Localization.Current.TechnologyPageBlueText1 + "\n"
                              + Selderex.Data.Localization.Current.TechnologyPageTitle,
                              Selderex.Data.Localization.Current.TechnologyPageBlueText1 + "\n"
                              + Selderex.Data.Localization.Current.TechnologyPageBlueText2 + "\n"
                              + Selderex.Data.Localization.Current.TechnologyPageBlueText3,
                              global::Android.Resource.Color.White,
                              Resource.Drawable.Arrow5ModeImage, Resource.Drawable.ArrowReflected);

            // The short label has a space before its newline, because the first interpolation ends
            // with a space; the full text adds Text3 as a third line.
            Auto = new TechnologyButtonConfig(
                              $"{Selderex.Data.Localization.Current.ModeButtonAutoText1} " + $"\n{Selderex.Data.Localization.Current.ModeButtonAutoText2}",
                              $"{Selderex.Data.Localization.Current.ModeButtonAutoText1} " + $"\n{Selderex.Data.Localization.Current.ModeButtonAutoText2}"
                              + $"\n{Selderex.Data.Localization.Current.ModeButtonAutoText3}", global::Android.Resource.Color.White,
                              Resource.Drawable.Arrow1ModeImage, Resource.Drawable.ArrowReflected);
            // Unlike Auto, the full text puts Text3 first, then Text1 and Text2.
            SemiAuto = new TechnologyButtonConfig(
                              $"{Selderex.Data.Localization.Current.ModeButtonSemiAutoText1} " + $"\n{Selderex.Data.Localization.Current.ModeButtonSemiAutoText2}",
                              $"{Selderex.Data.Localization.Current.ModeButtonSemiAutoText3} " + $"\n{Selderex.Data.Localization.Current.ModeButtonSemiAutoText1}"
                              + $"\n{Selderex.Data.Localization.Current.ModeButtonSemiAutoText2}", global::Android.Resource.Color.White,
                              Resource.Drawable.Arrow2ModeImage, Resource.Drawable.ArrowReflected);
            // Reuses Arrow3ModeImage, the same background as HForPIR, just as Auto shares
            // Arrow1ModeImage with PIR and SemiAuto shares Arrow2ModeImage with PIRonHFPIRoff.
            Corridor = new TechnologyButtonConfig(
                              $"{Selderex.Data.Localization.Current.ModeButtonCorridorText1} " + $"\n{Selderex.Data.Localization.Current.ModeButtonCorridorText2}", 
                              $"{Selderex.Data.Localization.Current.ModeButtonCorridorText3} " + $"\n{Selderex.Data.Localization.Current.ModeButtonCorridorText1}"
                              + $"\n{Selderex.Data.Localization.Current.ModeButtonCorridorText2}",
                              global::Android.Resource.Color.White,
                              Resource.Drawable.Arrow3ModeImage, Resource.Drawable.ArrowReflected);

            // Boxed enum keys compare by both type and value, so a Technology value and a Mode
            // value never collide even with equal numbers. The initialiser calls Add, so a
            // repeated key would throw inside the static constructor and make the type unusable.
            // Test and NoChange reuse the Auto object. Reading an absent key through the indexer
            // throws KeyNotFoundException.
            Configs = new Dictionary<object, TechnologyButtonConfig>()
            {
                {Talralor.UniversalRemoteControlLibrary.Product.Technology.PIR, PIR },
                {Talralor.UniversalRemoteControlLibrary.Product.Technology.PIRonHFPIRoff, PIRonHFPIRoff },
                {Talralor.UniversalRemoteControlLibrary.Product.Technology.HFandPIR, HFandPIR },
                {Talralor.UniversalRemoteControlLibrary.Product.Technology.HForPIR, HForPIR },
                {Talralor.UniversalRemoteControlLibrary.Product.Technology.HF, HF },

                {Talralor.UniversalRemoteControlLibrary.Product.Mode.Auto, Auto },
                {Talralor.UniversalRemoteControlLibrary.Product.Mode.SemiAuto, SemiAuto },
                {Talralor.UniversalRemoteControlLibrary.Product.Mode.Corridor, Corridor },
                {Talralor.UniversalRemoteControlLibrary.Product.Mode.Test, Auto },
                {Talralor.UniversalRemoteControlLibrary.Product.Mode.NoChange, Auto },
            };
        }

        /// <summary>
        /// Stores the values as given, with no null or range checks.
        /// </summary>
        public TechnologyButtonConfig(string textShort, string text, int textColorResId, int backgroundResId, int arrowResId)
        {
            // The fields are readonly, so an instance cannot change after construction.
            TextShort = textShort;
            Text = text;
            TextColorResId = textColorResId;
            BackgroundResId = backgroundResId;
            ArrowResId = arrowResId;
        }
    }
}

/*
 * Extension helpers for the Android layer: they parse enums from objects, show the soft keyboard,
 * load product images, turn a product's hex color into an Android Color, style technology or mode
 * buttons from a config table, and check preset radio buttons. Two lookup tables map light and
 * situation presets to radio button IDs, and CheckLightPreset and CheckSituationPreset read them.
 * The last helper asks the application's package manager whether any activity can resolve an
 * intent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Widget;
using Selderex.Data;
using Com.Nostra13.Universalimageloader.Core;


namespace Selderex.Droid
{
	public static class AndroidExtensions
	{

		/// <summary>
		/// Parses the object's ToString() text as a member name of T; text that names no member
		/// makes Enum.Parse throw.
		/// </summary>
		public static T ToEnum<T>(this object productObject) where T : struct
		{
			return (T)Enum.Parse(typeof(T), productObject.ToString());
		}

		private const long KeyboardDelay = 500;
		public static void ShowKeyboard(this Android.Views.View view)
		{
			// The keyboard request is queued on the view and runs KeyboardDelay (500 ms) later,
			// not at once.
			view.PostDelayed(() =>
			{
				var keyboard = view.Context.GetSystemService(Android.Content.Context.InputMethodService) as Android.Views.InputMethods.InputMethodManager;
				keyboard.ShowSoftInput(view, Android.Views.InputMethods.ShowFlags.Implicit);
			}, KeyboardDelay);
		}

		public static void DisplayProductImageFromAssets(this ImageLoader imageLoader, string imageName, ImageView imageView)
		{
			imageLoader.DisplayImage(string.Format("assets://{0}.png", imageName), imageView);
		}

		public static Bitmap GetModelResourcesImage(this ImageLoader imageLoader, string imageName, int height)
		{
			// The bytes are decoded twice: first only the bounds, to learn the stored height, then
			// the full bitmap scaled by a sample size.
			var imageBytes = ModelResources.ReadFile($"{ModelResources.ProductImageIdFromName(imageName)}.png");
			using (var options = new global::Android.Graphics.BitmapFactory.Options())
			{
				using (var optionsSize = new global::Android.Graphics.BitmapFactory.Options())
				{
					// get original size without loading if bitmap
					optionsSize.InJustDecodeBounds = true;
					global::Android.Graphics.BitmapFactory.DecodeByteArray(imageBytes, 0, imageBytes.Length, optionsSize);

					// calculate sample size from original and requested height
					options.InSampleSize = (int)Math.Round(optionsSize.OutHeight / (float)height);
				}
				// load bitmap at calculated size
				return global::Android.Graphics.BitmapFactory.DecodeByteArray(imageBytes, 0, imageBytes.Length, options);

			}
		}

		public static Color GetAndroidColor(this Talralor.UniversalRemoteControlLibrary.Product.ProductInfo product)
		{
			var colorVal = product.Color;
			// A value with no '#' gets one prefixed, so "F80" and "#F80" are handled alike.
			var colorValAsText = colorVal.LastIndexOf("#", StringComparison.Ordinal) < 0 ? $"#{colorVal}" : colorVal;

			switch (colorValAsText.Length)
			{
				case 4:
					{
						// Android reads only #RRGGBB, so each digit of #RGB is doubled.
						var c = colorValAsText;
						// Example: "#F80" becomes "#FF8800".
						return Color.ParseColor($"#{c[1]}{c[1]}{c[2]}{c[2]}{c[3]}{c[3]}");
					}

				case 7:
					{
						return Color.ParseColor(colorValAsText);
					}

				default:
					{
						// Any other length throws, for example "#FF8800AA", or an empty value that
						// has become just "#".
						throw new ArgumentOutOfRangeException($"Invalid color value {colorVal} is invalid. It should be a hex value of the form #RBG, #RRGGBB");
					}
			}
		}

		/// <summary>
		/// Keys are nullable so the nullable preset arguments can index the table directly;
		/// CheckLightPreset indexes it only when a value is present, and a value missing from the
		/// table would throw KeyNotFoundException.
		/// </summary>
		private static readonly Dictionary<Presets.Light?, int> LightToButtonId = new Dictionary<Presets.Light?, int>
		{
			{ Presets.Light.Fluorescent, Resource.Id.radioButton_light_fluo},
			{ Presets.Light.Bulb, Resource.Id.radioButton_light_bulb},
			{ Presets.Light.Led, Resource.Id.radioButton_light_led},
			{ Presets.Light.Impulse, Resource.Id.radioButton_light_impulse}
		};

		public static void ConfigureTechnologyOrMode(this Button button, object technologyOrMode, bool isShort = false)
		{
			TechnologyButtonConfig config;

			// A value with no entry in TechnologyButtonConfig.Configs leaves the button as it was.
			if (!TechnologyButtonConfig.Configs.TryGetValue(technologyOrMode, out config))
				return;
			var context = button.Context;
			var color = new Color(ContextCompat.GetColor(context, config.TextColorResId));
			var padding = context.Resources.GetDimensionPixelSize(Resource.Dimension.button_padding_horizontal);
			button.Text = isShort ? config.TextShort : config.Text;
			button.SetTextColor(color);
			button.SetBackgroundResource(config.BackgroundResId);
			button.SetPadding(padding, 0, padding, 0);
			// Only the end (right) drawable is set, to the config's arrow; the other three are
			// cleared.
			button.SetCompoundDrawablesWithIntrinsicBounds(0, 0, config.ArrowResId, 0);
		}

		private static readonly Dictionary<Presets.Situation?, int> SituationToButtonId = new Dictionary<Presets.Situation?, int> 
		{
			{ Presets.Situation.Outdoor, Resource.Id.radioButton_situation_outdoor},
			{ Presets.Situation.Garage, Resource.Id.radioButton_situation_garage},
			{ Presets.Situation.Staircase, Resource.Id.radioButton_situation_staircase},
			{ Presets.Situation.Office, Resource.Id.radioButton_situation_office}
		};

		public static void CheckLightPreset(this RadioGroupMultiline radioGroupMultiline, Presets.Light? lightPreset)
		{
			if (lightPreset.HasValue)
				radioGroupMultiline.CheckedButtonId = LightToButtonId[lightPreset];
		}

		public static void CheckSituationPreset(this RadioGroupMultiline radioGroupMultiline, Presets.Situation? situationPreset)
		{
			if (situationPreset.HasValue)
				radioGroupMultiline.CheckedButtonId = SituationToButtonId[situationPreset];
		}

		public static bool IsIntentCanBeHandled(this Android.Content.Intent intent)
		{
			// ResolveActivity returns null when no installed activity can take the intent, and
			// this turns that into false.
			return intent.ResolveActivity(App.AppContext.PackageManager) != null;
		}

	}
}

/*
 * Loads font files from the Fonts/ asset folder and keeps each Typeface in a static dictionary
 * keyed by file name, so each name is read from assets once per process and later calls return the
 * same object.
 */
using Android.Content;
using Android.Graphics;
using System.Collections.Generic;

namespace Selderex.Droid
{
	public static class FontCache
	{
		const string FontsPath = "Fonts/";
		static readonly Dictionary<string, Typeface> Typefaces;

		static FontCache()
		{
			Typefaces = new Dictionary<string, Typeface>();
		}

		public static Typeface GetFont(Context context, string fontName)
		{
			Typeface typeface;
			if (Typefaces.ContainsKey(fontName))
			{
				typeface = Typefaces[fontName];
			}
			else
			{
				Typefaces.Add(fontName, typeface = Typeface.CreateFromAsset(context.Assets, FontsPath + fontName));
			}
			return typeface;
		}
	}
}

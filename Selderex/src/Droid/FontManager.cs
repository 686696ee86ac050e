/*
 * Extension methods that apply a font from FontCache, either to a text view whose name comes from
 * the layout's fontName attribute, or to a Paint with an explicit file name.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Widget;

namespace Selderex.Droid
{
	public static class FontManager
	{
		/// <summary>
		/// Asset file names under the Fonts/ folder, usable as the fontName argument.
		/// </summary>
		public const string HelveticaCn = "HELVETICANEUELTPRO-CN.OTF";
		public const string HelveticaHvcn = "HELVETICANEUELTPRO-HVCN.OTF";

		/// <summary>
		/// Does nothing when the layout gives no fontName.
		/// </summary>
		public static void ApplyTypeface(this TextView textView, IAttributeSet attrs)
		{
			var attributes = textView.Context.ObtainStyledAttributes(attrs, Resource.Styleable.Typeface);
			string fontName = attributes.GetString(Resource.Styleable.Typeface_fontName);
			// The styled attributes are released as soon as the string is read and before any font
			// loading.
			attributes.Recycle();
			if (fontName != null)
			{
				textView.Typeface = FontCache.GetFont(textView.Context, fontName);
			}
		}

		public static void ApplyTypeface(this Paint paint, Context context, string fontName)
		{
			paint.SetTypeface(FontCache.GetFont(context, fontName));
		}
	}
}

/*
 * A TextView that, when inflated with attributes, takes its typeface from the layout's fontName
 * through FontManager; made from code with only a context, it keeps the default typeface.
 */
using Android.Content;
using Android.Util;
using Android.Widget;

namespace Selderex.Droid
{
	public class TypefaceTextView : TextView
	{
		public TypefaceTextView(Context context) : base(context) { }
		public TypefaceTextView(Context context, IAttributeSet attrs) : base(context, attrs) => Initialize(attrs);
		public TypefaceTextView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) => Initialize(attrs);

		void Initialize(IAttributeSet attrs)
		{
			this.ApplyTypeface(attrs);
		}
	}
}

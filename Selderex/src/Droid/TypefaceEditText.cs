/*
 * An EditText that applies a font through FontManager.ApplyTypeface, using the attributes it was
 * created with. Only the two constructors that receive an attribute set do this; the context-only
 * constructor keeps the default font.
 */
using Android.Content;
using Android.Util;
using Android.Widget;

namespace Selderex.Droid
{
	public class TypefaceEditText : EditText
	{
		public TypefaceEditText (Context context) : base (context)
		{
		}

		public TypefaceEditText (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			this.Initialize (attrs);
		}

		public TypefaceEditText (Context context, IAttributeSet attrs, int defStyle) : base (context, attrs, defStyle)
		{
			this.Initialize (attrs);
		}

		private void Initialize (IAttributeSet attrs)
		{
			FontManager.ApplyTypeface (this, attrs);
		}
	}
}

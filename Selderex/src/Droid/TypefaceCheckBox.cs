/*
 * CheckBox that passes its layout attributes to FontManager.ApplyTypeface; the context-only
 * constructor has no attributes and applies nothing.
 */
using Android.Content;
using Android.Util;
using Android.Widget;

namespace Selderex.Droid
{
	public class TypefaceCheckBox : CheckBox
	{
		public TypefaceCheckBox(Context context) : base(context)
		{
		}

		public TypefaceCheckBox(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Initialize(attrs);
		}

		public TypefaceCheckBox(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
			Initialize(attrs);
		}

		private void Initialize(IAttributeSet attrs)
		{
			FontManager.ApplyTypeface(this, attrs);
		}
	}
}

/*
 * Button that routes press and release to a handler instead of normal click handling. While the
 * button is clickable, Down, Up and Cancel are passed to OnTouch, and Pressed is set only on Down;
 * other actions, such as Move, are ignored. The base handler is never called, and the event is
 * consumed only when OnTouch is set.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Selderex.Droid
{
	public class TouchButton : Button
	{
		public EventHandler<View.TouchEventArgs> OnTouch;
		public TouchButton(Context context) : base(context)
		{
			Initialize();
		}

		public TouchButton(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Initialize();
		}

		public TouchButton(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
			Initialize();
		}

		private void Initialize()
		{
		}

		public override bool OnTouchEvent(MotionEvent e)
		{
			switch (e.Action)
			{
				case MotionEventActions.Up:
				case MotionEventActions.Down:
				case MotionEventActions.Cancel:
					{
						if (OnTouch != null && Clickable)
							OnTouch(this, new View.TouchEventArgs(false, e));

						if (Clickable)
							Pressed = (e.Action == MotionEventActions.Down);
						break;
					}
			}

			return OnTouch != null;
		}

	}
}

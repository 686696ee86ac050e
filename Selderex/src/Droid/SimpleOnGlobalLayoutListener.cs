/*
 * Adapts a .NET Action into a Java global layout listener; OnGlobalLayout runs the action on each
 * layout pass and does nothing when the action is null.
 */
using Android.Views;
using Java.Lang;
using System;

namespace Selderex.Droid
{
	public class SimpleOnGlobalLayoutListener : Java.Lang.Object, ViewTreeObserver.IOnGlobalLayoutListener
	{
		private readonly Action OnLayoutChange;
		public SimpleOnGlobalLayoutListener(Action onLayoutChange)
		{
			OnLayoutChange = onLayoutChange;
		}

		public void OnGlobalLayout()
		{
			OnLayoutChange?.Invoke();
		}
	}
}

/*
 * Posts an action to the UI thread through the app's UiDispatcher.
 */
using static Selderex.Droid.App;
using System;

namespace Selderex
{
	public static class Device
	{
		public static void BeginInvokeOnMainThread(Action action)
		{
			
			UiDispatcher.RunOnUiThread(action);
		}
	}
}

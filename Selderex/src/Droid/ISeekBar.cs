/*
 * A seek bar contract: it loads the list of selectable values and carries a name and the kind of
 * setting it adjusts.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Support.Percent;
using Android.Util;
using Android.Widget;
using Android.Views;

namespace Selderex.Droid
{
	public interface ISeekBar<T>
	{
		void InitValues(List<T> values);
		string Name { get; set; }
		ConfigType ConfigType { get; set; }
	}
}

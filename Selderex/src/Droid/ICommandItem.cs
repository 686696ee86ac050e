/*
 * A command item whose label text and that text's visibility can be read and set.
 */
using Android.Views;

namespace Selderex.Droid
{
	public interface ICommandItem
	{
		string Text { get; set; }
		ViewStates TextVisibility { get; set; }
	}
}

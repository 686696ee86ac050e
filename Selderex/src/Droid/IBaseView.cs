/*
 * The base view contract: a way to close the view, plus its Android context.
 */
using Android.Content;

namespace Selderex.Droid
{
	public interface IBaseView
	{
		void FinishView();

		Context ViewContext { get; }
	}
}

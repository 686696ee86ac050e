/*
 * Lets a dialog tell its host activity that the dialog has closed.
 */
namespace Selderex.Droid
{
	public interface DialogCloseListener
	{
		void HandleDialogClose (IBaseView view); 
	}
}

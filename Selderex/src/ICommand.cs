/*
 * A command contract: check whether the command can run, run it, and signal changes to that.
 */
using System;

namespace Selderex
{
	public interface ICommand
	{
		bool CanExecute (object parameter);

		void Execute (object parameter);

		event EventHandler CanExecuteChanged;
	}
}

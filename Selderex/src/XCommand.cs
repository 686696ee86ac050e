/*
 * Wraps an Action as an ICommand that is always executable and ignores its parameter;
 * CanExecuteChanged is never raised.
 */
using System;
using System.Windows.Input;

namespace Selderex
{
	public class XCommand : ICommand
	{
		private readonly Action action;

		public XCommand(Action action)
		{
			this.action = action;
		}

		public event EventHandler CanExecuteChanged;

		public bool CanExecute(object parameter)
		{
			return true;
		}

		public void Execute(object parameter)
		{
			action();
		}
	}
}

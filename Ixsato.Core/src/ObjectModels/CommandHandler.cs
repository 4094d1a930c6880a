/*
 * Implements ICommand by passing Execute and CanExecute to stored delegates; CanExecuteChanged
 * fires only when a caller, such as the update manager, invokes NotifyCanExecuteChanged.
 */
using System;
using System.Windows.Input;

namespace Ixsato.Core.ObjectModels
{
	/// <summary>
	/// Represents an ICommand implementation for use with the MVVM and/or <see cref="CommandUpdateManager"/>.
	/// </summary>
	public class CommandHandler : ICommand
    {
        public event EventHandler? CanExecuteChanged;
        
        protected Action<object> ExecuteAction { get; set; }
        protected Func<object, bool> CanExecuteFunction { get; set; }
        
        /// <summary>
        /// A null function leaves the command always executable.
        /// </summary>
        public bool CanExecute(object parameter)
            => CanExecuteFunction?.Invoke(parameter) ?? true;
        public void NotifyCanExecuteChanged()
            => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        public void Execute(object parameter)
            => ExecuteAction?.Invoke(parameter);

        public CommandHandler(Action<object> execute, Func<object, bool>? canExecute = null)
        {
            ExecuteAction = execute;
            CanExecuteFunction = canExecute;
        }

        /// <summary>
        /// The parameterless delegates are wrapped so that the command parameter is ignored; a null
        /// canExecute makes the check return true.
        /// </summary>
        public CommandHandler(Action execute, Func<bool>? canExecute = null)
        {
            ExecuteAction = (object o) => execute?.Invoke();
            CanExecuteFunction = (object o) => canExecute?.Invoke() ?? true;
        }
    }
}

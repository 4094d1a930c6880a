using System;
using System.Windows.Input;

namespace Ixsato.UI.WPF.Commands
{
    /// <summary>
    /// Command that runs an action and ignores the command parameter. Without a can-execute
    /// function it can always execute; WPF asks again whenever the command manager suggests it.
    /// </summary>
    public class ActionCommand : ICommand
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public ActionCommand(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        public bool CanExecute(object parameter) => _canExecute == null || _canExecute();

        public void Execute(object parameter) => _execute();
    }
}

using System;
using System.Windows.Input;

namespace Ixsato.UI.WPF
{
    /// <summary>
    /// Command that hands its parameter to an action and to its can-execute function; WPF asks
    /// again whenever the command manager suggests it. Without a can-execute function it can always execute.
    /// </summary>
    public class ParameterCommand : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Func<object, bool> _canExecute;

        public ParameterCommand(Action<object> execute, Func<object, bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        public bool CanExecute(object parameter) => _canExecute == null || _canExecute(parameter);

        public void Execute(object parameter) => _execute(parameter);
    }
}

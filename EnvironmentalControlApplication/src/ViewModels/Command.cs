using System;
using System.Windows.Input;

namespace EnvironmentalControlApplication.ViewModels
{
    /// <summary>
    /// A command that runs a delegate with the command parameter. Whether it can run is asked
    /// again whenever WPF re-queries commands (<see cref="CommandManager.RequerySuggested"/>).
    /// </summary>
    public class Command : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Predicate<object> _canExecute;

        public Command(Action<object> execute, Predicate<object> canExecute)
        {
            if (execute == null)
            {
                throw new ArgumentNullException(nameof(execute));
            }

            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }
}

using System;
using System.Windows.Input;

namespace EnvironmentalControlApplication.ViewModels
{
    /// <summary>
    /// A command that passes its parameter, cast to <typeparamref name="T"/>, to a delegate. It can always run.
    /// </summary>
    public class RelayCommand<T> : ICommand
    {
        private readonly Action<T> _execute;

        public RelayCommand(Action<T> execute)
        {
            if (execute == null)
            {
                throw new ArgumentNullException(nameof(execute));
            }

            _execute = execute;
        }

        /// <summary>
        /// Never raised, as the command can always run.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _execute((T)parameter);
        }
    }
}

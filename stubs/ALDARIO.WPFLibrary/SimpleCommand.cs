// Stand-in for the maker's library ALDARIO.WPFLibrary (no registry serves it): only the members
// that this program calls, written from its callers.
using System;
using System.Windows.Input;

namespace ALDARIO.WPFLibrary.Utils
{
    /// <summary>
    /// A command that is always enabled and runs the action it is given.
    /// </summary>
    public class SimpleCommand : ICommand
    {
        private readonly Action<object> _execute;

        public SimpleCommand(Action<object> execute)
        {
            _execute = execute;
        }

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
            _execute(parameter);
        }
    }
}

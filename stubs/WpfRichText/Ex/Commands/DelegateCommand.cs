// Stands in for WpfRichText's WpfRichText.Ex.Commands.DelegateCommand<T>.
using System;
using System.Windows.Input;

namespace WpfRichText.Ex.Commands
{
    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<T> execute;

        public DelegateCommand(Action<T> execute) { this.execute = execute; }

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter) { return true; }

        public void Execute(object parameter) { execute((T)parameter); }
    }
}

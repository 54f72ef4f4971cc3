// Stands in for Prism 4's DelegateCommand<T>.
using System;
using System.Windows.Input;

namespace Microsoft.Practices.Prism.Commands
{
    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<T> executeMethod;
        private readonly Func<T, bool> canExecuteMethod;

        public DelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod = null)
        {
            this.executeMethod = executeMethod;
            this.canExecuteMethod = canExecuteMethod;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(T parameter) { return canExecuteMethod == null || canExecuteMethod(parameter); }

        public void Execute(T parameter) { executeMethod(parameter); }

        public void RaiseCanExecuteChanged() { CanExecuteChanged?.Invoke(this, EventArgs.Empty); }

        bool ICommand.CanExecute(object parameter) { return CanExecute((T)parameter); }

        void ICommand.Execute(object parameter) { Execute((T)parameter); }
    }
}

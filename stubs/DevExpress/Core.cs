// Stands in for DevExpress 13.1's DevExpress.Xpf.Core: DXTabControl and DXTabItem on WPF's TabControl and TabItem, and its DelegateCommand<T>.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DevExpress.Xpf.Core
{
    // Only its own selection changes reach SelectionChanged handlers; those that bubble up from the
    // combo boxes and grids of its pages stop here, as they do with DevExpress editors.
    public class DXTabControl : TabControl
    {
        static DXTabControl()
        {
            EventManager.RegisterClassHandler(typeof(DXTabControl), SelectionChangedEvent, new SelectionChangedEventHandler((s, e) => { if (e.OriginalSource != s) e.Handled = true; }));
        }
    }

    public class DXTabItem : TabItem { }
}

namespace DevExpress.Xpf.Core.Commands
{
    public class DelegateCommand<T> : ICommand
    {
        readonly Action<T> executeMethod;
        public DelegateCommand(Action<T> executeMethod) { this.executeMethod = executeMethod; }
        public event EventHandler CanExecuteChanged { add { } remove { } }
        public bool CanExecute(object parameter) => true;
        public void Execute(object parameter) => executeMethod((T)parameter);
    }
}

using System.Windows;
using System.Windows.Controls;

namespace WnMModule.ChildWindow
{
    /// <summary>
    /// What the module's own search windows share: shown over the screen, whose content (the parent) is disabled
    /// meanwhile; a double-click in the grid goes to the screen's command.
    /// </summary>
    public class SearchOverlay : UserControl
    {
        public int BPId;
        UIElement _parent;

        public void SetParent(UIElement parent) { _parent = parent; }

        public void ShowHandlerDialog()
        {
            LoadRows();
            Visibility = Visibility.Visible;
            _parent.IsEnabled = false;
        }

        public void HideHandlerDialog()
        {
            Visibility = Visibility.Collapsed;
            _parent.IsEnabled = true;
        }

        /// <summary>Fills the grid when the window opens, for windows that load their own rows.</summary>
        protected virtual void LoadRows() { }

        protected void BtnClose_Click(object sender, RoutedEventArgs e) { HideHandlerDialog(); }
    }
}

using System.Windows;
using System.Windows.Controls;

namespace Common.CustomControls
{
    /// <summary>An overlay over the screen, bound to its view model; the view model shows it and hides it when done.</summary>
    public partial class ucSubmitWindow : UserControl
    {
        public ucSubmitWindow() { InitializeComponent(); }

        public void ShowHandlerDialog() { Visibility = Visibility.Visible; }

        public void HideHandlerDialog() { Visibility = Visibility.Collapsed; }

        void btnClose_Click(object sender, RoutedEventArgs e) { HideHandlerDialog(); }
    }
}

using System.Windows;
using System.Windows.Controls;

namespace Common.CustomControls
{
    public partial class ucChangeStatusWindow : UserControl
    {
        public ucChangeStatusWindow() { InitializeComponent(); }

        public void ShowHandlerDialog() { Visibility = Visibility.Visible; }

        public void HideHandlerDialog() { Visibility = Visibility.Collapsed; }
    }
}

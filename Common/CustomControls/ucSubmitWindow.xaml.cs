using System.Windows;
using System.Windows.Controls;

namespace Common.CustomControls
{
    public partial class ucSubmitWindow : UserControl
    {
        public ucSubmitWindow() { InitializeComponent(); }

        public void ShowHandlerDialog() { Visibility = Visibility.Visible; }

        public void HideHandlerDialog() { Visibility = Visibility.Collapsed; }
    }
}

using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Messaging;

namespace WnMModule.Views
{
    public partial class LicenseForPackagingView : UserControl
    {
        public LicenseForPackagingView()
        {
            InitializeComponent();
            cwPackerSearch.SetParent(LayoutRoot);
            // The view model names the field to focus; the fields carry those names.
            Messenger.Default.Register<string>(this, "LicenseForPackagingViewModel", name => (FindName(name) as UIElement)?.Focus());
        }
    }
}

using System.Windows.Controls;

namespace WnMModule.Views
{
    public partial class DuplicateLicenseView : UserControl
    {
        public DuplicateLicenseView()
        {
            InitializeComponent();
            cwActiveSearch.SetParent(MainPanel);
            cwSearch.SetParent(MainPanel);
        }
    }
}

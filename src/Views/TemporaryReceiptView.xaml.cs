using System.Windows.Controls;

namespace WnMModule.Views
{
    public partial class TemporaryReceiptView : UserControl
    {
        public TemporaryReceiptView() { InitializeComponent(); }
    }
}

using System.Windows;
using System.Windows.Controls;
using Common;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;

namespace WnMModule.ChildWindow
{
    public partial class cwPackerSearchView : UserControl
    {
        public int BPId;
        UIElement _parent;
        MasterWCFagent Agent = new MasterWCFagent();

        public cwPackerSearchView()
        {
            InitializeComponent();
        }

        public void SetParent(UIElement parent)
        {
            _parent = parent;
        }

        /// <summary>Fills the grid with the packer applications of the business process.</summary>
        public void PackerGetByBPId()
        {
            grdPacker.ItemsSource = null;
            returndbmlPackerSearchView result = Agent.PackerSearchViewGetByBPId(BPId);
            if (result.objdbmlStatus.StatusId == 1)
                grdPacker.ItemsSource = result.objdbmlPackerSearchView;
            else
                commonStatic.MessageBoxError(result.objdbmlStatus.Status);
        }

        public void ShowHandlerDialog()
        {
            Visibility = Visibility.Visible;
            _parent.IsEnabled = false;
        }

        public void HideHandlerDialog()
        {
            Visibility = Visibility.Collapsed;
            _parent.IsEnabled = true;
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            HideHandlerDialog();
        }
    }
}

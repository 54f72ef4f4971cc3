using System.Windows;
using System.Windows.Controls;
using Common.ServiceAgent.MasterWCFAgent;

namespace WnMModule.ChildWindow
{
    /// <summary>The licensed dealers of the office, for a renewal to start from one. Shown over the screen, whose content (the parent) is disabled meanwhile; a double-click in the grid goes to the screen's command.</summary>
    public partial class cwActiveDealerSearchView : UserControl
    {
        public int BPId;
        UIElement _parent;
        MasterWCFagent Agent = new MasterWCFagent();

        public cwActiveDealerSearchView()
        {
            InitializeComponent();
        }

        public void SetParent(UIElement parent) { _parent = parent; }

        public void DealerForRenewal()
        {
            wcfIFBDDealer.Query = Agent.DSDealerViewForRenewal();
            grdActiveDealer.ItemsSource = wcfIFBDDealer.Data;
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

        private void BtnClose_Click(object sender, RoutedEventArgs e) { HideHandlerDialog(); }
    }
}

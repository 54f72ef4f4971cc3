using Common.ServiceAgent.MasterWCFAgent;

namespace WnMModule.ChildWindow
{
    /// <summary>The licensed dealers of the office, for a renewal to start from one.</summary>
    public partial class cwActiveDealerSearchView : SearchOverlay
    {
        MasterWCFagent Agent = new MasterWCFagent();

        public cwActiveDealerSearchView()
        {
            InitializeComponent();
        }

        public void DealerForRenewal()
        {
            wcfIFBDDealer.Query = Agent.DSDealerViewForRenewal();
            grdActiveDealer.ItemsSource = wcfIFBDDealer.Data;
        }
    }
}

using Common.ServiceAgent.MasterWCFAgent;

namespace WnMModule.ChildWindow
{
    /// <summary>The dealer applications of the business process, for the screen to open one.</summary>
    public partial class cwDealerSearchView : SearchOverlay
    {
        MasterWCFagent Agent = new MasterWCFagent();

        public cwDealerSearchView()
        {
            InitializeComponent();
        }

        public void DealerGetByBPId()
        {
            wcfIFBDDealer.Query = Agent.DSDealerViewGetByBPId(BPId);
            grdDealer.ItemsSource = wcfIFBDDealer.Data;
        }
    }
}

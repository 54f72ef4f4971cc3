using System.Data.Services.Client;
using System.Windows.Controls;
using Common.WCFDataServiceRefrence;

namespace Common.CustomControls
{
    public partial class ucTrack : UserControl
    {
        public ucTrack() { InitializeComponent(); }

        public DataServiceQuery<edmxWorkFlowActivityView> DSQueryTrack { get; set; }

        public void LoadData(int bpId, int docId) { }
    }
}

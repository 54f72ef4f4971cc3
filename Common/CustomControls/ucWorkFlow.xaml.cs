using System.Windows.Controls;

namespace Common.CustomControls
{
    public partial class ucWorkFlow : UserControl
    {
        public ucWorkFlow() { InitializeComponent(); }

        public void SetWorkFlowByBPId(int bpId) { }

        public void SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(int bpId, int docId, int workFlowId, int docStatusId, int userId) { }
    }
}

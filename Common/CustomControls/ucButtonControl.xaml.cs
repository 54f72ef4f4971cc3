using System.Windows.Controls;

namespace Common.CustomControls
{
    public partial class ucButtonControl : UserControl
    {
        public ucButtonControl() { InitializeComponent(); }

        public bool IsBaseEdit { get; private set; }

        public void EnableDisableActionsPageLoad(int bpId, int workFlowId) { }

        public void EnableDisableActions(string key) { }
    }
}

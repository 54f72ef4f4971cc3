/*
 * Search window for packer applications. It loads nothing when opened, because LoadRows is not
 * overridden; its rows come only from PackerGetByBPId, which uses BPId.
 */
using Common;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;

namespace WnMModule.ChildWindow
{
    public partial class cwPackerSearchView : SearchOverlay
    {
        MasterWCFagent Agent = new MasterWCFagent();

        public cwPackerSearchView()
        {
            InitializeComponent();
        }

        /// <summary>Fills the grid with the packer applications of the business process.</summary>
        public void PackerGetByBPId()
        {
            // Cleared first, so a failed load leaves an empty grid rather than the previous rows.
            // Exceptions from the agent reach the caller.
            grdPacker.ItemsSource = null;
            returndbmlPackerSearchView result = Agent.PackerSearchViewGetByBPId(BPId);
            if (result.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                grdPacker.ItemsSource = result.objdbmlPackerSearchView;
            else
                commonStatic.MessageBoxError(result.objdbmlStatus.Status);
        }
    }
}

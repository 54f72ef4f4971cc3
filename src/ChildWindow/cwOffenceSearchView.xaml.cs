/*
 * Search window over the offence cases of BPId in the user's office. Its rows are loaded through
 * the LoadRows hook every time the overlay is shown.
 */
using System;
using System.Reflection;
using Common;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;

namespace WnMModule.ChildWindow
{
    /// <summary>The offence cases of the business process in the user's office; a double click on one opens it.</summary>
    public partial class cwOffenceSearchView : SearchOverlay
    {
        readonly MasterWCFagent Agent = new MasterWCFagent();

        public cwOffenceSearchView()
        {
            InitializeComponent();
        }

        protected override void LoadRows()
        {
            try
            {
                // BPId is an int field and defaults to 0, so the screen must set it before
                // ShowHandlerDialog; otherwise the query runs for 0.
                returndbmlOffenceSearchView result = Agent.OffenceSearchViewGetByBPIdOfficeId(BPId);
                // The grid is bound before the status is checked, so whatever the service returns
                // is shown even on failure. A failing status then appears as an information notice
                // rather than an error.
                grdOffenceSeach.ItemsSource = result.objdbmlOffenceSearchView;
                if (result.objdbmlStatus.StatusId != (int)EnumStatus.Success)
                    commonStatic.MessageBoxInformation(result.objdbmlStatus.Status);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
            }
        }
    }
}

/*
 * Search window over the office's duplicate licences, loaded by LoadRows each time the overlay is
 * shown. A success status replaces the grid's rows; any other status keeps the earlier rows and
 * shows the status text as an error. Exceptions are reported with the assembly, class and method
 * names.
 */
using System;
using System.Reflection;
using Common;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;

namespace WnMModule.ChildWindow
{
    public partial class cwDuplicateSearch : SearchOverlay
    {
        MasterWCFagent Agent = new MasterWCFagent();

        public cwDuplicateSearch() { InitializeComponent(); }

        /// <summary>Lists the office's duplicate licences.</summary>
        protected override void LoadRows()
        {
            try
            {
                returndbmlWMDuplicateLicense result = Agent.WMDuplicateLicenseGetByOfficeId();
                if (result.objdbmlStatus.StatusId == (int)EnumStatus.Success) grdDPSearch.ItemsSource = result.objdbmlWMDuplicateLicense;
                else commonStatic.MessageBoxError(result.objdbmlStatus.Status);
            }
            catch (Exception exc)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, GetType().Name, MethodBase.GetCurrentMethod().Name, exc.Message);
            }
        }
    }
}

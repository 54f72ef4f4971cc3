/*
 * Search window over the office's active licences. Each time the overlay opens, LoadRows fetches
 * them and binds the grid on a success status; on any other status the earlier rows stay and the
 * status text is shown as an error. Exceptions go to ExceptionHandleClass, so the window still
 * opens.
 */
using System;
using System.Reflection;
using Common;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;

namespace WnMModule.ChildWindow
{
    public partial class cwActiveDuplicateSearch : SearchOverlay
    {
        MasterWCFagent Agent = new MasterWCFagent();

        public cwActiveDuplicateSearch() { InitializeComponent(); }

        /// <summary>Lists the office's active licences.</summary>
        protected override void LoadRows()
        {
            try
            {
                returndbmlWMHeaderSearchView result = Agent.WMHeaderSearchViewGetActiveByOfficeId();
                if (result.objdbmlStatus.StatusId == (int)EnumStatus.Success) grdActiveWnMSearch.ItemsSource = result.objdbmlWMHeaderSearchView;
                else commonStatic.MessageBoxError(result.objdbmlStatus.Status);
            }
            catch (Exception exc)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, GetType().Name, MethodBase.GetCurrentMethod().Name, exc.Message);
            }
        }
    }
}

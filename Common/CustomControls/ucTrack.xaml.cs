/*
 * Shows the workflow activity rows of one document in a grid. LoadData asks the agent for a data
 * service query, and the DSQueryTrack setter runs it.
 */
using System;
using System.Data.Services.Client;
using System.Linq;
using System.Windows.Controls;
using Common.ServiceAgent.MasterWCFAgent;
using Common.WCFDataServiceRefrence;

namespace Common.CustomControls
{
    /// <summary>The workflow history of a document, read from the data feed.</summary>
    public partial class ucTrack : UserControl
    {
        DataServiceQuery<edmxWorkFlowActivityView> dsQueryTrack;

        public ucTrack() { InitializeComponent(); }

        /// <summary>The history shown; null clears the grid.</summary>
        public DataServiceQuery<edmxWorkFlowActivityView> DSQueryTrack
        {
            get { return dsQueryTrack; }
            set
            {
                dsQueryTrack = value;
                // The grid is emptied first, so a null or failing query never leaves the previous
                // document's history on screen.
                grdTrack.ItemsSource = null;
                try
                {
                    // ToList executes the query here, synchronously; an error it raises is shown
                    // to the user instead of being thrown.
                    if (value != null) grdTrack.ItemsSource = value.ToList();
                }
                catch (Exception ex)
                {
                    commonStatic.MessageBoxError(ex.Message);
                }
            }
        }

        public void LoadData(int bpId, int docId) { DSQueryTrack = new MasterWCFagent().DSWorkFlowActivityGetByBPIdDocId(bpId, docId); }
    }
}

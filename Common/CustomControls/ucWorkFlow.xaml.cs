/*
 * Draws the steps of a business process as bordered labels ordered by Sequence, highlights one of
 * them and writes a status line above them. Both public methods go through Show, which fetches the
 * steps asynchronously and rebuilds the panel in the callback.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Common.ServiceAgent.MasterWCFAgent;

namespace Common.CustomControls
{
    /// <summary>The steps of a business process, with the step where the document stands marked.</summary>
    public partial class ucWorkFlow : UserControl
    {
        public ucWorkFlow() { InitializeComponent(); }

        /// <summary>A new document: it starts at the first step.</summary>
        public void SetWorkFlowByBPId(int bpId) { Show(bpId, 0, "New document"); }

        public void SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(int bpId, int docId, int workFlowId, int docStatusId, int userId)
        {
            // Example: document 5 with status 24 and user 0 reads "Document 5: Approved, waiting
            // to be accepted"; any non-zero user id gives the "with user" text instead.
            Show(bpId, workFlowId, "Document " + docId + ": " + PropertyNameConverter.Name(docStatusId)
                + (userId == 0 ? ", waiting to be accepted" : ", with user " + userId));
        }

        void Show(int bpId, int workFlowId, string status)
        {
            new MasterWCFagent().WorkFlowGetByBPId(bpId, (s, e) =>
            {
                pnlSteps.Children.Clear();
                txtStatus.Text = status;
                var steps = e.Error == null && e.Result != null && e.Result.objdbmlWorkFlow != null ? e.Result.objdbmlWorkFlow.OrderBy(w => w.Sequence).ToList() : null;
                // On an error or an empty list the panel stays cleared and only the status text
                // shows.
                if (steps == null || steps.Count == 0) return;
                // A workFlowId of 0 highlights the step with the lowest sequence, as for a new
                // document.
                int current = workFlowId == 0 ? steps[0].WorkFlowId : workFlowId;
                foreach (var step in steps)
                    pnlSteps.Children.Add(new Border
                    {
                        Margin = new Thickness(2), Padding = new Thickness(6, 2, 6, 2), BorderBrush = Brushes.Gray, BorderThickness = new Thickness(1),
                        Background = step.WorkFlowId == current ? Brushes.LightGreen : Brushes.Transparent,
                        Child = new TextBlock { Text = step.Sequence + ". " + step.WorkFlowName }
                    });
            });
        }
    }
}

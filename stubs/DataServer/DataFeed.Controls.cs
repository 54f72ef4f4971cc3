// Stand-in for the server's OData feed: the workflow history of documents.
using System.Linq;
using Common.SmartePDSService;
using Common.WCFDataServiceRefrence;

namespace DataServer
{
    public partial class FeedSource
    {
        /// <summary>History rows, each with the business process and the name of its step.</summary>
        public IQueryable<edmxWorkFlowActivityView> edmxWorkFlowActivityView
        {
            get
            {
                var steps = server.Table<dbmlWorkFlow>().ToList();
                var rows = Set<dbmlWorkFlowActivityView, edmxWorkFlowActivityView>().ToList();
                foreach (var row in rows)
                {
                    var step = steps.FirstOrDefault(w => w.WorkFlowId == row.WorkFlowId);
                    if (step != null) { row.BPId = step.BPId; row.WorkFlowName = step.WorkFlowName; }
                }
                return rows.AsQueryable();
            }
        }
    }
}

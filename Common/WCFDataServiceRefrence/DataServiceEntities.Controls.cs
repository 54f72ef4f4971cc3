/*
 * Describes one row of the data feed's workflow activity set, keyed by WorkFlowActivityId. Each
 * row ties a business process and a document to a workflow, with its status, activity, user and
 * remark.
 */
using System.Data.Services.Common;

namespace Common.WCFDataServiceRefrence
{
    [DataServiceKey("WorkFlowActivityId")]
    public class edmxWorkFlowActivityView
    {
        public int WorkFlowActivityId { get; set; }
        public int BPId { get; set; }
        public int DocId { get; set; }
        public int WorkFlowId { get; set; }
        public string WorkFlowName { get; set; }
        public int StatusPropertyId { get; set; }
        public int ActivityPropId { get; set; }
        public int UserId { get; set; }
        public string Remark { get; set; }
    }
}

/*
 * Fetches a business process's document type links through a completed handler, reads and inserts
 * document rows and reads addresses synchronously, and builds a data service query over one
 * document's workflow history.
 */
using System;
using System.Data.Services.Client;
using System.Linq;
using Common.SmartePDSService;
using Common.WCFDataServiceRefrence;

namespace Common.ServiceAgent.MasterWCFAgent
{
    public partial class MasterWCFagent
    {
        public void DocumentTypeLinkGetByBusinessProcessId(int bpId, EventHandler<DocumentTypeLinkGetByBusinessProcessIdCompletedEventArgs> completed)
        {
            Raise(s => s.DocumentTypeLinkGetByBusinessProcessId(bpId), completed);
        }

        /// <summary>
        /// Synchronous like its neighbours, so a service exception reaches the caller directly
        /// rather than a handler.
        /// </summary>
        public returndbmlDocument DocumentGetByBPIdDocId(int bpId, int docId) { return Service.DocumentGetByBPIdDocId(bpId, docId); }

        public returndbmlDocument DocumentInsert(dbmlDocument row) { return Service.DocumentInsert(row); }

        public returndbmlAddressMasters AddressMastersGetByStateId(int stateId) { return Service.AddressMastersGetByStateId(stateId); }

        /// <summary>The workflow history of a document, oldest first.</summary>
        public DataServiceQuery<edmxWorkFlowActivityView> DSWorkFlowActivityGetByBPIdDocId(int bpId, int docId)
        {
            // Nothing is fetched here: the filter and ordering run on the server when the caller
            // executes or enumerates the query, and the document is picked by bpId and docId
            // together.
            return (DataServiceQuery<edmxWorkFlowActivityView>)new DataServiceEntities().Set<edmxWorkFlowActivityView>()
                .Where(a => a.BPId == bpId && a.DocId == docId).OrderBy(a => a.WorkFlowActivityId);
        }
    }
}

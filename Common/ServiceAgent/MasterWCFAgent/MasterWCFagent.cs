/*
 * Holds what the partial agent shares: the service contract read from ServiceChannel, the Raise
 * helper that the handler-style methods use, and fresh data service contexts. Synchronous methods
 * return the service's value or let its exception through. Raise methods catch the exception and
 * put it in the handler's arguments. Office and user ids come from SecurityInfoClient at each
 * call.
 */
using System;
using System.Data.Services.Client;
using System.Linq;
using Common.SmartePDSService;
using Common.WCFDataServiceRefrence;

namespace Common.ServiceAgent.MasterWCFAgent
{
    /// <summary>The agent of the server's master operations; each screen's operations are in its own part.</summary>
    public partial class MasterWCFagent
    {
        /// <summary>
        /// Read anew on every access, so assigning ServiceChannel.Current later redirects all
        /// following calls. While it is null, synchronous calls throw NullReferenceException and
        /// Raise calls report that exception as Error.
        /// </summary>
        ISmartePDSService Service { get { return ServiceChannel.Current; } }

        /// <summary>
        /// Passes this agent as sender, so every handler sees the agent, not ServiceChannel, as its
        /// source.
        /// </summary>
        void Raise<TArgs, TResult>(Func<ISmartePDSService, TResult> call, EventHandler<TArgs> handler) where TArgs : CompletedEventArgs<TResult>
        {
            ServiceChannel.Raise(call, handler, this);
        }

        /// <summary>
        /// Returns a new context on each call. The caller owns it, and it shares no tracked
        /// entities with the DS queries, which each make their own.
        /// </summary>
        public DataServiceContext GetDataServiceClient() { return new DataServiceEntities(); }

        public returndbmlBusinessProcess BusinessProcessGetAll() { return Service.BusinessProcessGetAll(); }

        public void WorkFlowGetByBPId(int bpId, EventHandler<WorkFlowGetByBPIdCompletedEventArgs> completed)
        {
            Raise(s => s.WorkFlowGetByBPId(bpId), completed);
        }

        /// <summary>The elements the signed-in user may use at a step.</summary>
        public returndbmlBPWFElementLinkView ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(int bpId, int workFlowId)
        {
            return Service.ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(bpId, workFlowId, SecurityInfoClient.OfficeId, SecurityInfoClient.UserId);
        }

        public DateTime GetServerDate() { return Service.GetServerDate(); }

        /// <summary>
        /// Same server call as the synchronous overload; the service still runs on this thread, and
        /// only the handler may run later.
        /// </summary>
        public void GetServerDate(EventHandler<GetServerDateCompletedEventArgs> completed) { Raise(s => s.GetServerDate(), completed); }

        public returndbmlEmployee EmployeeGetByEmployeeId(int employeeId) { return Service.EmployeeGetByEmployeeId(employeeId); }

        public DataServiceQuery<edmxEmployee> DSEmployeeGetByDesignationIdOfficeId(int designationId, int officeId)
        {
            return (DataServiceQuery<edmxEmployee>)new DataServiceEntities().Set<edmxEmployee>().Where(e => e.DesignationId == designationId && e.OfficeId == officeId);
        }

        public void MastersCollectionGetByBusinessProcessId(int bpId, EventHandler<MastersCollectionGetByBusinessProcessIdCompletedEventArgs> completed)
        {
            Raise(s => s.MastersCollectionGetByBusinessProcessId(bpId), completed);
        }

        public DataServiceQuery<edmxMastersCollection> DSMasterCollectionGetByBusinessProcessId(int bpId)
        {
            return (DataServiceQuery<edmxMastersCollection>)new DataServiceEntities().Set<edmxMastersCollection>().Where(m => m.BusinessProcessId == bpId);
        }

        public dbmlStatus SMSLogInsert(returndbmlSMS sms) { return Service.SMSLogInsert(sms); }

        public void SMSLogGetByBPIdDocIdSMSNo(int bpId, int docId, int smsNo, EventHandler<SMSLogGetByBPIdDocIdSMSNoCompletedEventArgs> completed)
        {
            Raise(s => s.SMSLogGetByBPIdDocIdSMSNo(bpId, docId, smsNo), completed);
        }

        /// <summary>Whether the next receipt of the office's receipt book can still be issued.</summary>
        public returndbmlStatus WMCheckDuplicateReceiptFromWMJumpingStartReceiptNo()
        {
            return Service.WMCheckDuplicateReceiptFromWMJumpingStartReceiptNo(SecurityInfoClient.OfficeId);
        }
    }
}

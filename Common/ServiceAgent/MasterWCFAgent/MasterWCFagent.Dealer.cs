/*
 * Handles dealer rows with synchronous insert, edit and delete, lookups that report through a
 * completed handler, and two data service queries over the dealer view, one by business process
 * and one for renewal in the signed-in user's office.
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
        public returndbmlDealer DealerInsert(returndbmlDealer dealer) { return Service.DealerInsert(dealer); }

        public returndbmlDealer DealerEdit(returndbmlDealer dealer) { return Service.DealerEdit(dealer); }

        public returndbmlStatus DealerDelete(int dealerId) { return Service.DealerDelete(dealerId); }

        public void DealerGetByDealerId(int dealerId, EventHandler<DealerGetByDealerIdCompletedEventArgs> completed)
        {
            Raise(s => s.DealerGetByDealerId(dealerId), completed);
        }

        /// <summary>The applicant and addresses last registered under a registration number.</summary>
        public void DealerManufecturerRepairerViewGetByApplicantRegNo(int applicantRegNo, EventHandler<DealerManufecturerRepairerViewGetByApplicantRegNoCompletedEventArgs> completed)
        {
            Raise(s => s.DealerManufecturerRepairerViewGetByApplicantRegNo(applicantRegNo), completed);
        }

        public DataServiceQuery<edmxDealerView> DSDealerViewGetByBPId(int bpId)
        {
            // Each query gets a new DataServiceEntities context, so none shares entity tracking
            // with another query or with GetDataServiceClient.
            return (DataServiceQuery<edmxDealerView>)new DataServiceEntities().Set<edmxDealerView>().Where(d => d.BPId == bpId);
        }

        /// <summary>The dealers of the office whose licence is approved: those that a renewal can start from.</summary>
        public DataServiceQuery<edmxDealerView> DSDealerViewForRenewal()
        {
            // Both values are read once, when this method runs, so the query keeps this office and
            // status even if the signed-in office changes before it is executed.
            int officeId = SecurityInfoClient.OfficeId, approved = CommonHardCodeFunctions.GetFinalWorkFlowTypeId();
            return (DataServiceQuery<edmxDealerView>)new DataServiceEntities().Set<edmxDealerView>().Where(d => d.OfficeId == officeId && d.StatusPropertyId == approved);
        }
    }
}

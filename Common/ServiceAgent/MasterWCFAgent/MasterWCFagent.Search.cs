/*
 * Finds WM headers for a business process, either as data service queries that run only when
 * enumerated or as synchronous lookups by acknowledgement, licence or receipt number. Renewal
 * lookups take both a process and its parent process, so licences from either one match.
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
        public DataServiceQuery<edmxWMHeaderSearchView> DSWMHeaderSearchViewGetByBPId(int bpId)
        {
            return (DataServiceQuery<edmxWMHeaderSearchView>)new DataServiceEntities().Set<edmxWMHeaderSearchView>().Where(h => h.BPId == bpId);
        }

        /// <summary>The applications of the business process made from the first date through the whole last day.</summary>
        public DataServiceQuery<edmxWMHeaderSearchView> DSWMHeaderSearchViewGetByBPIdFromDateToDate(int bpId, DateTime fromDate, DateTime toDate)
        {
            // The range is half-open on whole days. A fromDate of 14:30 on day 3 and a toDate of
            // 09:00 on day 5 become day 3 at 00:00 up to, but not including, day 6 at 00:00, so
            // all of day 5 is kept. A toDate before fromDate matches nothing, and a toDate on the
            // last representable day makes AddDays throw.
            DateTime from = fromDate.Date, to = toDate.Date.AddDays(1);
            return (DataServiceQuery<edmxWMHeaderSearchView>)new DataServiceEntities().Set<edmxWMHeaderSearchView>().Where(h => h.BPId == bpId && h.ApplicationDate >= from && h.ApplicationDate < to);
        }

        /// <summary>The active licences of the registration process or of the renewal/alteration process itself.</summary>
        public DataServiceQuery<edmxWMHeaderRenewalView> DSWMHeaderRenewalViewGetByBPId(int parentBpId, int bpId)
        {
            // Here the order is parentBpId then bpId, while the synchronous renewal lookups below
            // take bpId then parentBpId; when both ids are equal the filter covers one process.
            return (DataServiceQuery<edmxWMHeaderRenewalView>)new DataServiceEntities().Set<edmxWMHeaderRenewalView>().Where(h => h.BPId == parentBpId || h.BPId == bpId);
        }

        public returndbmlWMHeaderSearchView WMHeaderSearchViewGetByBPIdAckId(int bpId, int ackId) { return Service.WMHeaderSearchViewGetByBPIdAckId(bpId, ackId); }

        public returndbmlWMHeaderSearchView WMHeaderSearchViewGetByBPIdLicenseNo(int bpId, string licenseNo) { return Service.WMHeaderSearchViewGetByBPIdLicenseNo(bpId, licenseNo); }

        public returndbmlWMHeaderSearchView WMHeaderSearchViewGetByBPIdReceiptNo(int bpId, string receiptNo) { return Service.WMHeaderSearchViewGetByBPIdReceiptNo(bpId, receiptNo); }

        public returndbmlWMHeaderRenewalView WMHeaderRenewalViewGetByBPIdAckId(int bpId, int parentBpId, int ackId) { return Service.WMHeaderRenewalViewGetByBPIdAckId(bpId, parentBpId, ackId); }

        public returndbmlWMHeaderRenewalView WMHeaderRenewalViewGetByBPIdLicenseNo(int bpId, int parentBpId, string licenseNo) { return Service.WMHeaderRenewalViewGetByBPIdLicenseNo(bpId, parentBpId, licenseNo); }

        public returndbmlWMHeaderRenewalView WMHeaderRenewalViewGetByBPIdReceiptNo(int bpId, int parentBpId, string receiptNo) { return Service.WMHeaderRenewalViewGetByBPIdReceiptNo(bpId, parentBpId, receiptNo); }
    }
}

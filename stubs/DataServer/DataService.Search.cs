// Stand-in for the server's stamping and sealing search views: rows built from the stored W&M headers.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Common;
using Common.SmartePDSService;

namespace DataServer
{
    public partial class DataService
    {
        public returndbmlWMHeaderSearchView WMHeaderSearchViewGetByBPIdAckId(int bpId, int ackId) { return SearchView(h => h.BPId == bpId && h.DocumentNo == ackId); }

        public returndbmlWMHeaderSearchView WMHeaderSearchViewGetByBPIdLicenseNo(int bpId, string licenseNo) { return SearchView(h => h.BPId == bpId && Convert.ToString(h.LicenseNo) == licenseNo); }

        public returndbmlWMHeaderSearchView WMHeaderSearchViewGetByBPIdReceiptNo(int bpId, string receiptNo) { return SearchView(h => h.BPId == bpId && h.ReceiptNo == receiptNo); }

        public returndbmlWMHeaderRenewalView WMHeaderRenewalViewGetByBPIdAckId(int bpId, int parentBpId, int ackId) { return RenewalView(bpId, parentBpId, h => h.DocumentNo == ackId); }

        public returndbmlWMHeaderRenewalView WMHeaderRenewalViewGetByBPIdLicenseNo(int bpId, int parentBpId, string licenseNo) { return RenewalView(bpId, parentBpId, h => Convert.ToString(h.LicenseNo) == licenseNo); }

        public returndbmlWMHeaderRenewalView WMHeaderRenewalViewGetByBPIdReceiptNo(int bpId, int parentBpId, string receiptNo) { return RenewalView(bpId, parentBpId, h => h.ReceiptNo == receiptNo); }

        /// <summary>A licence is active once its header's newest history row carries the final (approved) status.</summary>
        public bool Approved(int bpId, int wmHeaderId)
        {
            return DocumentActivity(bpId, wmHeaderId).Any(a => a.StatusPropertyId == CommonHardCodeFunctions.GetFinalWorkFlowTypeId());
        }

        returndbmlWMHeaderSearchView SearchView(Func<dbmlWMHeader, bool> match)
        {
            return new returndbmlWMHeaderSearchView { objdbmlStatus = Success(), objdbmlWMHeaderSearchView = HeaderRows<dbmlWMHeaderSearchView>(match) };
        }

        /// <summary>Active licences of the registration process, or of the renewal/alteration process itself (a renewed licence renews again).</summary>
        returndbmlWMHeaderRenewalView RenewalView(int bpId, int parentBpId, Func<dbmlWMHeader, bool> match)
        {
            var rows = HeaderRows<dbmlWMHeaderRenewalView>(h => (h.BPId == parentBpId || h.BPId == bpId) && match(h) && Approved(h.BPId, h.WMHeaderId));
            return new returndbmlWMHeaderRenewalView { objdbmlStatus = Success(), objdbmlWMHeaderSearchView = rows };
        }

        /// <summary>The matching headers as view rows: properties of the same name are copied.</summary>
        ObservableCollection<T> HeaderRows<T>(Func<dbmlWMHeader, bool> match) where T : new()
        {
            var rows = new ObservableCollection<T>();
            foreach (dbmlWMHeader header in Select(match))
            {
                var row = new T();
                foreach (var property in typeof(T).GetProperties()) property.SetValue(row, typeof(dbmlWMHeader).GetProperty(property.Name).GetValue(header, null), null);
                rows.Add(row);
            }
            return rows;
        }
    }
}

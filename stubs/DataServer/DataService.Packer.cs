// Stand-in for the department's server: the packer licence operations.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Common;
using Common.SmartePDSService;

namespace DataServer
{
    /// <summary>Which address belongs to which packer application.</summary>
    public partial class DataService
    {
        static returndbmlPacker PackerFailure(string message) { return new returndbmlPacker { objdbmlStatus = Failure(message) }; }

        /// <summary>Stores a new application with its address; without activity rows it starts the workflow at the first step, held by its creator.</summary>
        public returndbmlPacker PackerInsert(returndbmlPacker packer)
        {
            if (packer == null || packer.objdbmlPacker == null || packer.objdbmlPacker.Count == 0) return PackerFailure("No packer to save.");
            var row = packer.objdbmlPacker[0];
            if (!Table<dbmlWorkFlow>().Any(w => w.BPId == row.BPId)) return PackerFailure("Workflow not found.");
            Insert(row, "PackerId");
            row.AcknowledgementId = row.PackerId;
            Edit(row, "PackerId");
            SaveAddresses(row.BPId, row.PackerId, packer.objdbmlAddress);
            if (packer.objdbmlWorkFlowActivityView != null && packer.objdbmlWorkFlowActivityView.Count > 0) AddActivity(row.PackerId, packer.objdbmlWorkFlowActivityView);
            else OpenAtFirstStep(row.BPId, row.PackerId, row.OfficeId, row.CreateId ?? 0);
            return new returndbmlPacker { objPKTable = new dbmlPKTable { PKTableId = row.PackerId }, objdbmlStatus = Success() };
        }

        /// <summary>Replaces the application and its address and writes the activity rows it carries; a payment gets the office's next receipt number, a licence the next licence number.</summary>
        public returndbmlPacker PackerEdit(returndbmlPacker packer)
        {
            if (packer == null || packer.objdbmlPacker == null || packer.objdbmlPacker.Count == 0) return PackerFailure("No packer to save.");
            var row = packer.objdbmlPacker[0];
            if (!Table<dbmlPacker>().Any(p => p.PackerId == row.PackerId)) return PackerFailure("Packer not found.");
            if (row.PaymentDate != null && string.IsNullOrEmpty(row.PaymentReceiptNo))
            {
                row.PaymentReceiptNo = IssueReceiptNo(row.OfficeId);
                if (row.PaymentReceiptNo == null) return PackerFailure("No receipt number left in the office's receipt book.");
            }
            if (row.LicenseIssueDate != null && row.LicenseNo == null)
                row.LicenseNo = (Table<dbmlPacker>().Max(p => p.LicenseNo) ?? 0) + 1;
            Edit(row, "PackerId");
            SaveAddresses(row.BPId, row.PackerId, packer.objdbmlAddress);
            AddActivity(row.PackerId, packer.objdbmlWorkFlowActivityView);
            return new returndbmlPacker { objPKTable = new dbmlPKTable { PKTableId = row.PackerId }, objdbmlStatus = Success() };
        }

        public returndbmlStatus PackerDelete(int packerId)
        {
            var row = Table<dbmlPacker>().FirstOrDefault(p => p.PackerId == packerId);
            if (row == null) return new returndbmlStatus { objdbmlStatus = Failure("Packer not found.") };
            DeleteDocumentParts(row.BPId, packerId);
            Delete<dbmlPacker>(p => p.PackerId == packerId);
            return new returndbmlStatus { objdbmlStatus = Success() };
        }

        /// <summary>The application, its addresses and where it stands; its status is that of its newest activity.</summary>
        public returndbmlPacker PackerGetByPackerId(int packerId)
        {
            var rows = Select<dbmlPacker>(p => p.PackerId == packerId);
            if (rows.Count == 0) return PackerFailure("Packer not found.");
            var activity = DocumentActivity(rows[0].BPId, packerId);
            if (activity.Count > 0) rows[0].StatusPropertyId = activity[0].StatusPropertyId;
            return new returndbmlPacker { objdbmlPacker = rows, objdbmlAddress = Addresses(rows[0].BPId, packerId), objdbmlWorkFlowActivityView = activity, objdbmlStatus = Success() };
        }

        public returndbmlPackerSearchView PackerSearchViewGetByBPId(int bpId)
        {
            var rows = new ObservableCollection<dbmlPackerSearchView>(Select<dbmlPacker>(p => p.BPId == bpId).Select(p => new dbmlPackerSearchView { PackerId = p.PackerId, ApplicantRegNo = p.ApplicantRegNo, ApplicantName = p.ApplicantName, ApplicationDate = p.ApplicationDate, LicenseNo = p.LicenseNo }));
            return new returndbmlPackerSearchView { objdbmlPackerSearchView = rows, objdbmlStatus = Success() };
        }
    }
}

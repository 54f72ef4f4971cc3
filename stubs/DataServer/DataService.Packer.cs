// Stand-in for the department's server: the packer licence operations.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Common;
using Common.SmartePDSService;

namespace DataServer
{
    /// <summary>Which address belongs to which packer application.</summary>
    public class PackerAddress
    {
        public int PackerId { get; set; }
        public int AddressId { get; set; }
    }

    public partial class DataService
    {
        static returndbmlPacker PackerFailure(string message) { return new returndbmlPacker { objdbmlStatus = Failure(message) }; }

        /// <summary>Stores a new application with its address; without activity rows it starts the workflow at the first step, held by its creator.</summary>
        public returndbmlPacker PackerInsert(returndbmlPacker packer)
        {
            if (packer == null || packer.objdbmlPacker == null || packer.objdbmlPacker.Count == 0) return PackerFailure("No packer to save.");
            var row = packer.objdbmlPacker[0];
            var first = Select<dbmlWorkFlow>(w => w.BPId == row.BPId).OrderBy(w => w.Sequence).FirstOrDefault();
            if (first == null) return PackerFailure("Workflow not found.");
            Insert(row, "PackerId");
            row.AcknowledgementId = row.PackerId;
            Edit(row, "PackerId");
            SavePackerAddresses(row.PackerId, packer.objdbmlAddress);
            var activity = packer.objdbmlWorkFlowActivityView;
            if (activity == null || activity.Count == 0)
                activity = new ObservableCollection<dbmlWorkFlowActivityView> { new dbmlWorkFlowActivityView { WorkFlowId = first.WorkFlowId, StatusPropertyId = CommonHardCodeFunctions.GetOpenStatus(), ActivityPropId = CommonHardCodeFunctions.GetAcceptActivityId(), OfficeId = row.OfficeId, UserId = row.CreateId ?? 0, Active = true } };
            SavePackerActivity(row.PackerId, activity);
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
            SavePackerAddresses(row.PackerId, packer.objdbmlAddress);
            SavePackerActivity(row.PackerId, packer.objdbmlWorkFlowActivityView);
            return new returndbmlPacker { objPKTable = new dbmlPKTable { PKTableId = row.PackerId }, objdbmlStatus = Success() };
        }

        void SavePackerAddresses(int packerId, IEnumerable<dbmlAddress> addresses)
        {
            foreach (var address in addresses ?? Enumerable.Empty<dbmlAddress>())
                if (address.AddressId == 0 || !Edit(address, "AddressId"))
                {
                    Insert(address, "AddressId");
                    Table<PackerAddress>().Add(new PackerAddress { PackerId = packerId, AddressId = address.AddressId });
                }
        }

        void SavePackerActivity(int packerId, IEnumerable<dbmlWorkFlowActivityView> rows)
        {
            foreach (var row in rows ?? Enumerable.Empty<dbmlWorkFlowActivityView>())
            {
                row.DocId = packerId;
                Insert(row, "WorkFlowActivityId");
            }
        }

        public returndbmlStatus PackerDelete(int packerId)
        {
            var row = Table<dbmlPacker>().FirstOrDefault(p => p.PackerId == packerId);
            if (row == null) return new returndbmlStatus { objdbmlStatus = Failure("Packer not found.") };
            var addressIds = Table<PackerAddress>().Where(l => l.PackerId == packerId).Select(l => l.AddressId).ToList();
            Delete<dbmlAddress>(a => addressIds.Contains(a.AddressId));
            Delete<PackerAddress>(l => l.PackerId == packerId);
            Delete<dbmlWorkFlowActivityView>(a => a.DocId == packerId && BPIdOfStep(a.WorkFlowId) == row.BPId);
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
            var addressIds = Table<PackerAddress>().Where(l => l.PackerId == packerId).Select(l => l.AddressId).ToList();
            return new returndbmlPacker { objdbmlPacker = rows, objdbmlAddress = Select<dbmlAddress>(a => addressIds.Contains(a.AddressId)), objdbmlWorkFlowActivityView = activity, objdbmlStatus = Success() };
        }

        public returndbmlPackerSearchView PackerSearchViewGetByBPId(int bpId)
        {
            var rows = new ObservableCollection<dbmlPackerSearchView>(Select<dbmlPacker>(p => p.BPId == bpId).Select(p => new dbmlPackerSearchView { PackerId = p.PackerId, ApplicantRegNo = p.ApplicantRegNo, ApplicantName = p.ApplicantName, ApplicationDate = p.ApplicationDate, LicenseNo = p.LicenseNo }));
            return new returndbmlPackerSearchView { objdbmlPackerSearchView = rows, objdbmlStatus = Success() };
        }
    }
}

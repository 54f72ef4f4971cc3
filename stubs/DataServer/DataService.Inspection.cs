// Stand-in for the department's server: the inspection, payment and licence operations.
using System.Collections.ObjectModel;
using System.Linq;
using Common.SmartePDSService;

namespace DataServer
{
    public partial class DataService
    {
        public returndbmlEquipementView EquipementViewGetByBPId(int bpId)
        {
            return new returndbmlEquipementView { objdbmlEquipementView = Select<dbmlEquipementView>(e => e.BPId == bpId), objdbmlStatus = Success() };
        }

        /// <summary>The inspection rows of an application of the office, with where the application stands.</summary>
        public returndbmlWMInspection WMInspectionGetByWMHeaderIdAckId(int wmHeaderId, int ackId, int bpId, int officeId)
        {
            if (!Table<dbmlWMHeader>().Any(h => h.WMHeaderId == wmHeaderId && h.DocumentNo == ackId && h.OfficeId == officeId))
                return new returndbmlWMInspection { objdbmlStatus = Failure("Application not found.") };
            return new returndbmlWMInspection { objdbmlWMInspection = Select<dbmlWMInspection>(i => i.WMHeaderId == wmHeaderId), objdbmlWorkFlowActivityView = DocumentActivity(bpId, wmHeaderId), objdbmlStatus = Success() };
        }

        /// <summary>Saves the header and its inspection rows as sent: new rows are added, rows left out are removed.</summary>
        public returndbmlWMHeader WMInspectionEditAll(returndbmlWMHeader header)
        {
            var row = header == null || header.objdbmlWMHeader == null ? null : header.objdbmlWMHeader.FirstOrDefault();
            if (row == null || !Edit(row, "WMHeaderId")) return new returndbmlWMHeader { objdbmlStatus = Failure("Application not found.") };
            var rows = header.objdbmlWMInspection ?? new ObservableCollection<dbmlWMInspection>();
            Delete<dbmlWMInspection>(i => i.WMHeaderId == row.WMHeaderId && !rows.Any(r => r.WMInspectionId == i.WMInspectionId));
            foreach (var item in rows)
            {
                item.WMHeaderId = row.WMHeaderId;
                if (item.WMInspectionId == 0 || !Edit(item, "WMInspectionId")) Insert(item, "WMInspectionId");
            }
            return WMHeaderSaved(row, header.objdbmlWorkFlowActivityView);
        }

        /// <summary>Saves the payment and licence details; the first payment takes the office's next receipt number and the next licence number.</summary>
        public returndbmlWMHeader WMHeaderEditForPayment(returndbmlWMHeader header)
        {
            var row = header == null || header.objdbmlWMHeader == null ? null : header.objdbmlWMHeader.FirstOrDefault();
            if (row == null || !Table<dbmlWMHeader>().Any(h => h.WMHeaderId == row.WMHeaderId)) return new returndbmlWMHeader { objdbmlStatus = Failure("Application not found.") };
            if (string.IsNullOrEmpty(row.ReceiptNo) && (row.ReceiptNo = IssueReceiptNo(row.OfficeId)) == null)
                return new returndbmlWMHeader { objdbmlStatus = Failure("No receipt number left in the receipt book.") };
            if (row.LicenseNo == null) row.LicenseNo = Table<dbmlWMHeader>().Max(h => h.LicenseNo ?? 0) + 1;
            Edit(row, "WMHeaderId");
            return WMHeaderSaved(row, header.objdbmlWorkFlowActivityView);
        }

        /// <summary>Saves the payment of an offence; the first payment takes the office's next receipt number.</summary>
        public returndbmlOffence OffenceEditForPayment(returndbmlOffence offence)
        {
            var row = offence == null || offence.objdbmlOffence == null ? null : offence.objdbmlOffence.FirstOrDefault();
            if (row == null || !Table<dbmlOffence>().Any(o => o.OffenceId == row.OffenceId)) return new returndbmlOffence { objdbmlStatus = Failure("Offence not found.") };
            if (string.IsNullOrEmpty(row.PaymentReceiptNo) && (row.PaymentReceiptNo = IssueReceiptNo(row.OfficeId)) == null)
                return new returndbmlOffence { objdbmlStatus = Failure("No receipt number left in the receipt book.") };
            Edit(row, "OffenceId");
            AddActivity(row.OffenceId, offence.objdbmlWorkFlowActivityView);
            return new returndbmlOffence { objdbmlOffence = Select<dbmlOffence>(o => o.OffenceId == row.OffenceId), objdbmlWorkFlowActivityView = DocumentActivity(row.BPId, row.OffenceId), objdbmlStatus = Success() };
        }

        returndbmlWMHeader WMHeaderSaved(dbmlWMHeader row, ObservableCollection<dbmlWorkFlowActivityView> activity)
        {
            AddActivity(row.WMHeaderId, activity);
            return new returndbmlWMHeader
            {
                objdbmlWMHeader = Select<dbmlWMHeader>(h => h.WMHeaderId == row.WMHeaderId),
                objdbmlWMInspection = Select<dbmlWMInspection>(i => i.WMHeaderId == row.WMHeaderId),
                objdbmlWorkFlowActivityView = DocumentActivity(row.BPId, row.WMHeaderId),
                objdbmlStatus = Success()
            };
        }
    }
}

// Stand-in for the department's server: offence cases, their offence lines and the offender's address.
using System.Collections.ObjectModel;
using System.Linq;
using Common;
using Common.SmartePDSService;

namespace DataServer
{
    public partial class DataService
    {
        /// <summary>Stores a new case with its lines and address, numbered by its id, at the first step of its workflow, held by its creator.</summary>
        public returndbmlOffence OffenceInsert(returndbmlOffence offence)
        {
            var row = offence == null || offence.objdbmlOffence == null ? null : offence.objdbmlOffence.FirstOrDefault();
            if (row == null) return new returndbmlOffence { objdbmlStatus = Failure("No offence to save.") };
            Insert(row, "OffenceId");
            row.DocumentNo = row.OffenceId;
            Edit(row, "OffenceId");
            SaveOffenceParts(offence, row);
            OpenAtFirstStep(row.BPId, row.OffenceId, row.OfficeId, row.CreateId ?? 0);
            return new returndbmlOffence { objdbmlOffence = offence.objdbmlOffence, objdbmlPKTable = new dbmlPKTable { PKTableId = row.OffenceId }, objdbmlStatus = Success() };
        }

        /// <summary>Replaces a case, its lines and address, and writes the activity rows it carries.</summary>
        public returndbmlOffence OffenceEdit(returndbmlOffence offence)
        {
            var row = offence == null || offence.objdbmlOffence == null ? null : offence.objdbmlOffence.FirstOrDefault();
            if (row == null || !Edit(row, "OffenceId")) return new returndbmlOffence { objdbmlStatus = Failure("Offence not found.") };
            SaveOffenceParts(offence, row);
            AddActivity(row.OffenceId, offence.objdbmlWorkFlowActivityView);
            return new returndbmlOffence { objdbmlOffence = offence.objdbmlOffence, objdbmlStatus = Success() };
        }

        public returndbmlStatus OffenceDelete(int offenceId)
        {
            var row = Select<dbmlOffence>(o => o.OffenceId == offenceId).FirstOrDefault();
            if (row == null) return new returndbmlStatus { objdbmlStatus = Failure("Offence not found.") };
            Delete<dbmlOffence>(o => o.OffenceId == offenceId);
            Delete<dbmlOffenceDetail>(d => d.OffenceId == offenceId);
            DeleteDocumentParts(row.BPId, offenceId);
            return new returndbmlStatus { objdbmlStatus = Success() };
        }

        public returndbmlOffence OffenceGetByOffenceId(int offenceId)
        {
            var rows = Select<dbmlOffence>(o => o.OffenceId == offenceId);
            if (rows.Count == 0) return new returndbmlOffence { objdbmlStatus = Failure("Offence not found.") };
            return new returndbmlOffence
            {
                objdbmlOffence = rows,
                objdbmlOffenceDetail = Select<dbmlOffenceDetail>(d => d.OffenceId == offenceId),
                objdbmlAddress = Addresses(rows[0].BPId, offenceId),
                objdbmlWorkFlowActivityView = DocumentActivity(rows[0].BPId, offenceId),
                objdbmlStatus = Success()
            };
        }

        public returndbmlOffenceSearchView OffenceSearchViewGetByBPIdOfficeId(int bpId, int officeId)
        {
            var rows = new ObservableCollection<dbmlOffenceSearchView>(Select<dbmlOffence>(o => o.BPId == bpId && o.OfficeId == officeId).Select(o => new dbmlOffenceSearchView
            {
                OffenceId = o.OffenceId, DocumentNo = o.DocumentNo, DocumentDate = o.DocumentDate, FileNo = o.FileNo, ReceiptNo = o.ReceiptNo,
                OffenderName = o.OffenderName, OffenderNameHindi = o.OffenderNameHindi, PhoneNo = o.PhoneNo, PaymentDue = o.PaymentDue
            }));
            return new returndbmlOffenceSearchView { objdbmlOffenceSearchView = rows, objdbmlStatus = Found(rows, "Offence") };
        }

        /// <summary>Replaces the stored lines and addresses of a case by those the case carries.</summary>
        void SaveOffenceParts(returndbmlOffence offence, dbmlOffence row)
        {
            Delete<dbmlOffenceDetail>(d => d.OffenceId == row.OffenceId);
            foreach (var line in offence.objdbmlOffenceDetail ?? new ObservableCollection<dbmlOffenceDetail>())
            {
                line.OffenceId = row.OffenceId;
                Insert(line, "OffenceDetailId");
            }
            SaveAddresses(row.BPId, row.OffenceId, offence.objdbmlAddress);
        }
    }
}

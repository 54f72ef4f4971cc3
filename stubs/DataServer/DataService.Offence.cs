// Stand-in for the department's server: offence cases, their offence lines and the offender's address.
using System.Collections.ObjectModel;
using System.Linq;
using Common;
using Common.SmartePDSService;

namespace DataServer
{
    /// <summary>An address of an offence case.</summary>
    public class OffenceAddress
    {
        public int OffenceId { get; set; }
        public int AddressId { get; set; }
    }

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
            SaveOffenceParts(offence, row.OffenceId);
            var first = Table<dbmlWorkFlow>().Where(w => w.BPId == row.BPId).OrderBy(w => w.Sequence).FirstOrDefault();
            if (first != null)
                WorkFlowActivityInsert(new ObservableCollection<dbmlWorkFlowActivityView> { new dbmlWorkFlowActivityView { DocId = row.OffenceId, WorkFlowId = first.WorkFlowId,
                    StatusPropertyId = CommonHardCodeFunctions.GetOpenStatus(), ActivityPropId = CommonHardCodeFunctions.GetAcceptActivityId(), OfficeId = row.OfficeId, UserId = row.CreateId ?? 0, Active = true } });
            return new returndbmlOffence { objdbmlOffence = offence.objdbmlOffence, objdbmlPKTable = new dbmlPKTable { PKTableId = row.OffenceId }, objdbmlStatus = Success() };
        }

        /// <summary>Replaces a case, its lines and address, and writes the activity rows it carries.</summary>
        public returndbmlOffence OffenceEdit(returndbmlOffence offence)
        {
            var row = offence == null || offence.objdbmlOffence == null ? null : offence.objdbmlOffence.FirstOrDefault();
            if (row == null || !Edit(row, "OffenceId")) return new returndbmlOffence { objdbmlStatus = Failure("Offence not found.") };
            SaveOffenceParts(offence, row.OffenceId);
            if (offence.objdbmlWorkFlowActivityView != null && offence.objdbmlWorkFlowActivityView.Count > 0)
            {
                foreach (var activity in offence.objdbmlWorkFlowActivityView) activity.DocId = row.OffenceId;
                WorkFlowActivityInsert(offence.objdbmlWorkFlowActivityView);
            }
            return new returndbmlOffence { objdbmlOffence = offence.objdbmlOffence, objdbmlStatus = Success() };
        }

        public returndbmlStatus OffenceDelete(int offenceId)
        {
            var row = Select<dbmlOffence>(o => o.OffenceId == offenceId).FirstOrDefault();
            if (row == null) return new returndbmlStatus { objdbmlStatus = Failure("Offence not found.") };
            Delete<dbmlOffence>(o => o.OffenceId == offenceId);
            SaveOffenceParts(new returndbmlOffence(), offenceId);
            Delete<dbmlWorkFlowActivityView>(a => a.DocId == offenceId && BPIdOfStep(a.WorkFlowId) == row.BPId);
            return new returndbmlStatus { objdbmlStatus = Success() };
        }

        public returndbmlOffence OffenceGetByOffenceId(int offenceId)
        {
            var rows = Select<dbmlOffence>(o => o.OffenceId == offenceId);
            if (rows.Count == 0) return new returndbmlOffence { objdbmlStatus = Failure("Offence not found.") };
            var addressIds = Table<OffenceAddress>().Where(l => l.OffenceId == offenceId).Select(l => l.AddressId).ToList();
            return new returndbmlOffence
            {
                objdbmlOffence = rows,
                objdbmlOffenceDetail = Select<dbmlOffenceDetail>(d => d.OffenceId == offenceId),
                objdbmlAddress = Select<dbmlAddress>(a => addressIds.Contains(a.AddressId)),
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
        void SaveOffenceParts(returndbmlOffence offence, int offenceId)
        {
            var addressIds = Table<OffenceAddress>().Where(l => l.OffenceId == offenceId).Select(l => l.AddressId).ToList();
            Delete<dbmlAddress>(a => addressIds.Contains(a.AddressId));
            Delete<OffenceAddress>(l => l.OffenceId == offenceId);
            Delete<dbmlOffenceDetail>(d => d.OffenceId == offenceId);
            foreach (var line in offence.objdbmlOffenceDetail ?? new ObservableCollection<dbmlOffenceDetail>())
            {
                line.OffenceId = offenceId;
                Insert(line, "OffenceDetailId");
            }
            foreach (var address in offence.objdbmlAddress ?? new ObservableCollection<dbmlAddress>())
                Table<OffenceAddress>().Add(new OffenceAddress { OffenceId = offenceId, AddressId = Insert(address, "AddressId").AddressId });
        }
    }
}

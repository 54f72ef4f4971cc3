// Stand-in for the department's server: the operations that every screen shares.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Common;
using Common.SmartePDSService;

namespace DataServer
{
    /// <summary>A right of a user of an office to use a screen element at a workflow step.</summary>
    public class ElementRight
    {
        public int BPId { get; set; }
        public int WorkFlowId { get; set; }
        public int OfficeId { get; set; }
        public int UserId { get; set; }
        public int ElementId { get; set; }
    }

    /// <summary>An office's book of receipt numbers: the next number to issue and the last one.</summary>
    public class ReceiptBook
    {
        public int OfficeId { get; set; }
        public int NextReceiptNo { get; set; }
        public int EndReceiptNo { get; set; }
    }

    /// <summary>A receipt number already issued in an office.</summary>
    public class IssuedReceipt
    {
        public int OfficeId { get; set; }
        public string ReceiptNo { get; set; }
    }

    /// <summary>An address of a document of a business process.</summary>
    public class DocumentAddress
    {
        public int BPId { get; set; }
        public int DocId { get; set; }
        public int AddressId { get; set; }
    }

    public partial class DataService
    {
        public returndbmlBusinessProcess BusinessProcessGetAll()
        {
            var rows = Select<dbmlBusinessProcess>(p => true);
            return new returndbmlBusinessProcess { objdbmlBusinessProcess = rows, objdbmlStatus = Found(rows, "Business process") };
        }

        public returndbmlWorkFlow WorkFlowGetByBPId(int bpId)
        {
            var rows = new ObservableCollection<dbmlWorkFlow>(Select<dbmlWorkFlow>(w => w.BPId == bpId).OrderBy(w => w.Sequence));
            return new returndbmlWorkFlow { objdbmlWorkFlow = rows, objdbmlStatus = Found(rows, "Workflow") };
        }

        public returndbmlBPWFElementLinkView ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(int bpId, int workFlowId, int officeId, int userId)
        {
            var rows = new ObservableCollection<dbmlBPWFElementLinkView>(Table<ElementRight>()
                .Where(r => r.BPId == bpId && r.WorkFlowId == workFlowId && r.OfficeId == officeId && r.UserId == userId)
                .Select(r => new dbmlBPWFElementLinkView { ElementId = r.ElementId }).ToList());
            return new returndbmlBPWFElementLinkView { objdbmlBPWFElementLinkView = rows, objdbmlStatus = Success() };
        }

        /// <summary>Writes the rows of a document's history; the newest row stands for where the document is now.</summary>
        public returndbmlWorkFlowActivity WorkFlowActivityInsert(ObservableCollection<dbmlWorkFlowActivityView> rows)
        {
            if (rows == null || rows.Count == 0) return new returndbmlWorkFlowActivity { objdbmlStatus = Failure("No workflow activity to save.") };
            foreach (var row in rows)
            {
                Insert(row, "WorkFlowActivityId");
                row.AuditId = row.WorkFlowActivityId;
            }
            return CurrentActivity(rows.Last().DocId, rows.Last().WorkFlowId);
        }

        public returndbmlWorkFlowActivity WorkFlowActivityEdit(ObservableCollection<dbmlWorkFlowActivityView> rows)
        {
            if (rows == null || rows.Count == 0 || !rows.All(r => Edit(r, "WorkFlowActivityId")))
                return new returndbmlWorkFlowActivity { objdbmlStatus = Failure("Workflow activity not found.") };
            return CurrentActivity(rows.Last().DocId, rows.Last().WorkFlowId);
        }

        /// <summary>The newest history row of a document of the business process that owns the step.</summary>
        public returndbmlWorkFlowActivity CurrentActivity(int docId, int workFlowId)
        {
            var rows = DocumentActivity(BPIdOfStep(workFlowId), docId);
            return new returndbmlWorkFlowActivity { objdbmlWorkFlowActivity = rows, objdbmlStatus = Found(rows, "Workflow activity") };
        }

        /// <summary>The newest history row of a document of a business process: where the document stands.</summary>
        public ObservableCollection<dbmlWorkFlowActivityView> DocumentActivity(int bpId, int docId)
        {
            var last = Select<dbmlWorkFlowActivityView>(a => a.DocId == docId && BPIdOfStep(a.WorkFlowId) == bpId).OrderBy(a => a.WorkFlowActivityId).LastOrDefault();
            return last == null ? new ObservableCollection<dbmlWorkFlowActivityView>() : new ObservableCollection<dbmlWorkFlowActivityView> { last };
        }

        /// <summary>Writes the new history rows (id 0) that a saved document carries, under its id.</summary>
        public void AddActivity(int docId, IEnumerable<dbmlWorkFlowActivityView> rows)
        {
            var added = new ObservableCollection<dbmlWorkFlowActivityView>((rows ?? Enumerable.Empty<dbmlWorkFlowActivityView>()).Where(r => r.WorkFlowActivityId == 0));
            if (added.Count == 0) return;
            foreach (var row in added) row.DocId = docId;
            WorkFlowActivityInsert(added);
        }

        /// <summary>Opens a new document at the first step of its business process, held by its creator; false when the process has no workflow.</summary>
        public bool OpenAtFirstStep(int bpId, int docId, int officeId, int userId)
        {
            var first = Table<dbmlWorkFlow>().Where(w => w.BPId == bpId).OrderBy(w => w.Sequence).FirstOrDefault();
            if (first == null) return false;
            AddActivity(docId, new ObservableCollection<dbmlWorkFlowActivityView> { new dbmlWorkFlowActivityView { WorkFlowId = first.WorkFlowId,
                StatusPropertyId = CommonHardCodeFunctions.GetOpenStatus(), ActivityPropId = CommonHardCodeFunctions.GetAcceptActivityId(), OfficeId = officeId, UserId = userId, Active = true } });
            return true;
        }

        /// <summary>Replaces the stored addresses of a document by those it carries.</summary>
        public void SaveAddresses(int bpId, int docId, IEnumerable<dbmlAddress> addresses)
        {
            DeleteAddresses(bpId, docId);
            foreach (var address in (addresses ?? Enumerable.Empty<dbmlAddress>()).Where(a => a != null))
                Table<DocumentAddress>().Add(new DocumentAddress { BPId = bpId, DocId = docId, AddressId = Insert(address, "AddressId").AddressId });
        }

        public ObservableCollection<dbmlAddress> Addresses(int bpId, int docId)
        {
            var ids = Table<DocumentAddress>().Where(l => l.BPId == bpId && l.DocId == docId).Select(l => l.AddressId).ToList();
            return Select<dbmlAddress>(a => ids.Contains(a.AddressId));
        }

        /// <summary>Removes what a document keeps beside its own row: its addresses and its history.</summary>
        public void DeleteDocumentParts(int bpId, int docId)
        {
            DeleteAddresses(bpId, docId);
            Delete<dbmlWorkFlowActivityView>(a => a.DocId == docId && BPIdOfStep(a.WorkFlowId) == bpId);
        }

        void DeleteAddresses(int bpId, int docId)
        {
            var ids = Table<DocumentAddress>().Where(l => l.BPId == bpId && l.DocId == docId).Select(l => l.AddressId).ToList();
            Delete<dbmlAddress>(a => ids.Contains(a.AddressId));
            Delete<DocumentAddress>(l => l.BPId == bpId && l.DocId == docId);
        }

        int BPIdOfStep(int workFlowId)
        {
            var step = Table<dbmlWorkFlow>().FirstOrDefault(w => w.WorkFlowId == workFlowId);
            return step == null ? 0 : step.BPId;
        }

        public DateTime GetServerDate() { return DateTime.Now; }

        public returndbmlEmployee EmployeeGetByEmployeeId(int employeeId)
        {
            var rows = Select<dbmlEmployee>(e => e.EmployeeId == employeeId);
            return new returndbmlEmployee { objdbmlEmployee = rows, objdbmlStatus = Found(rows, "Employee") };
        }

        public returndbmlMastersCollection MastersCollectionGetByBusinessProcessId(int bpId)
        {
            var rows = Select<dbmlMastersCollection>(m => m.BusinessProcessId == bpId);
            return new returndbmlMastersCollection { objdbmlMastersCollection = rows, objdbmlStatus = Found(rows, "Master") };
        }

        public dbmlStatus SMSLogInsert(returndbmlSMS sms)
        {
            if (sms == null || sms.objdbmlSMSLog == null || sms.objdbmlSMSLog.Count == 0) return Failure("No message to log.");
            foreach (var row in sms.objdbmlSMSLog) Insert(row, "SMSLogId");
            return Success();
        }

        /// <summary>The log of a message kind for a document, and the kind itself while the document has not had it yet.</summary>
        public returndbmlSMS SMSLogGetByBPIdDocIdSMSNo(int bpId, int docId, int smsNo)
        {
            var logs = Select<dbmlSMSLog>(l => l.BPId == bpId && l.DocId == docId && l.SMSNo == smsNo);
            var kinds = logs.Count > 0 ? new ObservableCollection<dbmlSMS>() : Select<dbmlSMS>(k => k.SMSNo == smsNo);
            return new returndbmlSMS { objdbmlSMSLog = logs, objdbmlSMS = kinds, objdbmlStatus = Success() };
        }

        public returndbmlStatus WMCheckDuplicateReceiptFromWMJumpingStartReceiptNo(int officeId)
        {
            var book = Table<ReceiptBook>().FirstOrDefault(b => b.OfficeId == officeId);
            if (book == null || book.NextReceiptNo > book.EndReceiptNo)
                return new returndbmlStatus { objdbmlStatus = Failure("No receipt book with unused receipts for this office.") };
            if (Table<IssuedReceipt>().Any(r => r.OfficeId == officeId && r.ReceiptNo == book.NextReceiptNo.ToString()))
                return new returndbmlStatus { objdbmlStatus = new dbmlStatus { StatusId = (int)EnumStatus.RecordExistAlreadyCannotBeAdded, Status = "Receipt No. " + book.NextReceiptNo + " is already issued." } };
            return new returndbmlStatus { objdbmlStatus = Success() };
        }

        /// <summary>Issues the next receipt number of the office's book; null when the book has none left or the number is taken.</summary>
        public string IssueReceiptNo(int officeId)
        {
            lock (gate)
            {
                if (WMCheckDuplicateReceiptFromWMJumpingStartReceiptNo(officeId).objdbmlStatus.StatusId != (int)EnumStatus.Success) return null;
                var book = Table<ReceiptBook>().First(b => b.OfficeId == officeId);
                string receiptNo = (book.NextReceiptNo++).ToString();
                Table<IssuedReceipt>().Add(new IssuedReceipt { OfficeId = officeId, ReceiptNo = receiptNo });
                return receiptNo;
            }
        }
    }
}

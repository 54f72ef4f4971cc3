/*
 * Exercises the inspection and payment calls of MasterWCFagent against a fresh DataService in each
 * test. Header seeds a header row and one open workflow row straight into the server. Read fetches
 * the inspections, workflow rows and status for a header and acknowledgement id. Request wraps a
 * header, inspection rows and the fetched workflow rows into the request that the edit and payment
 * calls take. The tests check that an edit replaces the inspection set, that receipt numbers are
 * issued once and in sequence across header and offence payments, and that a number already
 * recorded as issued blocks both payments.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Common;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;
using DataServer;
using Xunit;

namespace WnM.Tests
{
    public class InspectionTests : SignedInTest
    {
        /// <summary>
        /// Sets the signed-in office and user to 1, which SignedInTest puts back after the test.
        /// The workflow row points at the header through DocId, using the WMHeaderId of the row
        /// that Insert returns.
        /// </summary>
        static dbmlWMHeader Header(DataService server)
        {
            SecurityInfoClient.OfficeId = 1;
            SecurityInfoClient.UserId = 1;
            var header = server.Insert(new dbmlWMHeader { BPId = 1191, OfficeId = 1, DocumentNo = 5 }, "WMHeaderId");
            server.Insert(new dbmlWorkFlowActivityView { DocId = header.WMHeaderId, WorkFlowId = 12, StatusPropertyId = CommonHardCodeFunctions.GetOpenStatus(), UserId = 1 }, "WorkFlowActivityId");
            return header;
        }

        static returndbmlWMHeader Request(dbmlWMHeader header, ObservableCollection<dbmlWMInspection> rows, ObservableCollection<dbmlWorkFlowActivityView> activity)
        {
            // Only the first fetched workflow row is changed, so the fetched list is expected to
            // hold one row. It is resent with id 0 and the edit activity, which is the activity
            // the later asserts expect to read back.
            activity.First().WorkFlowActivityId = 0;
            activity.First().ActivityPropId = CommonHardCodeFunctions.GetEditActivityId();
            return new returndbmlWMHeader { objdbmlWMHeader = new ObservableCollection<dbmlWMHeader> { header }, objdbmlWMInspection = rows, objdbmlWorkFlowActivityView = activity };
        }

        static returndbmlWMInspection Read(int headerId, int ackId)
        {
            returndbmlWMInspection read = null;
            // Read is returned straight after the call, so it holds a result only if the agent
            // runs the callback before returning. The 1191 passed here matches the BPId that
            // Header writes.
            new MasterWCFagent().WMInspectionGetByWMHeaderIdAckId(headerId, ackId, 1191, SecurityInfoClient.OfficeId, (s, e) => read = e.Result);
            return read;
        }

        [Fact]
        public void InspectionRowsOfAHeaderAreSavedAndReadBackWithItsEditActivity()
        {
            var server = TestServer.Start();
            var header = Header(server);
            var agent = new MasterWCFagent();
            // The 5 here is the DocumentNo that Header writes. A new header has no inspection rows
            // yet.
            var read = Read(header.WMHeaderId, 5);
            Assert.Empty(read.objdbmlWMInspection);
            // The second row sets only an equipment id, with no rate or quantity. The save is
            // still expected to store it, and the read-back expects the rows in the order 1, 2.
            var rows = new ObservableCollection<dbmlWMInspection> { new dbmlWMInspection { DenominationEquipId = 1, Rate = 10, Quantity = 2 }, new dbmlWMInspection { DenominationEquipId = 2 } };
            var saved = agent.WMInspectionEditAll(Request(header, rows, read.objdbmlWorkFlowActivityView));
            Assert.Equal(CommonHardCodeFunctions.GetEditActivityId(), saved.objdbmlWorkFlowActivityView.Single().ActivityPropId);

            read = Read(header.WMHeaderId, 5);
            Assert.Equal(new int?[] { 1, 2 }, read.objdbmlWMInspection.Select(i => i.DenominationEquipId).ToArray());
            Assert.Equal(CommonHardCodeFunctions.GetEditActivityId(), read.objdbmlWorkFlowActivityView.Single().ActivityPropId);
            var kept = read.objdbmlWMInspection[1];
            kept.Remark = "Verified";
            // Only the second row is sent, now with a remark. Afterwards a single row remains,
            // under the same WMInspectionId, so the edit replaces the set and updates a row that
            // carries its id rather than adding it again.
            agent.WMInspectionEditAll(Request(header, new ObservableCollection<dbmlWMInspection> { kept }, read.objdbmlWorkFlowActivityView));
            var again = Read(header.WMHeaderId, 5).objdbmlWMInspection.Single();
            Assert.Equal(kept.WMInspectionId, again.WMInspectionId);
            Assert.Equal("Verified", again.Remark);
            // An acknowledgement id of 6 differs from the header's DocumentNo of 5, and the read
            // then reports status 2.
            Assert.Equal(2, Read(header.WMHeaderId, 6).objdbmlStatus.StatusId);
        }

        [Fact]
        public void PaymentTakesTheNextReceiptNumberOnceAndTheOffencePaymentTheOneAfter()
        {
            var server = TestServer.Start();
            var header = Header(server);
            var agent = new MasterWCFagent();
            // On fresh seed data, the first payment of the header takes receipt 1001 and licence
            // number 1.
            var paid = agent.WMHeaderEditForPayment(Request(header, null, Read(header.WMHeaderId, 5).objdbmlWorkFlowActivityView)).objdbmlWMHeader.Single();
            Assert.Equal("1001", paid.ReceiptNo);
            Assert.Equal(1, paid.LicenseNo);
            // Paying the already paid header again keeps 1001, so no second number is used up. The
            // offence payment after it then takes 1002.
            var again = agent.WMHeaderEditForPayment(Request(paid, null, Read(header.WMHeaderId, 5).objdbmlWorkFlowActivityView));
            Assert.Equal("1001", again.objdbmlWMHeader.Single().ReceiptNo);

            var offence = server.Insert(new dbmlOffence { BPId = 1080, OfficeId = 1, PaymentAmount = 500 }, "OffenceId");
            var result = agent.OffenceEditForPayment(new returndbmlOffence { objdbmlOffence = new ObservableCollection<dbmlOffence> { offence } });
            Assert.Equal("1002", result.objdbmlOffence.Single().PaymentReceiptNo);
        }

        [Fact]
        public void AnIssuedNextReceiptNumberBlocksThePayment()
        {
            var server = TestServer.Start();
            var header = Header(server);
            var offence = server.Insert(new dbmlOffence { BPId = 1080, OfficeId = 1 }, "OffenceId");
            // Recording 1001 as already issued in office 1 takes the number the next payment would
            // use. The duplicate check reports this as RecordExistAlreadyCannotBeAdded.
            server.Table<IssuedReceipt>().Add(new IssuedReceipt { OfficeId = 1, ReceiptNo = "1001" });
            var agent = new MasterWCFagent();
            Assert.Equal((int)EnumStatus.RecordExistAlreadyCannotBeAdded, agent.WMCheckDuplicateReceiptFromWMJumpingStartReceiptNo().objdbmlStatus.StatusId);
            // Both payments then return status 2, and the header is left with no receipt number.
            Assert.Equal(2, agent.WMHeaderEditForPayment(Request(header, null, Read(header.WMHeaderId, 5).objdbmlWorkFlowActivityView)).objdbmlStatus.StatusId);
            Assert.Equal(2, agent.OffenceEditForPayment(new returndbmlOffence { objdbmlOffence = new ObservableCollection<dbmlOffence> { offence } }).objdbmlStatus.StatusId);
            Assert.Null(server.Table<dbmlWMHeader>().Single().ReceiptNo);
        }
    }
}

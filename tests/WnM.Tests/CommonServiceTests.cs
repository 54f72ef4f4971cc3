/*
 * Exercises the shared workflow and master services through their client agents against the test
 * server. It covers inserting and editing workflow activity rows, the ordered steps and element
 * rights of a process, the receipt book check, the message kinds still offered for a document, and
 * the copy helpers that back rows up and restore them. Each test reads the result its agent
 * callback captured right after the call, so it expects that callback to have run by then.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Common;
using Common.ServiceAgent.CommonWCFAgent;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;
using Xunit;

namespace WnM.Tests
{
    public class CommonServiceTests : SignedInTest
    {
        /// <summary>
        /// Sends all the given rows in one insert call and returns what the callback received;
        /// called with no rows it sends an empty collection, which the failure test below relies
        /// on.
        /// </summary>
        static returndbmlWorkFlowActivity Insert(params dbmlWorkFlowActivityView[] rows)
        {
            returndbmlWorkFlowActivity result = null;
            new CommonWCFAgent().WorkFlowActivityInsert(new ObservableCollection<dbmlWorkFlowActivityView>(rows), (s, e) => result = e.Result);
            return result;
        }

        [Fact]
        public void SubmittedHistoryComesBackWithThePendingRowAsWhereTheDocumentStands()
        {
            TestServer.Start();
            // Document 7 gets two rows: a submit at step 11 with the forward status, and an active
            // pending row at step 12 that names user 1 as the prior user.
            var submit = new dbmlWorkFlowActivityView { DocId = 7, WorkFlowId = 11, StatusPropertyId = CommonHardCodeFunctions.GetForwardStatus(), ActivityPropId = CommonHardCodeFunctions.GetSubmitActivityId(), UserId = 1 };
            var pending = new dbmlWorkFlowActivityView { DocId = 7, WorkFlowId = 12, StatusPropertyId = CommonHardCodeFunctions.GetPendingStatus(), ActivityPropId = CommonHardCodeFunctions.GetPendingActivityId(), Active = true, PriorUserId = 1 };
            // Single throws unless exactly one row comes back; the asserts then show it is the
            // pending step 12 row, with a nonzero activity id.
            var current = Insert(submit, pending).objdbmlWorkFlowActivity.Single();
            Assert.Equal(12, current.WorkFlowId);
            Assert.Equal(CommonHardCodeFunctions.GetPendingStatus(), current.StatusPropertyId);
            Assert.NotEqual(0, current.WorkFlowActivityId);

            // The pending row is turned into an acceptance by user 1, and the reply must carry
            // that same activity id.
            current.UserId = 1;
            current.ActivityPropId = CommonHardCodeFunctions.GetAcceptActivityId();
            returndbmlWorkFlowActivity accepted = null;
            new CommonWCFAgent().WorkFlowActivityEdit(new ObservableCollection<dbmlWorkFlowActivityView> { current }, (s, e) => accepted = e.Result);
            Assert.Equal(1, accepted.objdbmlWorkFlowActivity.Single().UserId);
            Assert.Equal(current.WorkFlowActivityId, accepted.objdbmlWorkFlowActivity.Single().WorkFlowActivityId);
        }

        [Fact]
        public void EditOfAnUnknownActivityAndAnEmptyInsertFail()
        {
            TestServer.Start();
            // An insert with no rows answers status 2, the same status as an edit of id 99, which
            // no row holds.
            Assert.Equal(2, Insert().objdbmlStatus.StatusId);
            returndbmlWorkFlowActivity result = null;
            new CommonWCFAgent().WorkFlowActivityEdit(new ObservableCollection<dbmlWorkFlowActivityView> { new dbmlWorkFlowActivityView { WorkFlowActivityId = 99 } }, (s, e) => result = e.Result);
            Assert.Equal(2, result.objdbmlStatus.StatusId);
        }

        [Fact]
        public void WorkflowStepsComeInSequenceAndRightsFollowTheStepAndTheUser()
        {
            TestServer.Start();
            returndbmlWorkFlow workflow = null;
            var agent = new MasterWCFagent();
            // Process 1191's steps must come back ordered by Sequence, 1 to 4.
            agent.WorkFlowGetByBPId(1191, (s, e) => workflow = e.Result);
            Assert.Equal(new int?[] { 1, 2, 3, 4 }, workflow.objdbmlWorkFlow.Select(w => w.Sequence).ToArray());

            // SecurityInfoClient is static, and the rights call takes no office or user argument,
            // so setting these is what selects the user. User 1 at step 11 sees the header element
            // but not the inspection element; switching to user 2 alone must empty the list.
            SecurityInfoClient.OfficeId = 1;
            SecurityInfoClient.UserId = 1;
            var first = agent.ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(1191, 11).objdbmlBPWFElementLinkView.Select(r => r.ElementId);
            Assert.Contains(CommonHardCodeFunctions.GetWnMHeaderElementId(1191), first);
            Assert.DoesNotContain(CommonHardCodeFunctions.GetWnMInspectionElementId(1191), first);
            SecurityInfoClient.UserId = 2;
            Assert.Empty(agent.ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(1191, 11).objdbmlBPWFElementLinkView);
        }

        [Fact]
        public void ReceiptBookCheckBlocksAnOfficeWithoutBook()
        {
            TestServer.Start();
            SecurityInfoClient.OfficeId = 5;
            // Office 5 is expected to have no receipt book, so the duplicate-receipt check answers
            // Failure.
            Assert.Equal((int)EnumStatus.Failure, new MasterWCFagent().WMCheckDuplicateReceiptFromWMJumpingStartReceiptNo().objdbmlStatus.StatusId);
        }

        [Fact]
        public void MessageKindIsOfferedUntilTheDocumentHasItsLogRow()
        {
            TestServer.Start();
            var agent = new MasterWCFagent();
            returndbmlSMS sms = null;
            // Before any log row exists for process 1056, document 3 and this message kind, the
            // query offers the kind in objdbmlSMS with status 1.
            agent.SMSLogGetByBPIdDocIdSMSNo(1056, 3, CommonHardCodeFunctions.GetSMSForApplicantRegistrationNo(), (s, e) => sms = e.Result);
            Assert.Equal(1, sms.objdbmlStatus.StatusId);
            var kind = sms.objdbmlSMS.Single();
            // The log row is sent in the same envelope, so its SMSNo is the kind that was just
            // offered.
            sms.objdbmlSMSLog = new ObservableCollection<dbmlSMSLog> { new dbmlSMSLog { BPId = 1056, DocId = 3, SMSNo = kind.SMSNo, SMSMSG = "Registered" } };
            Assert.Equal(1, agent.SMSLogInsert(sms).StatusId);
            // After the insert the kind is no longer offered, and the stored log row comes back
            // instead.
            agent.SMSLogGetByBPIdDocIdSMSNo(1056, 3, CommonHardCodeFunctions.GetSMSForApplicantRegistrationNo(), (s, e) => sms = e.Result);
            Assert.Empty(sms.objdbmlSMS);
            Assert.Equal("Registered", sms.objdbmlSMSLog.Single().SMSMSG);
        }

        [Fact]
        public void CopiesKeepABackupThatCancelRestores()
        {
            // Runs without the test server. CopyObject copies the properties of the first row onto
            // the second, so copying back from the backup undoes the change to "New".
            var row = new dbmlAddress { Locality = "Old", StateId = 1 };
            var backup = new dbmlAddress();
            GeneralColl<dbmlAddress>.CopyObject(row, backup);
            row.Locality = "New";
            GeneralColl<dbmlAddress>.CopyObject(backup, row);
            Assert.Equal("Old", row.Locality);

            var list = new ObservableCollection<dbmlAddress> { row };
            var saved = new ObservableCollection<dbmlAddress>();
            // CopyCollection must fill saved with new objects rather than the same references, so
            // a later edit of row leaves the saved copy at "Old".
            GeneralColl<dbmlAddress>.CopyCollection(list, saved);
            row.Locality = "Changed";
            Assert.Equal("Old", saved.Single().Locality);
            Assert.NotSame(row, saved.Single());
        }
    }
}

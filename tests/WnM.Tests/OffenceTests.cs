/*
 * Drives the offence case calls of MasterWCFagent: insert, read by id, edit, delete and search.
 * Before each test, the constructor starts a fresh DataService and signs in user 1 at office 1,
 * and SignedInTest restores the earlier values afterwards. Save builds a case with one present
 * address and two charge lines and returns the key the insert reports. Get reads a case back
 * through a callback that has to run before the agent call returns.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Common;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;
using Xunit;

namespace WnM.Tests
{
    public class OffenceTests : SignedInTest
    {
        readonly MasterWCFagent agent = new MasterWCFagent();

        /// <summary>
        /// Runs once per test, since xUnit builds a new instance for each test. SignedInTest's
        /// field initializer has already captured the old user and office before this body runs.
        /// </summary>
        public OffenceTests()
        {
            TestServer.Start();
            SecurityInfoClient.OfficeId = 1;
            SecurityInfoClient.UserId = 1;
        }

        static dbmlOffenceDetail Line(int type, decimal charges) { return new dbmlOffenceDetail { OffenceMasterCollectionId = type, Charges = charges, MaximumCharges = 5000 }; }

        int Save(int officeId = 1)
        {
            // PaymentDue is the text 750, which is the two charge lines of 500 and 250 added up.
            // The officeId parameter lets the search test store a second case in another office.
            var offence = new returndbmlOffence
            {
                objdbmlOffence = new ObservableCollection<dbmlOffence> { new dbmlOffence { BPId = 1080, OfficeId = officeId, FileNo = "F-1", OffenderName = "Ram", OffenderNameHindi = "Ram H", ReceiptNo = "R-1", PhoneNo = "9000000003", Date = DateTime.Now, DocumentDate = DateTime.Today, CreateId = 1, PaymentDue = "750" } },
                objdbmlAddress = new ObservableCollection<dbmlAddress> { new dbmlAddress { BPId = 1080, AddressTypePropId = CommonHardCodeFunctions.GetPresentAddressTypeId(), Locality = "Market", LocalityHindi = "Market H" } },
                objdbmlOffenceDetail = new ObservableCollection<dbmlOffenceDetail> { Line(4, 500), Line(5, 250) }
            };
            var saved = agent.OffenceInsert(offence);
            // A successful insert reports status 1 and returns the new OffenceId in
            // objdbmlPKTable.
            Assert.Equal(1, saved.objdbmlStatus.StatusId);
            return saved.objdbmlPKTable.PKTableId;
        }

        returndbmlOffence Get(int offenceId)
        {
            returndbmlOffence result = null;
            agent.OffenceGetByOffenceId(offenceId, (s, e) => result = e.Result);
            return result;
        }

        [Fact]
        public void SavedCaseComesBackWithItsLinesAndAddressOpenAtTheFirstStepForItsCreator()
        {
            var loaded = Get(Save());
            // A saved case is expected to take its own OffenceId as its DocumentNo.
            Assert.Equal(loaded.objdbmlOffence.Single().OffenceId, loaded.objdbmlOffence.Single().DocumentNo);
            Assert.Equal(new decimal?[] { 500, 250 }, loaded.objdbmlOffenceDetail.Select(d => d.Charges).ToArray());
            Assert.Equal("Market", loaded.objdbmlAddress.Single().Locality);
            var activity = loaded.objdbmlWorkFlowActivityView.Single();
            // The single workflow row starts on WorkFlowId 10801 with the open status, and it is
            // held by user 1, who created the case.
            Assert.Equal(new[] { 10801, CommonHardCodeFunctions.GetOpenStatus(), 1 }, new[] { activity.WorkFlowId, activity.StatusPropertyId, activity.UserId });
        }

        [Fact]
        public void EditReplacesTheLinesAndRecordsTheEditActivity()
        {
            int id = Save();
            var loaded = Get(id);
            loaded.objdbmlOffence[0].PhoneNo = "9000000004";
            // The second line is removed and the first line's id is zeroed, so one line goes out
            // as new. One line of 400 coming back shows that the edit replaces the stored lines
            // rather than merging them.
            loaded.objdbmlOffenceDetail.RemoveAt(1);
            loaded.objdbmlOffenceDetail[0].Charges = 400;
            loaded.objdbmlOffenceDetail[0].OffenceDetailId = 0;
            // The workflow row is resent with id 0 and the edit activity. The read-back expects
            // this to be the only activity.
            loaded.objdbmlWorkFlowActivityView[0].WorkFlowActivityId = 0;
            loaded.objdbmlWorkFlowActivityView[0].ActivityPropId = CommonHardCodeFunctions.GetEditActivityId();
            Assert.Equal(1, agent.OffenceEdit(loaded).objdbmlStatus.StatusId);

            var edited = Get(id);
            Assert.Equal("9000000004", edited.objdbmlOffence.Single().PhoneNo);
            Assert.Equal(400, edited.objdbmlOffenceDetail.Single().Charges);
            // The address, which the edit did not touch, stays as the one row.
            Assert.Single(edited.objdbmlAddress);
            Assert.Equal(CommonHardCodeFunctions.GetEditActivityId(), edited.objdbmlWorkFlowActivityView.Single().ActivityPropId);
        }

        [Fact]
        public void DeletedCaseIsGoneAndCannotBeDeletedOrEditedAgain()
        {
            int id = Save();
            // The case is loaded before the delete, so that the later edit sends a copy of a case
            // that no longer exists.
            var loaded = Get(id);
            Assert.Equal(1, agent.OffenceDelete(id).objdbmlStatus.StatusId);
            // After a delete that succeeds, reading the case, deleting it again and editing it
            // each return status 2. An insert with no rows at all does too.
            Assert.Equal(2, Get(id).objdbmlStatus.StatusId);
            Assert.Equal(2, agent.OffenceDelete(id).objdbmlStatus.StatusId);
            Assert.Equal(2, agent.OffenceEdit(loaded).objdbmlStatus.StatusId);
            Assert.Equal(2, agent.OffenceInsert(new returndbmlOffence()).objdbmlStatus.StatusId);
        }

        [Fact]
        public void SearchListsTheCasesOfTheBusinessProcessInTheUsersOffice()
        {
            int id = Save();
            Save(2);
            // BPId 1080 has a case in offices 1 and 2, but only the office 1 case is listed,
            // matching the signed-in office. A BPId with no cases returns status 2.
            Assert.Equal(id, agent.OffenceSearchViewGetByBPIdOfficeId(1080).objdbmlOffenceSearchView.Single().OffenceId);
            Assert.Equal(2, agent.OffenceSearchViewGetByBPIdOfficeId(1191).objdbmlStatus.StatusId);
        }
    }
}

/*
 * Exercises dealer registration through MasterWCFagent against the test server: insert, read back
 * by id, edit, the renewal list read from FeedSource, and lookup by registration number. Insert
 * builds one dealer for process 1056 and office 1 with a present address and an FPS address, both
 * named after the dealer so the asserts can tell them apart. Get reads a dealer back through the
 * callback form of the agent. The ids asserted, 1 and 2, assume that each TestServer.Start gives
 * an empty store.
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
    public class DealerTests
    {
        /// <summary>
        /// Static, so every test in the class shares this one agent.
        /// </summary>
        static readonly MasterWCFagent Agent = new MasterWCFagent();

        /// <summary>
        /// regNo defaults to 0. The first test shows a dealer inserted that way comes back with
        /// registration number 1, while the 500 given in the lookup test is kept.
        /// </summary>
        static returndbmlDealer Insert(string name, long regNo = 0)
        {
            var dealer = new dbmlDealer { BPId = 1056, OfficeId = 1, CreateId = 1, ApplicantName = name, ApplicantRegNo = regNo, MobileNo = "9000000009" };
            var addresses = new ObservableCollection<dbmlAddress>
            {
                new dbmlAddress { AddressTypePropId = CommonHardCodeFunctions.GetPresentAddressTypeId(), Locality = name + " shop" },
                new dbmlAddress { AddressTypePropId = CommonHardCodeFunctions.GetFPSAddressTypeId(), Locality = name + " home" }
            };
            return Agent.DealerInsert(new returndbmlDealer { objdbmlDealer = new ObservableCollection<dbmlDealer> { dealer }, objdbmlAddress = addresses });
        }

        static returndbmlDealer Get(int dealerId)
        {
            returndbmlDealer result = null;
            Agent.DealerGetByDealerId(dealerId, (s, e) => result = e.Result);
            return result;
        }

        [Fact]
        public void SavedDealerComesBackWithItsAddressesOpenAtTheFirstStepForItsCreator()
        {
            TestServer.Start();
            // The insert reply's objPKTable.PKTableId is the new dealer's id, which Get takes.
            var saved = Get(Insert("Ram Traders").objPKTable.PKTableId);
            var dealer = saved.objdbmlDealer.Single();
            Assert.Equal(1, saved.objdbmlStatus.StatusId);
            // Acknowledgement numbers count from 1: the second dealer inserted below gets 2.
            Assert.Equal(1, dealer.AcknowledgementId);
            Assert.Equal(1L, dealer.ApplicantRegNo);
            Assert.Equal("Ram Traders home", saved.objdbmlAddress.Single(a => a.AddressTypePropId == CommonHardCodeFunctions.GetFPSAddressTypeId()).Locality);
            var step = saved.objdbmlWorkFlowActivityView.Single();
            // The one workflow row puts the new dealer at step 561, open, assigned to user 1, the
            // CreateId given in Insert.
            Assert.Equal(new[] { 561, CommonHardCodeFunctions.GetOpenStatus(), 1 }, new[] { step.WorkFlowId, step.StatusPropertyId, step.UserId });
            Assert.Equal(2, Get(Insert("Shyam Stores").objPKTable.PKTableId).objdbmlDealer.Single().AcknowledgementId);
        }

        [Fact]
        public void EditKeepsTheAddressRowsAndAddsAnEditRow()
        {
            TestServer.Start();
            var loaded = Get(Insert("Ram Traders").objPKTable.PKTableId);
            loaded.objdbmlDealer[0].ApplicantName = "Ram and Sons";
            loaded.objdbmlAddress[0].Locality = "Main Road";
            // The loaded activity row is reused as the edit row; zeroing its id and setting the
            // edit activity must leave exactly one row in the reply, carrying that activity.
            var row = loaded.objdbmlWorkFlowActivityView[0];
            row.WorkFlowActivityId = 0;
            row.ActivityPropId = CommonHardCodeFunctions.GetEditActivityId();
            var edited = Agent.DealerEdit(loaded);
            Assert.Equal("Ram and Sons", edited.objdbmlDealer.Single().ApplicantName);
            // Address ids stay 1 and 2, so the edited addresses are updated in place rather than
            // added again.
            Assert.Equal(new[] { 1, 2 }, edited.objdbmlAddress.Select(a => a.AddressId).ToArray());
            Assert.Equal("Main Road", edited.objdbmlAddress[0].Locality);
            Assert.Equal(CommonHardCodeFunctions.GetEditActivityId(), edited.objdbmlWorkFlowActivityView.Single().ActivityPropId);
        }

        [Fact]
        public void RenewalListsTheOfficesApprovedDealers()
        {
            var server = TestServer.Start();
            Insert("Ram Traders");
            Insert("Shyam Stores");
            // The server is called directly to approve dealer 2 at step 564. The feed then lists
            // dealer 1 still open and dealer 2 approved, and dealer 2's own StatusPropertyId
            // equals GetFinalWorkFlowTypeId().
            server.WorkFlowActivityInsert(new ObservableCollection<dbmlWorkFlowActivityView> { new dbmlWorkFlowActivityView { DocId = 2, WorkFlowId = 564, StatusPropertyId = CommonHardCodeFunctions.GetApproveStatus(), UserId = 1 } });
            Assert.Equal(new int?[] { CommonHardCodeFunctions.GetOpenStatus(), CommonHardCodeFunctions.GetApproveStatus() }, new FeedSource(server).edmxDealerView.Select(d => d.StatusPropertyId).ToArray());
            Assert.Equal(CommonHardCodeFunctions.GetFinalWorkFlowTypeId(), Get(2).objdbmlDealer[0].StatusPropertyId);
        }

        [Fact]
        public void RegistrationNumberFindsTheNewestApplicationAndAnUnknownOneFindsNothing()
        {
            TestServer.Start();
            // Two applications share number 500, and the lookup must return only the later one,
            // with its own present address. Number 501 answers status 1 with an empty list.
            Insert("Ram Traders", 500);
            Insert("Ram Traders Renewed", 500);
            returndbmlDealerManufecturerRepairerView found = null, missing = null;
            Agent.DealerManufecturerRepairerViewGetByApplicantRegNo(500, (s, e) => found = e.Result);
            Assert.Equal("Ram Traders Renewed", found.objDealerManufecturerRepairerView.Single().ApplicantName);
            Assert.Equal("Ram Traders Renewed shop", found.objdbmlAddress.Single(a => a.AddressTypePropId == CommonHardCodeFunctions.GetPresentAddressTypeId()).Locality);
            Agent.DealerManufecturerRepairerViewGetByApplicantRegNo(501, (s, e) => missing = e.Result);
            Assert.Equal(1, missing.objdbmlStatus.StatusId);
            Assert.Empty(missing.objDealerManufecturerRepairerView);
        }
    }
}

/*
 * Exercises the weights and measures header calls: insert, read, edit, read of an active licence,
 * late fee calculation, and lookup by applicant registration number. Save inserts a header for
 * BPId 1191 with two addresses and two inspections, whose amounts add up to 80. Licence turns a
 * saved header into an approved one: it sets the validity date on the stored row and adds an
 * approved submit activity through CommonWCFAgent. Agent is static and shared by every test, while
 * each test calls TestServer.Start for fresh data.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Common;
using Common.ServiceAgent.CommonWCFAgent;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;
using DataServer;
using Xunit;

namespace WnM.Tests
{
    public class WeightandMeasuresTests
    {
        static readonly MasterWCFagent Agent = new MasterWCFagent();

        static returndbmlWMHeader Get(int id)
        {
            returndbmlWMHeader result = null;
            Agent.WMHeaderGetByWMHeaderId(id, (s, e) => result = e.Result);
            return result;
        }

        /// <summary>A new application as the screen saves it: header, applicant and firm addresses, inspections.</summary>
        static returndbmlWMHeader Save()
        {
            return Agent.WMHeaderInsert(new returndbmlWMHeader
            {
                objdbmlWMHeader = new ObservableCollection<dbmlWMHeader> { new dbmlWMHeader { BPId = 1191, OfficeId = 1, CreateId = 1, ApplicantRegNo = 77, ApplicantName = "Sita", FirmName = "Sita Stores" } },
                objdbmlAddress = new ObservableCollection<dbmlAddress> { new dbmlAddress { AddressTypePropId = CommonHardCodeFunctions.GetPresentAddressTypeId(), Locality = "Lane 1" },
                    new dbmlAddress { AddressTypePropId = CommonHardCodeFunctions.GetFPSAddressTypeId(), Locality = "Bazaar" } },
                objdbmlWMInspection = new ObservableCollection<dbmlWMInspection> { new dbmlWMInspection { DenominationEquipId = 1, Amount = 50 }, new dbmlWMInspection { DenominationEquipId = 2, Amount = 30 } }
            });
        }

        /// <summary>A saved application approved at the last step, its licence valid until 19 April 2024.</summary>
        static int Licence(DataService server)
        {
            // Save sends no validity date, so Licence writes it onto the stored row directly.
            int id = Save().objdbmlWMHeader.Single().WMHeaderId;
            server.Table<dbmlWMHeader>().Single(h => h.WMHeaderId == id).LicenseValidity = new DateTime(2024, 4, 19);
            // This approved, active row on WorkFlowId 14 is what the active read in the renewal
            // test expects to find. The activity insert passes null as its callback.
            new CommonWCFAgent().WorkFlowActivityInsert(new ObservableCollection<dbmlWorkFlowActivityView> { new dbmlWorkFlowActivityView { DocId = id, WorkFlowId = 14,
                StatusPropertyId = CommonHardCodeFunctions.GetApproveStatus(), ActivityPropId = CommonHardCodeFunctions.GetSubmitActivityId(), UserId = 1, Active = true } }, null);
            return id;
        }

        [Fact]
        public void SavedApplicationComesBackWithItsAddressesAndInspectionsOpenAtTheFirstStepAndIsEdited()
        {
            TestServer.Start();
            var saved = Save();
            Assert.Equal((int)EnumStatus.Success, saved.objdbmlStatus.StatusId);
            var read = Get(saved.objdbmlWMHeader.Single().WMHeaderId);
            var header = read.objdbmlWMHeader.Single();
            // The first header on fresh data gets DocumentNo 1, and it reports the open status of
            // its first step.
            Assert.Equal(1, header.DocumentNo);
            Assert.Equal(77, header.ApplicantRegNo);
            Assert.Equal(CommonHardCodeFunctions.GetOpenStatus(), header.StatusPropertyId);
            Assert.Equal(new[] { "Lane 1", "Bazaar" }, read.objdbmlAddress.Select(a => a.Locality).ToArray());
            // The two inspections that Save sends add up to 80, from 50 plus 30.
            Assert.Equal(80, read.objdbmlWMInspection.Sum(i => i.Amount));
            var step = read.objdbmlWorkFlowActivityView.Single();
            // The first step is on WorkFlowId 11 and is held by CreateId 1.
            Assert.Equal(11, step.WorkFlowId);
            Assert.Equal(1, step.UserId);

            header.FirmName = "Sita General Stores";
            read.objdbmlAddress[1].Locality = "New Bazaar";
            // The second inspection is dropped, and the step is resent with id 0 and the edit
            // activity. The reply of the edit itself, with no new read, must show one inspection
            // and one edit activity.
            read.objdbmlWMInspection.RemoveAt(1);
            step.WorkFlowActivityId = 0;
            step.ActivityPropId = CommonHardCodeFunctions.GetEditActivityId();
            var edited = Agent.WMHeaderEdit(read);
            Assert.Equal("Sita General Stores", edited.objdbmlWMHeader.Single().FirmName);
            // The addresses keep the order Save gave them, so index 1 is the second address.
            Assert.Equal("New Bazaar", edited.objdbmlAddress[1].Locality);
            Assert.Equal(50, edited.objdbmlWMInspection.Single().Amount);
            Assert.Equal(CommonHardCodeFunctions.GetEditActivityId(), edited.objdbmlWorkFlowActivityView.Single().ActivityPropId);
        }

        [Fact]
        public void RenewalIsReadFromAnActiveLicenceOnly()
        {
            int id = Licence(TestServer.Start());
            returndbmlWMHeader active = null, open = null;
            Agent.ActiveWMHeaderGetByWMHeaderId(id, (s, e) => active = e.Result);
            // An approved licence reads as active, with the final status, both addresses, and
            // inspections totalling 80. A header that is only saved, never approved, gives
            // Failure.
            Assert.Equal(CommonHardCodeFunctions.GetFinalWorkFlowTypeId(), active.objdbmlWMHeader.Single().StatusPropertyId);
            Assert.Equal(2, active.objdbmlAddress.Count);
            Assert.Equal(80, active.objdbmlWMInspection.Sum(i => i.Amount));
            Agent.ActiveWMHeaderGetByWMHeaderId(Save().objdbmlWMHeader.Single().WMHeaderId, (s, e) => open = e.Result);
            Assert.Equal((int)EnumStatus.Failure, open.objdbmlStatus.StatusId);
        }

        [Fact]
        public void LateFeeIsChargedForEachMonthBegunAfterTheValidityDate()
        {
            int id = Licence(TestServer.Start());
            // On the validity date itself the fee is 0. One day later a month has begun, so the
            // fee is 100. A little over three months later a fourth month has begun, so the fee is
            // 400, which fits 100 for each month begun.
            Assert.Equal(0, Agent.CalulateLateFeesForStampingSealing(id, new DateTime(2024, 4, 19)));
            Assert.Equal(100, Agent.CalulateLateFeesForStampingSealing(id, new DateTime(2024, 4, 20)));
            Assert.Equal(400, Agent.CalulateLateFeesForStampingSealing(id, new DateTime(2024, 7, 25)));
        }

        [Fact]
        public void GetDataByRegistrationNumberFillsTheFirmOfTheNewestApplication()
        {
            var server = TestServer.Start();
            // A dealer and two headers all share ApplicantRegNo 77, yet the lookup is expected to
            // return a single row.
            Agent.DealerInsert(new returndbmlDealer { objdbmlDealer = new ObservableCollection<dbmlDealer> { new dbmlDealer { BPId = 1056, OfficeId = 1, CreateId = 1, ApplicantName = "Sita", ApplicantRegNo = 77 } } });
            Save();
            int id = Save().objdbmlWMHeader.Single().WMHeaderId;
            // The firm fields are changed only on the newer header's stored row, so the returned
            // row shows which application supplied them.
            var newest = server.Table<dbmlWMHeader>().Single(h => h.WMHeaderId == id);
            newest.FirmName = "Sita General Stores";
            newest.FirmNameHindi = "Sita Bhandar";
            newest.NatureOfBussinessId = 2;
            returndbmlDealerManufecturerRepairerView found = null;
            Agent.DealerManufecturerRepairerViewGetByApplicantRegNo(77, (s, e) => found = e.Result);
            var row = found.objDealerManufecturerRepairerView.Single();
            Assert.Equal(new object[] { "Sita", "Sita General Stores", "Sita Bhandar", 2 }, new object[] { row.ApplicantName, row.FirmName, row.FirmNameHindi, row.NatureOfBussinessId });
        }
    }
}

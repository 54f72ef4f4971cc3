/*
 * Covers the packer calls of MasterWCFagent: insert with a present address, read back, edit with
 * payment and licence dates, and search by BPId. Each test calls TestServer.Start itself. Save
 * inserts a packer for BPId 1058 and returns the key found in objPKTable. Get reads a packer
 * through a callback that has to run before the agent call returns. No signed-in user or office is
 * set, so the packer row carries OfficeId and CreateId itself.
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
    public class PackerTests
    {
        readonly MasterWCFagent agent = new MasterWCFagent();

        returndbmlPacker Get(int packerId)
        {
            returndbmlPacker result = null;
            agent.PackerGetByPackerId(packerId, (s, e) => result = e.Result);
            return result;
        }

        int Save(string name)
        {
            var packer = new dbmlPacker { BPId = 1058, OfficeId = 1, CreateId = 1, ApplicantName = name, ApplicantRegNo = 42 };
            var address = new dbmlAddress { AddressTypePropId = CommonHardCodeFunctions.GetPresentAddressTypeId(), Locality = "Market" };
            var saved = agent.PackerInsert(new returndbmlPacker { objdbmlPacker = new ObservableCollection<dbmlPacker> { packer }, objdbmlAddress = new ObservableCollection<dbmlAddress> { address } });
            Assert.Equal(1, saved.objdbmlStatus.StatusId);
            // Packer inserts report their key in objPKTable, whereas offence inserts use
            // objdbmlPKTable.
            return saved.objPKTable.PKTableId;
        }

        [Fact]
        public void SavedPackerComesBackOpenAtTheFirstStepHeldByItsCreator()
        {
            TestServer.Start();
            var loaded = Get(Save("Sharma Packers"));
            Assert.Equal("Sharma Packers", loaded.objdbmlPacker.Single().ApplicantName);
            // The insert assigns an AcknowledgementId. The first workflow row is on WorkFlowId
            // 581, open, and held by CreateId 1.
            Assert.NotNull(loaded.objdbmlPacker.Single().AcknowledgementId);
            Assert.Equal("Market", loaded.objdbmlAddress.Single().Locality);
            var activity = loaded.objdbmlWorkFlowActivityView.Single();
            Assert.Equal(581, activity.WorkFlowId);
            Assert.Equal(CommonHardCodeFunctions.GetOpenStatus(), activity.StatusPropertyId);
            Assert.Equal(1, activity.UserId);
        }

        [Fact]
        public void EditKeepsTheAddressWritesTheEditActivityAndIssuesReceiptAndLicenceNumbers()
        {
            TestServer.Start();
            var loaded = Get(Save("Old"));
            var row = loaded.objdbmlPacker.Single();
            row.ApplicantName = "New";
            // With both dates set, the edit is expected to issue receipt 1001 and licence 1 on
            // fresh seed data.
            row.PaymentDate = row.LicenseIssueDate = DateTime.Today;
            var activity = loaded.objdbmlWorkFlowActivityView.Single();
            // Resent with id 0 and the edit activity, so that the read-back finds the edit as the
            // only activity.
            activity.WorkFlowActivityId = 0;
            activity.ActivityPropId = CommonHardCodeFunctions.GetEditActivityId();
            Assert.Equal(1, agent.PackerEdit(loaded).objdbmlStatus.StatusId);

            var edited = Get(row.PackerId);
            Assert.Equal("New", edited.objdbmlPacker.Single().ApplicantName);
            Assert.Equal("1001", edited.objdbmlPacker.Single().PaymentReceiptNo);
            Assert.Equal(1, edited.objdbmlPacker.Single().LicenseNo);
            Assert.Single(edited.objdbmlAddress);
            Assert.Equal(CommonHardCodeFunctions.GetEditActivityId(), edited.objdbmlWorkFlowActivityView.Single().ActivityPropId);
        }

        [Fact]
        public void SearchListsThePackersOfTheBusinessProcess()
        {
            TestServer.Start();
            Save("A");
            Save("B");
            // Both packers of BPId 1058 are listed in the order they were inserted. A BPId with no
            // packers gives an empty list.
            Assert.Equal(new[] { "A", "B" }, agent.PackerSearchViewGetByBPId(1058).objdbmlPackerSearchView.Select(p => p.ApplicantName).ToArray());
            Assert.Empty(agent.PackerSearchViewGetByBPId(1056).objdbmlPackerSearchView);
        }
    }
}

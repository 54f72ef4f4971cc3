/*
 * Exercises duplicate licences through MasterWCFagent. A Weights and Measures header with an
 * approved workflow row is found as active for office 1. Its reference fields are read for a
 * duplicate, which is then inserted, listed, edited and read back. A header with no licence
 * answers a failure message. Rows are put straight into the server's tables, and the office comes
 * from the static SecurityInfoClient, since these calls take no office argument.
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
    public class DuplicateTests : SignedInTest
    {
        readonly MasterWCFagent agent = new MasterWCFagent();

        /// <summary>
        /// Wraps a single row in the envelope that the insert and edit calls take.
        /// </summary>
        static returndbmlWMDuplicateLicense Wrap(dbmlWMDuplicateLicense row)
        {
            return new returndbmlWMDuplicateLicense { objdbmlWMDuplicateLicense = new ObservableCollection<dbmlWMDuplicateLicense> { row } };
        }

        [Fact]
        public void DuplicateOfAStoredLicenceIsSavedReadBackAndEdited()
        {
            var server = TestServer.Start();
            SecurityInfoClient.OfficeId = 1;
            server.Table<dbmlWMHeader>().Add(new dbmlWMHeader { WMHeaderId = 5, BPId = 1191, OfficeId = 1, DocumentNo = 77, ApplicantName = "Ram", LicenseNo = 12, ReceiptNo = "R-3", GrandTotal = 150 });
            // With this approved row at step 14 for DocId 5, the active search for office 1 must
            // find header 5.
            server.Table<dbmlWorkFlowActivityView>().Add(new dbmlWorkFlowActivityView { WorkFlowActivityId = 1, DocId = 5, WorkFlowId = 14, StatusPropertyId = CommonHardCodeFunctions.GetApproveStatus() });
            Assert.Equal(5, agent.WMHeaderSearchViewGetActiveByOfficeId().objdbmlWMHeaderSearchView.Single().WMHeaderId);
            returndbmlWMHeaderForDuplicateLicenseView found = null;
            agent.WMHeaderForDuplicateLicenseViewGetByRefWMId(5, (s, e) => found = e.Result);
            var licence = found.objreturndbmlWMHeaderForDuplicateLicenseView.Single();
            // Fields map from the header: BPId, the process name, DocumentNo as the
            // acknowledgement number, LicenseNo and GrandTotal. The amount is written 150m because
            // the object arrays are compared by Equals, and a boxed int 150 would not equal the
            // decimal.
            Assert.Equal(new object[] { 1191, "Stamping and Sealing: Weights and Measures", 77, 12, 150m }, new object[] { licence.RefBPId, licence.RefBPName, licence.RefAckNo, licence.RefLicenseNo, licence.RefReceiptAmount });

            // The duplicate is filed under process 1090 and points back to header 5 through RefId.
            var row = new dbmlWMDuplicateLicense { RefId = licence.RefWMId, RefBPId = licence.RefBPId, OfficeId = 1, BPId = 1090, DocumentDate = DateTime.Today, DLReceiptDate = DateTime.Today, DLAmount = 50, Remark = "Lost" };
            var saved = agent.WMDuplicateLicenseInsert(Wrap(row)).objdbmlWMDuplicateLicense.Single();
            Assert.NotEqual(0, saved.DLId);
            Assert.Equal(saved.DLId, agent.WMDuplicateLicenseGetByOfficeId().objdbmlWMDuplicateLicense.Single().DLId);

            saved.Remark = "Torn";
            // Changing the remark answers status 1. The read by DLId shows "Torn", with RefId 5
            // and the amount of 50 kept.
            Assert.Equal(1, agent.WMDuplicateLicenseEdit(Wrap(saved)).objdbmlStatus.StatusId);
            returndbmlWMDuplicateLicense read = null;
            agent.WMDuplicateLicenseGetById(saved.DLId, (s, e) => read = e.Result);
            Assert.Equal(new object[] { "Torn", 5, 50m }, new object[] { read.objdbmlWMDuplicateLicense.Single().Remark, read.objdbmlWMDuplicateLicense.Single().RefId, read.objdbmlWMDuplicateLicense.Single().DLAmount });
        }

        [Fact]
        public void HeaderWithoutLicenceAnswersAFailure()
        {
            var server = TestServer.Start();
            // Header 6 has no LicenseNo set, so the lookup must answer this exact message.
            server.Table<dbmlWMHeader>().Add(new dbmlWMHeader { WMHeaderId = 6, BPId = 1191 });
            returndbmlWMHeaderForDuplicateLicenseView found = null;
            agent.WMHeaderForDuplicateLicenseViewGetByRefWMId(6, (s, e) => found = e.Result);
            Assert.Equal("Licence not found.", found.objdbmlStatus.Status);
        }
    }
}

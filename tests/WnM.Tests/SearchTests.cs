/*
 * Checks the header searches by acknowledgement, licence and receipt number, and the query built
 * for a date range. Header writes a header row and a matching workflow row straight into the
 * server tables, which lets each test choose the status that the searches filter on. A search that
 * finds nothing still returns Success, with an empty list. The renewal searches take a second
 * BPId, and they find only the header that is in the final status.
 */
using System;
using System.Data.Services.Client;
using System.Linq;
using Common;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;
using DataServer;
using Xunit;

namespace WnM.Tests
{
    public class SearchTests
    {
        /// <summary>A W&M header of the registration process 1191 whose newest history row has the given status.</summary>
        static void Header(DataService server, int id, int ackNo, int licenseNo, string receiptNo, int status)
        {
            server.Table<dbmlWMHeader>().Add(new dbmlWMHeader { WMHeaderId = id, BPId = 1191, DocumentNo = ackNo, LicenseNo = licenseNo, ReceiptNo = receiptNo, ApplicantName = "A" + id });
            // WorkFlowActivityId and DocId both take the header id, and DocId is what ties the
            // status row to its header.
            server.Table<dbmlWorkFlowActivityView>().Add(new dbmlWorkFlowActivityView { WorkFlowActivityId = id, DocId = id, WorkFlowId = 14, StatusPropertyId = status });
        }

        [Fact]
        public void SearchFindsAnApplicationByEachNumberOfItsProcessOnly()
        {
            Header(TestServer.Start(), 3, 501, 77, "R9", CommonHardCodeFunctions.GetPendingStatus());
            var agent = new MasterWCFagent();
            // The same header is found by each of its three numbers under BPId 1191. The licence
            // and receipt searches take their number as a string.
            foreach (var found in new[] { agent.WMHeaderSearchViewGetByBPIdAckId(1191, 501), agent.WMHeaderSearchViewGetByBPIdLicenseNo(1191, "77"), agent.WMHeaderSearchViewGetByBPIdReceiptNo(1191, "R9") })
                Assert.Equal("A3", found.objdbmlWMHeaderSearchView.Single().ApplicantName);
            // Each miss changes one thing: a different acknowledgement number, a different licence
            // number, or the right receipt number under a different BPId.
            foreach (var missing in new[] { agent.WMHeaderSearchViewGetByBPIdAckId(1191, 502), agent.WMHeaderSearchViewGetByBPIdLicenseNo(1191, "78"), agent.WMHeaderSearchViewGetByBPIdReceiptNo(1207, "R9") })
            {
                Assert.Equal((int)EnumStatus.Success, missing.objdbmlStatus.StatusId);
                Assert.Empty(missing.objdbmlWMHeaderSearchView);
            }
        }

        [Fact]
        public void RenewalSearchFindsOnlyApprovedLicencesOfTheParentProcess()
        {
            var server = TestServer.Start();
            Header(server, 1, 501, 77, "R1", CommonHardCodeFunctions.GetFinalWorkFlowTypeId());
            Header(server, 2, 502, 78, "R2", CommonHardCodeFunctions.GetPendingStatus());
            var agent = new MasterWCFagent();
            // The renewal calls pass 1207 and then 1191, the BPId the headers are stored under.
            // Only header 1, which is in the final status, is found.
            foreach (var found in new[] { agent.WMHeaderRenewalViewGetByBPIdAckId(1207, 1191, 501), agent.WMHeaderRenewalViewGetByBPIdLicenseNo(1207, 1191, "77"), agent.WMHeaderRenewalViewGetByBPIdReceiptNo(1207, 1191, "R1") })
                Assert.Equal(1, found.objdbmlWMHeaderSearchView.Single().WMHeaderId);
            // Header 2 is pending, so its numbers find nothing. R1 under a pair of BPIds the
            // header does not have finds nothing either.
            foreach (var missing in new[] { agent.WMHeaderRenewalViewGetByBPIdAckId(1207, 1191, 502), agent.WMHeaderRenewalViewGetByBPIdLicenseNo(1207, 1191, "78"), agent.WMHeaderRenewalViewGetByBPIdReceiptNo(1401, 1368, "R1") })
            {
                Assert.Equal((int)EnumStatus.Success, missing.objdbmlStatus.StatusId);
                Assert.Empty(missing.objdbmlWMHeaderSearchView);
            }
        }

        [Fact]
        public void DateListQueryAsksTheFeedForTheProcessAndTheWholeDateRange()
        {
            var agent = new MasterWCFagent();
            // This test starts no server. The result is cast to DataServiceQuery so that its
            // RequestUri can be read and unescaped, then compared as text.
            Func<object, string> address = q => Uri.UnescapeDataString(((DataServiceQuery)q).RequestUri.ToString());
            // The start time of 10:00 drops to midnight of its day, and the end day becomes an
            // exclusive bound at midnight of the day after it, so the filter covers both whole
            // days.
            Assert.EndsWith("edmxWMHeaderSearchView()?$filter=((BPId eq 1191) and (ApplicationDate ge datetime'2024-03-05T00:00:00')) and (ApplicationDate lt datetime'2024-03-07T00:00:00')",
                address(agent.DSWMHeaderSearchViewGetByBPIdFromDateToDate(1191, new DateTime(2024, 3, 5, 10, 0, 0), new DateTime(2024, 3, 6))));
        }
    }
}

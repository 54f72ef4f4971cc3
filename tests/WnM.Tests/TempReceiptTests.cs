/*
 * Inserts, edits and lists a temporary receipt through callback-based agent calls. Each call has
 * to run its callback before it returns for result to be filled. The insert returns the stored row
 * with a nonzero Id. That row is then edited, and the full list holds just that row with its new
 * name.
 */
using System;
using System.Linq;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;
using Xunit;

namespace WnM.Tests
{
    public class TempReceiptTests
    {
        readonly MasterWCFagent agent = new MasterWCFagent();

        [Fact]
        public void InsertedReceiptIsEditedAndListed()
        {
            TestServer.Start();
            returndbmlWMTempReceipt result = null;
            agent.WMTempReceiptInsert(new dbmlWMTempReceipt { ReceiptNo = "T-1", ReceiptDate = DateTime.Today, AplicantName = "Ram", OfficeId = 1, BPId = 1095 }, (s, e) => result = e.Result);
            var stored = result.objdbmlWMTempReceipt.Single();
            Assert.NotEqual(0, stored.Id);

            stored.AplicantName = "Shyam";
            agent.WMTempReceiptEdit(stored, (s, e) => result = e.Result);
            agent.WMTempReceiptGetAll((s, e) => result = e.Result);
            Assert.Equal("Shyam", result.objdbmlWMTempReceipt.Single().AplicantName);
        }
    }
}

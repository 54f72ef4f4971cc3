/*
 * Checks that each named report loads the record for a given key and prints the numbers a payment
 * issued to it. Holds loads a report by name and key, binds the record to an XtraReport, and
 * searches the report's ToString text for each expected line. The one test runs against a single
 * fresh server, so the receipts issued by the header, packer and offence payments follow on from
 * each other: 1001, then 1002, then 1003.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Common.ReportDevExp;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;
using DevExpress.XtraReports.UI;
using Xunit;

namespace WnM.Tests
{
    public class ReportTests
    {
        static string Holds(string reportName, int id, params string[] lines)
        {
            string text = null;
            // Text stays null unless Load runs the callback before it returns.
            ReportRecord.Load(reportName, id, record => text = new XtraReport { DataSource = record }.ToString());
            foreach (var line in lines) Assert.Contains(line, text);
            return text;
        }

        [Fact]
        public void EachReportShowsTheRecordOfItsKeyWithTheNumbersThatThePaymentIssued()
        {
            var server = TestServer.Start();
            var agent = new MasterWCFagent();
            var header = server.Insert(new dbmlWMHeader { BPId = 1195, OfficeId = 1, ApplicantName = "Flow Fuels" }, "WMHeaderId");
            // The header is paid with no inspection or workflow rows, and it takes receipt 1001
            // and licence 1.
            agent.WMHeaderEditForPayment(new returndbmlWMHeader { objdbmlWMHeader = new ObservableCollection<dbmlWMHeader> { header } });
            Holds("rptWMFlowMeterLicense", header.WMHeaderId, "ApplicantName: Flow Fuels", "ReceiptNo: 1001", "LicenseNo: 1");

            // The dealer's receipt and licence numbers are supplied at insert and printed as
            // given; no payment issues them.
            var dealer = new dbmlDealer { BPId = 1056, OfficeId = 1, ApplicantName = "Ram Traders", PaymentReceiptNo = "D-7", LicenseNo = 17 };
            Holds("rptWMDealerLicense", agent.DealerInsert(new returndbmlDealer { objdbmlDealer = new ObservableCollection<dbmlDealer> { dealer } }).objPKTable.PKTableId,
                "ApplicantName: Ram Traders", "PaymentReceiptNo: D-7", "LicenseNo: 17");

            int packerId = agent.PackerInsert(new returndbmlPacker { objdbmlPacker = new ObservableCollection<dbmlPacker> { new dbmlPacker { BPId = 1058, OfficeId = 1, ApplicantName = "Sharma Packers" } } }).objPKTable.PKTableId;
            returndbmlPacker packer = null;
            agent.PackerGetByPackerId(packerId, (s, e) => packer = e.Result);
            // Setting both dates before the edit is expected to give the packer the next receipt,
            // 1002.
            packer.objdbmlPacker[0].PaymentDate = packer.objdbmlPacker[0].LicenseIssueDate = DateTime.Today;
            agent.PackerEdit(packer);
            Holds("rptWMPackerPaymentReceipt", packerId, "ApplicantName: Sharma Packers", "PaymentReceiptNo: 1002");

            // The duplicate licence points at the header through RefId, and its report is keyed by
            // the DLId that the insert returns.
            var duplicate = new dbmlWMDuplicateLicense { RefId = header.WMHeaderId, OfficeId = 1, BPId = 1090, DLAmount = 50, Remark = "Lost" };
            Holds("rptWMPaymentRceiptForDuplicateLicense", agent.WMDuplicateLicenseInsert(new returndbmlWMDuplicateLicense { objdbmlWMDuplicateLicense = new ObservableCollection<dbmlWMDuplicateLicense> { duplicate } }).objdbmlWMDuplicateLicense.Single().DLId,
                "Remark: Lost", "DLAmount: 50");

            // Two temporary receipts are inserted with callbacks that do nothing. The report for
            // the second must not show the first receipt's number, so it prints only the record of
            // its own key.
            foreach (var receiptNo in new[] { "T-1", "T-2" }) agent.WMTempReceiptInsert(new dbmlWMTempReceipt { ReceiptNo = receiptNo, AplicantName = "Ram", OfficeId = 1 }, (s, e) => { });
            Assert.DoesNotContain("T-1", Holds("rptWMTempReceipt", server.Table<dbmlWMTempReceipt>().Single(r => r.ReceiptNo == "T-2").Id, "ReceiptNo: T-2"));

            // The offence is paid last and takes 1003.
            var offence = server.Insert(new dbmlOffence { BPId = 1080, OfficeId = 1, OffenderName = "Shyam", PaymentAmount = 500 }, "OffenceId");
            agent.OffenceEditForPayment(new returndbmlOffence { objdbmlOffence = new ObservableCollection<dbmlOffence> { offence } });
            Holds("301_rptWMOffenceReceipt", offence.OffenceId, "OffenderName: Shyam", "PaymentReceiptNo: 1003");
        }
    }
}

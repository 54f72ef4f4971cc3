using System;
using System.Linq;
using Common.ServiceAgent.MasterWCFAgent;

namespace Common.ReportDevExp
{
    /// <summary>The record that a report is about, chosen by the report's name and loaded by its key through the agent.</summary>
    public static class ReportRecord
    {
        /// <summary>Hands the loaded record to loaded: the server's answer for the document, or the temporary receipt's row.</summary>
        public static void Load(string reportName, int id, Action<object> loaded)
        {
            var agent = new MasterWCFagent();
            switch (reportName)
            {
                case "rptWMDealerLicense":
                case "rptWMDealerPaymentReceipt":
                case "rptWMDealerAcknowledgement":
                    agent.DealerGetByDealerId(id, (s, e) => loaded(e.Result));
                    break;
                case "rptWMPackerLicense":
                case "rptWMPackerPaymentReceipt":
                case "rptWMPackerAcknowledgement":
                    agent.PackerGetByPackerId(id, (s, e) => loaded(e.Result));
                    break;
                case "rptWMPaymentRceiptForDuplicateLicense":
                    agent.WMDuplicateLicenseGetById(id, (s, e) => loaded(e.Result));
                    break;
                case "rptWMTempReceipt":
                    agent.WMTempReceiptGetAll((s, e) => loaded(e.Result.objdbmlWMTempReceipt.FirstOrDefault(r => r.Id == id)));
                    break;
                case "301_rptWMOffenceReceipt":
                    agent.OffenceGetByOffenceId(id, (s, e) => loaded(e.Result));
                    break;
                default: // stamping and sealing: its acknowledgement, payment receipts and the licence of each kind of instrument
                    agent.WMHeaderGetByWMHeaderId(id, (s, e) => loaded(e.Result));
                    break;
            }
        }
    }
}

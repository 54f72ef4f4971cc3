/*
 * Lists, inserts, edits and deletes temporary receipt rows. Each call blocks while the service
 * runs and reports its result or error through a completed handler.
 */
using System;
using Common.SmartePDSService;

namespace Common.ServiceAgent.MasterWCFAgent
{
    public partial class MasterWCFagent
    {
        public void WMTempReceiptGetAll(EventHandler<WMTempReceiptGetAllCompletedEventArgs> completed) { Raise(s => s.WMTempReceiptGetAll(), completed); }

        public void WMTempReceiptInsert(dbmlWMTempReceipt row, EventHandler<WMTempReceiptInsertCompletedEventArgs> completed) { Raise(s => s.WMTempReceiptInsert(row), completed); }

        public void WMTempReceiptEdit(dbmlWMTempReceipt row, EventHandler<WMTempReceiptEditCompletedEventArgs> completed) { Raise(s => s.WMTempReceiptEdit(row), completed); }

        /// <summary>
        /// Delete answers with the receipt wrapper too, not with a status.
        /// </summary>
        public void WMTempReceiptDelete(int id, EventHandler<WMTempReceiptDeleteCompletedEventArgs> completed) { Raise(s => s.WMTempReceiptDelete(id), completed); }
    }
}

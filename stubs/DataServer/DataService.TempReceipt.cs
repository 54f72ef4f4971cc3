// Stand-in for the department's server: the register of temporary receipts.
using Common.SmartePDSService;

namespace DataServer
{
    public partial class DataService
    {
        /// <summary>Every answer carries the whole register, as the screen replaces its list with it.</summary>
        returndbmlWMTempReceipt TempReceipts(dbmlStatus status)
        {
            return new returndbmlWMTempReceipt { objdbmlWMTempReceipt = Select<dbmlWMTempReceipt>(r => true), objdbmlStatus = status };
        }

        public returndbmlWMTempReceipt WMTempReceiptGetAll() { return TempReceipts(Success()); }

        public returndbmlWMTempReceipt WMTempReceiptInsert(dbmlWMTempReceipt row)
        {
            if (row == null) return TempReceipts(Failure("No temporary receipt to save."));
            Insert(row, "Id");
            return TempReceipts(Success());
        }

        public returndbmlWMTempReceipt WMTempReceiptEdit(dbmlWMTempReceipt row)
        {
            return TempReceipts(row != null && Edit(row, "Id") ? Success() : Failure("Temporary receipt not found."));
        }

        public returndbmlWMTempReceipt WMTempReceiptDelete(int id)
        {
            return TempReceipts(Delete<dbmlWMTempReceipt>(r => r.Id == id) > 0 ? Success() : Failure("Temporary receipt not found."));
        }
    }
}

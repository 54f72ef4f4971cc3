/*
 * Adds list, insert, edit and delete calls for temporary receipts; each of them, delete included,
 * answers with the returndbmlWMTempReceipt bundle rather than a bare status.
 */
using System.ServiceModel;

namespace Common.SmartePDSService
{
    public partial interface ISmartePDSService
    {
        [OperationContract] returndbmlWMTempReceipt WMTempReceiptGetAll();
        [OperationContract] returndbmlWMTempReceipt WMTempReceiptInsert(dbmlWMTempReceipt row);
        [OperationContract] returndbmlWMTempReceipt WMTempReceiptEdit(dbmlWMTempReceipt row);
        [OperationContract] returndbmlWMTempReceipt WMTempReceiptDelete(int id);
    }
}

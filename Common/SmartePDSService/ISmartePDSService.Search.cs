/*
 * Adds look-ups of W&M headers by acknowledgement id, licence number or receipt number, each in a
 * search form and a renewal form that also takes parentBpId.
 */
using System.ServiceModel;

namespace Common.SmartePDSService
{
    /// <summary>The stamping and sealing search windows' look-ups by number.</summary>
    public partial interface ISmartePDSService
    {
        [OperationContract] returndbmlWMHeaderSearchView WMHeaderSearchViewGetByBPIdAckId(int bpId, int ackId);
        /// <summary>
        /// licenseNo is text here although LicenseNo on the header rows is int?, so a caller passes
        /// the number as a string, e.g. 42 as "42".
        /// </summary>
        [OperationContract] returndbmlWMHeaderSearchView WMHeaderSearchViewGetByBPIdLicenseNo(int bpId, string licenseNo);
        [OperationContract] returndbmlWMHeaderSearchView WMHeaderSearchViewGetByBPIdReceiptNo(int bpId, string receiptNo);
        [OperationContract] returndbmlWMHeaderRenewalView WMHeaderRenewalViewGetByBPIdAckId(int bpId, int parentBpId, int ackId);
        [OperationContract] returndbmlWMHeaderRenewalView WMHeaderRenewalViewGetByBPIdLicenseNo(int bpId, int parentBpId, string licenseNo);
        [OperationContract] returndbmlWMHeaderRenewalView WMHeaderRenewalViewGetByBPIdReceiptNo(int bpId, int parentBpId, string receiptNo);
    }
}

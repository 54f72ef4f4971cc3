/*
 * Adds the equipment, inspection and payment calls; the edit calls take and return a whole
 * returndbmlWMHeader or returndbmlOffence bundle.
 */
using System.ServiceModel;

namespace Common.SmartePDSService
{
    /// <summary>The server's operations of the inspection, payment and licence steps.</summary>
    public partial interface ISmartePDSService
    {
        [OperationContract] returndbmlEquipementView EquipementViewGetByBPId(int bpId);
        /// <summary>
        /// The name mentions two ids, but the call takes four ints, in the order header,
        /// acknowledgement, business process, office.
        /// </summary>
        [OperationContract] returndbmlWMInspection WMInspectionGetByWMHeaderIdAckId(int wmHeaderId, int ackId, int bpId, int officeId);
        [OperationContract] returndbmlWMHeader WMInspectionEditAll(returndbmlWMHeader header);
        [OperationContract] returndbmlWMHeader WMHeaderEditForPayment(returndbmlWMHeader header);
        [OperationContract] returndbmlOffence OffenceEditForPayment(returndbmlOffence offence);
    }
}

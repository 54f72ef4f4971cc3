/*
 * Loads equipment for a business process and an inspection for a header and acknowledgement
 * through completed handlers, and saves inspection and payment edits synchronously by passing each
 * row wrapper straight to the service.
 */
using System;
using Common.SmartePDSService;

namespace Common.ServiceAgent.MasterWCFAgent
{
    public partial class MasterWCFagent
    {
        public void EquipementViewGetByBPId(int bpId, EventHandler<EquipementViewGetByBPIdCompletedEventArgs> completed)
        {
            Raise(s => s.EquipementViewGetByBPId(bpId), completed);
        }

        /// <summary>
        /// All four ids go to the service as given; the office is not read from SecurityInfoClient
        /// here, unlike the office-scoped calls in other parts.
        /// </summary>
        public void WMInspectionGetByWMHeaderIdAckId(int wmHeaderId, int ackId, int bpId, int officeId, EventHandler<WMInspectionGetByWMHeaderIdAckIdCompletedEventArgs> completed)
        {
            Raise(s => s.WMInspectionGetByWMHeaderIdAckId(wmHeaderId, ackId, bpId, officeId), completed);
        }

        public returndbmlWMHeader WMInspectionEditAll(returndbmlWMHeader header) { return Service.WMInspectionEditAll(header); }

        public returndbmlWMHeader WMHeaderEditForPayment(returndbmlWMHeader header) { return Service.WMHeaderEditForPayment(header); }

        public returndbmlOffence OffenceEditForPayment(returndbmlOffence offence) { return Service.OffenceEditForPayment(offence); }
    }
}

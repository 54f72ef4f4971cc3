/*
 * Passes offence rows to the service for insert, edit and delete, loads one offence through a
 * completed handler, and searches a business process's offences in the signed-in user's office.
 */
using System;
using Common.SmartePDSService;

namespace Common.ServiceAgent.MasterWCFAgent
{
    public partial class MasterWCFagent
    {
        public returndbmlOffence OffenceInsert(returndbmlOffence offence) { return Service.OffenceInsert(offence); }

        public returndbmlOffence OffenceEdit(returndbmlOffence offence) { return Service.OffenceEdit(offence); }

        public returndbmlStatus OffenceDelete(int offenceId) { return Service.OffenceDelete(offenceId); }

        public void OffenceGetByOffenceId(int offenceId, EventHandler<OffenceGetByOffenceIdCompletedEventArgs> completed)
        {
            Raise(s => s.OffenceGetByOffenceId(offenceId), completed);
        }

        /// <summary>The cases of a business process in the signed-in user's office.</summary>
        public returndbmlOffenceSearchView OffenceSearchViewGetByBPIdOfficeId(int bpId)
        {
            // The office id is read at each call, so the search follows whatever office
            // SecurityInfoClient holds at that moment.
            return Service.OffenceSearchViewGetByBPIdOfficeId(bpId, SecurityInfoClient.OfficeId);
        }
    }
}

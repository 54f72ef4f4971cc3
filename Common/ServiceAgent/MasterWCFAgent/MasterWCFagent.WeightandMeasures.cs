/*
 * Inserts, edits and deletes WM header rows synchronously, loads a header or the active header
 * through a completed handler, and asks the service for a header's late fee at an application
 * date.
 */
using System;
using Common.SmartePDSService;

namespace Common.ServiceAgent.MasterWCFAgent
{
    public partial class MasterWCFagent
    {
        public returndbmlWMHeader WMHeaderInsert(returndbmlWMHeader header) { return Service.WMHeaderInsert(header); }

        public returndbmlWMHeader WMHeaderEdit(returndbmlWMHeader header) { return Service.WMHeaderEdit(header); }

        public returndbmlStatus WMHeaderDelete(int wmHeaderId) { return Service.WMHeaderDelete(wmHeaderId); }

        public void WMHeaderGetByWMHeaderId(int wmHeaderId, EventHandler<WMHeaderGetByWMHeaderIdCompletedEventArgs> completed)
        {
            Raise(s => s.WMHeaderGetByWMHeaderId(wmHeaderId), completed);
        }

        public void ActiveWMHeaderGetByWMHeaderId(int wmHeaderId, EventHandler<ActiveWMHeaderGetByWMHeaderIdCompletedEventArgs> completed)
        {
            Raise(s => s.ActiveWMHeaderGetByWMHeaderId(wmHeaderId), completed);
        }

        /// <summary>
        /// The fee is computed on the server, and any exception from it reaches the caller, since
        /// this call does not go through Raise.
        /// </summary>
        public decimal CalulateLateFeesForStampingSealing(int wmHeaderId, DateTime applicationDate)
        {
            return Service.CalulateLateFeesForStampingSealing(wmHeaderId, applicationDate);
        }
    }
}

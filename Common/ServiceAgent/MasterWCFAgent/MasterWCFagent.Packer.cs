/*
 * Passes packer rows to the service for insert, edit, delete and search by business process, and
 * loads one packer through a completed handler.
 */
using System;
using Common.SmartePDSService;

namespace Common.ServiceAgent.MasterWCFAgent
{
    public partial class MasterWCFagent
    {
        public returndbmlPacker PackerInsert(returndbmlPacker packer) { return Service.PackerInsert(packer); }

        public returndbmlPacker PackerEdit(returndbmlPacker packer) { return Service.PackerEdit(packer); }

        public returndbmlStatus PackerDelete(int packerId) { return Service.PackerDelete(packerId); }

        public void PackerGetByPackerId(int packerId, EventHandler<PackerGetByPackerIdCompletedEventArgs> completed)
        {
            Raise(s => s.PackerGetByPackerId(packerId), completed);
        }

        /// <summary>
        /// Filtered by business process alone; no office id is sent.
        /// </summary>
        public returndbmlPackerSearchView PackerSearchViewGetByBPId(int bpId) { return Service.PackerSearchViewGetByBPId(bpId); }
    }
}

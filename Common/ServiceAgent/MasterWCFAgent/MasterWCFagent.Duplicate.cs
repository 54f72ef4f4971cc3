/*
 * Serves duplicate licences. The office's active licences and its duplicate licences are read
 * synchronously, with the office taken from SecurityInfoClient at each call. A licence view by
 * reference id and a duplicate row by id come back through completed handlers, while insert, edit
 * and delete pass rows straight to the service.
 */
using System;
using Common.SmartePDSService;

namespace Common.ServiceAgent.MasterWCFAgent
{
    public partial class MasterWCFagent
    {
        /// <summary>The active licences of the signed-in user's office.</summary>
        public returndbmlWMHeaderSearchView WMHeaderSearchViewGetActiveByOfficeId() { return Service.WMHeaderSearchViewGetActiveByOfficeId(SecurityInfoClient.OfficeId); }

        public void WMHeaderForDuplicateLicenseViewGetByRefWMId(int refWMId, EventHandler<WMHeaderForDuplicateLicenseViewGetByRefWMIdCompletedEventArgs> completed)
        {
            // If the service throws, the handler receives Error, and reading Result then throws.
            Raise(s => s.WMHeaderForDuplicateLicenseViewGetByRefWMId(refWMId), completed);
        }

        public returndbmlWMDuplicateLicense WMDuplicateLicenseInsert(returndbmlWMDuplicateLicense duplicate) { return Service.WMDuplicateLicenseInsert(duplicate); }

        public returndbmlWMDuplicateLicense WMDuplicateLicenseEdit(returndbmlWMDuplicateLicense duplicate) { return Service.WMDuplicateLicenseEdit(duplicate); }

        public returndbmlStatus WMDuplicateLicenseDelete(int dlId) { return Service.WMDuplicateLicenseDelete(dlId); }

        public void WMDuplicateLicenseGetById(int dlId, EventHandler<WMDuplicateLicenseGetByIdCompletedEventArgs> completed) { Raise(s => s.WMDuplicateLicenseGetById(dlId), completed); }

        /// <summary>The duplicate licences of the signed-in user's office.</summary>
        public returndbmlWMDuplicateLicense WMDuplicateLicenseGetByOfficeId() { return Service.WMDuplicateLicenseGetByOfficeId(SecurityInfoClient.OfficeId); }
    }
}

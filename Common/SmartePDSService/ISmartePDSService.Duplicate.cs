/*
 * Adds the duplicate-licence calls to ISmartePDSService. A caller can list an office's active W&M
 * headers and read one referenced header's data through
 * WMHeaderForDuplicateLicenseViewGetByRefWMId. It can then insert, edit, delete or read
 * returndbmlWMDuplicateLicense bundles by id or by office.
 */
using System.ServiceModel;

namespace Common.SmartePDSService
{
    public partial interface ISmartePDSService
    {
        [OperationContract] returndbmlWMHeaderSearchView WMHeaderSearchViewGetActiveByOfficeId(int officeId);
        [OperationContract] returndbmlWMHeaderForDuplicateLicenseView WMHeaderForDuplicateLicenseViewGetByRefWMId(int refWMId);
        [OperationContract] returndbmlWMDuplicateLicense WMDuplicateLicenseInsert(returndbmlWMDuplicateLicense duplicate);
        [OperationContract] returndbmlWMDuplicateLicense WMDuplicateLicenseEdit(returndbmlWMDuplicateLicense duplicate);
        [OperationContract] returndbmlStatus WMDuplicateLicenseDelete(int dlId);
        [OperationContract] returndbmlWMDuplicateLicense WMDuplicateLicenseGetById(int dlId);
        [OperationContract] returndbmlWMDuplicateLicense WMDuplicateLicenseGetByOfficeId(int officeId);
    }
}

// Stand-in for the department's server: duplicates of issued licences.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Common.SmartePDSService;

namespace DataServer
{
    public partial class DataService
    {
        public returndbmlWMHeaderSearchView WMHeaderSearchViewGetActiveByOfficeId(int officeId)
        {
            return SearchView(h => h.OfficeId == officeId && h.LicenseNo != null && Approved(h.BPId, h.WMHeaderId));
        }

        /// <summary>The licence details a duplicate copies from a stored header that has a licence.</summary>
        public returndbmlWMHeaderForDuplicateLicenseView WMHeaderForDuplicateLicenseViewGetByRefWMId(int refWMId)
        {
            var rows = new ObservableCollection<dbmlWMHeaderForDuplicateLicenseView>(Select<dbmlWMHeader>(h => h.WMHeaderId == refWMId && h.LicenseNo != null)
                .Select(h => new dbmlWMHeaderForDuplicateLicenseView
                {
                    RefWMId = h.WMHeaderId, RefBPId = h.BPId, RefAckNo = h.DocumentNo, ApplicationDate = h.ApplicationDate,
                    RefBPName = Table<dbmlBusinessProcess>().Where(p => p.BusinessProcessId == h.BPId).Select(p => p.BusinessProcessName).FirstOrDefault(),
                    ApplicantName = h.ApplicantName, FirmName = h.FirmName, MobileNo = h.PhoneNo, RefRegiNo = Convert.ToString(h.ApplicantRegNo),
                    RefLicenseNo = h.LicenseNo, RefRefLicenseIssuedate = h.LicenseIssueDate, RefLicenseValiditydate = h.LicenseValidity,
                    RefReceiptNo = h.ReceiptNo, RefReceiptDate = h.ReceiptDate, RefReceiptAmount = h.GrandTotal
                }).ToList());
            return new returndbmlWMHeaderForDuplicateLicenseView { objreturndbmlWMHeaderForDuplicateLicenseView = rows, objdbmlStatus = Found(rows, "Licence") };
        }

        static dbmlWMDuplicateLicense First(returndbmlWMDuplicateLicense duplicate)
        {
            return duplicate == null || duplicate.objdbmlWMDuplicateLicense == null ? null : duplicate.objdbmlWMDuplicateLicense.FirstOrDefault();
        }

        public returndbmlWMDuplicateLicense WMDuplicateLicenseInsert(returndbmlWMDuplicateLicense duplicate)
        {
            var row = First(duplicate);
            if (row == null) return new returndbmlWMDuplicateLicense { objdbmlStatus = Failure("No duplicate licence to save.") };
            Insert(row, "DLId");
            return WMDuplicateLicenseGetById(row.DLId);
        }

        public returndbmlWMDuplicateLicense WMDuplicateLicenseEdit(returndbmlWMDuplicateLicense duplicate)
        {
            var row = First(duplicate);
            if (row != null) row.UpdateDate = DateTime.Now;
            return row != null && Edit(row, "DLId") ? WMDuplicateLicenseGetById(row.DLId) : new returndbmlWMDuplicateLicense { objdbmlStatus = Failure("Duplicate licence not found.") };
        }

        public returndbmlStatus WMDuplicateLicenseDelete(int dlId)
        {
            return new returndbmlStatus { objdbmlStatus = Delete<dbmlWMDuplicateLicense>(d => d.DLId == dlId) > 0 ? Success() : Failure("Duplicate licence not found.") };
        }

        public returndbmlWMDuplicateLicense WMDuplicateLicenseGetById(int dlId)
        {
            var rows = Select<dbmlWMDuplicateLicense>(d => d.DLId == dlId);
            return new returndbmlWMDuplicateLicense { objdbmlWMDuplicateLicense = rows, objdbmlStatus = Found(rows, "Duplicate licence") };
        }

        public returndbmlWMDuplicateLicense WMDuplicateLicenseGetByOfficeId(int officeId)
        {
            return new returndbmlWMDuplicateLicense { objdbmlWMDuplicateLicense = Select<dbmlWMDuplicateLicense>(d => d.OfficeId == officeId), objdbmlStatus = Success() };
        }
    }
}

// Stand-in for the department's server: the stamping and sealing applications (W&M headers) with their addresses, inspections and workflow history.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Common;
using Common.SmartePDSService;

namespace DataServer
{
    /// <summary>Which stored address belongs to which W&amp;M application.</summary>
    public class WMHeaderAddress
    {
        public int WMHeaderId { get; set; }
        public int AddressId { get; set; }
    }

    public partial class DataService
    {
        const decimal WMLateFeePerMonth = 100m;

        static dbmlWMHeader WMHeaderOf(returndbmlWMHeader header)
        {
            return header == null || header.objdbmlWMHeader == null ? null : header.objdbmlWMHeader.FirstOrDefault();
        }

        static returndbmlWMHeader WMHeaderFailure(string message) { return new returndbmlWMHeader { objdbmlStatus = Failure(message) }; }

        /// <summary>Stores a new application with its addresses and inspections under the next acknowledgement number of its business process, open at the first step for its creator.</summary>
        public returndbmlWMHeader WMHeaderInsert(returndbmlWMHeader header)
        {
            var row = WMHeaderOf(header);
            if (row == null) return WMHeaderFailure("No application to save.");
            var first = Table<dbmlWorkFlow>().Where(w => w.BPId == row.BPId && w.IsActive).OrderBy(w => w.Sequence).FirstOrDefault();
            if (first == null) return WMHeaderFailure("Workflow not found.");
            lock (gate)
            {
                var headers = Table<dbmlWMHeader>();
                row.DocumentNo = headers.Where(h => h.BPId == row.BPId).Select(h => h.DocumentNo ?? 0).DefaultIfEmpty().Max() + 1;
                row.StatusPropertyId = CommonHardCodeFunctions.GetOpenStatus();
                Insert(row, "WMHeaderId");
            }
            SaveWMHeaderParts(row.WMHeaderId, header);
            SaveWMHeaderActivity(row.WMHeaderId, new[] { new dbmlWorkFlowActivityView { WorkFlowId = first.WorkFlowId, StatusPropertyId = CommonHardCodeFunctions.GetOpenStatus(),
                ActivityPropId = CommonHardCodeFunctions.GetAcceptActivityId(), OfficeId = row.OfficeId, UserId = row.CreateId ?? 0, Active = true } });
            return WMHeaderGetByWMHeaderId(row.WMHeaderId);
        }

        /// <summary>Replaces the application, its addresses and inspections, and adds the history rows it carries.</summary>
        public returndbmlWMHeader WMHeaderEdit(returndbmlWMHeader header)
        {
            var row = WMHeaderOf(header);
            if (row == null || !Edit(row, "WMHeaderId")) return WMHeaderFailure("Application not found.");
            SaveWMHeaderParts(row.WMHeaderId, header);
            SaveWMHeaderActivity(row.WMHeaderId, header.objdbmlWorkFlowActivityView);
            return WMHeaderGetByWMHeaderId(row.WMHeaderId);
        }

        public returndbmlStatus WMHeaderDelete(int wmHeaderId)
        {
            var header = Table<dbmlWMHeader>().FirstOrDefault(h => h.WMHeaderId == wmHeaderId);
            if (header == null) return new returndbmlStatus { objdbmlStatus = Failure("Application not found.") };
            var addressIds = Table<WMHeaderAddress>().Where(l => l.WMHeaderId == wmHeaderId).Select(l => l.AddressId).ToList();
            Delete<dbmlAddress>(a => addressIds.Contains(a.AddressId));
            Delete<WMHeaderAddress>(l => l.WMHeaderId == wmHeaderId);
            Delete<dbmlWMInspection>(i => i.WMHeaderId == wmHeaderId);
            Delete<dbmlWorkFlowActivityView>(a => a.DocId == wmHeaderId && BPIdOfStep(a.WorkFlowId) == header.BPId);
            Delete<dbmlWMHeader>(h => h.WMHeaderId == wmHeaderId);
            return new returndbmlStatus { objdbmlStatus = Success() };
        }

        /// <summary>The application, its addresses, inspections and where its workflow stands, which also gives its status.</summary>
        public returndbmlWMHeader WMHeaderGetByWMHeaderId(int wmHeaderId)
        {
            var rows = Select<dbmlWMHeader>(h => h.WMHeaderId == wmHeaderId);
            if (rows.Count == 0) return WMHeaderFailure("Application not found.");
            var activity = DocumentActivity(rows[0].BPId, wmHeaderId);
            if (activity.Count > 0) rows[0].StatusPropertyId = activity[0].StatusPropertyId;
            var addressIds = Table<WMHeaderAddress>().Where(l => l.WMHeaderId == wmHeaderId).Select(l => l.AddressId).ToList();
            return new returndbmlWMHeader { objdbmlWMHeader = rows, objdbmlAddress = Select<dbmlAddress>(a => addressIds.Contains(a.AddressId)),
                objdbmlWMInspection = Select<dbmlWMInspection>(i => i.WMHeaderId == wmHeaderId), objdbmlWorkFlowActivityView = activity, objdbmlStatus = Success() };
        }

        /// <summary>An application whose licence is active (approved at the final step), to be renewed or altered.</summary>
        public returndbmlWMHeader ActiveWMHeaderGetByWMHeaderId(int wmHeaderId)
        {
            var result = WMHeaderGetByWMHeaderId(wmHeaderId);
            if (result.objdbmlWMHeader != null && result.objdbmlWMHeader[0].StatusPropertyId != CommonHardCodeFunctions.GetFinalWorkFlowTypeId())
                return WMHeaderFailure("The licence of this application is not active.");
            return result;
        }

        /// <summary>The newest application under a registration number; none found is no failure.</summary>
        public returndbmlWMHeader WMHeaderGetByApplicantRegNo(int applicantRegNo)
        {
            var header = Select<dbmlWMHeader>(h => h.ApplicantRegNo == applicantRegNo).OrderByDescending(h => h.WMHeaderId).FirstOrDefault();
            return header != null ? WMHeaderGetByWMHeaderId(header.WMHeaderId) : new returndbmlWMHeader { objdbmlWMHeader = new ObservableCollection<dbmlWMHeader>(),
                objdbmlAddress = new ObservableCollection<dbmlAddress>(), objdbmlStatus = Success() };
        }

        /// <summary>The late fee of renewing a licence on a date: a fixed fee for each month begun after the licence's validity.</summary>
        public decimal CalulateLateFeesForStampingSealing(int wmHeaderId, DateTime applicationDate)
        {
            var header = Table<dbmlWMHeader>().FirstOrDefault(h => h.WMHeaderId == wmHeaderId);
            if (header == null || header.LicenseValidity == null || applicationDate.Date <= header.LicenseValidity.Value.Date) return 0;
            DateTime validity = header.LicenseValidity.Value;
            int months = (applicationDate.Year - validity.Year) * 12 + applicationDate.Month - validity.Month + (applicationDate.Day > validity.Day ? 1 : 0);
            return months * WMLateFeePerMonth;
        }

        /// <summary>What the licence certificate prints: the firm, the locality of its address, and a row per inspected instrument.</summary>
        public returndbmlWMHeaderViewForReport WMHeaderViewForReportGetByWMHeaderId(int wmHeaderId)
        {
            var result = WMHeaderGetByWMHeaderId(wmHeaderId);
            var report = new returndbmlWMHeaderViewForReport { objdbmlStatus = result.objdbmlStatus, objdbmlWMHeaderViewForReport = new ObservableCollection<dbmlWMHeaderViewForReport>(),
                objdbmlWMInspectionView = new ObservableCollection<dbmlWMInspectionView>() };
            if (result.objdbmlWMHeader == null) return report;
            var header = result.objdbmlWMHeader[0];
            var firm = result.objdbmlAddress.FirstOrDefault(a => a.AddressTypePropId == CommonHardCodeFunctions.GetFPSAddressTypeId());
            report.objdbmlWMHeaderViewForReport.Add(new dbmlWMHeaderViewForReport { WMHeaderId = header.WMHeaderId, BPId = header.BPId, FirmName = header.FirmName, AddressLocality = firm == null ? null : firm.Locality });
            foreach (var inspection in result.objdbmlWMInspection) report.objdbmlWMInspectionView.Add(new dbmlWMInspectionView());
            return report;
        }

        /// <summary>Edits the addresses and inspections already stored, stores new ones (id 0) for the application, and drops inspections no longer sent.</summary>
        void SaveWMHeaderParts(int wmHeaderId, returndbmlWMHeader header)
        {
            foreach (var address in (header.objdbmlAddress ?? Enumerable.Empty<dbmlAddress>()).Where(a => a != null))
                if (address.AddressId == 0 || !Edit(address, "AddressId"))
                {
                    Insert(address, "AddressId");
                    Table<WMHeaderAddress>().Add(new WMHeaderAddress { WMHeaderId = wmHeaderId, AddressId = address.AddressId });
                }
            if (header.objdbmlWMInspection == null) return;
            var kept = header.objdbmlWMInspection.Select(i => i.WMInspectionId).ToList();
            Delete<dbmlWMInspection>(i => i.WMHeaderId == wmHeaderId && !kept.Contains(i.WMInspectionId));
            foreach (var inspection in header.objdbmlWMInspection)
            {
                inspection.WMHeaderId = wmHeaderId;
                if (inspection.WMInspectionId == 0 || !Edit(inspection, "WMInspectionId")) Insert(inspection, "WMInspectionId");
            }
        }

        void SaveWMHeaderActivity(int wmHeaderId, IEnumerable<dbmlWorkFlowActivityView> rows)
        {
            foreach (var row in rows ?? Enumerable.Empty<dbmlWorkFlowActivityView>())
            {
                row.DocId = wmHeaderId;
                Insert(row, "WorkFlowActivityId");
                row.AuditId = row.WorkFlowActivityId;
            }
        }
    }
}

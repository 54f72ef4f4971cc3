// Stand-in for the department's server: the stamping and sealing applications (W&M headers) with their addresses, inspections and workflow history.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Common;
using Common.SmartePDSService;

namespace DataServer
{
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
            if (!Table<dbmlWorkFlow>().Any(w => w.BPId == row.BPId)) return WMHeaderFailure("Workflow not found.");
            lock (gate)
            {
                var headers = Table<dbmlWMHeader>();
                row.DocumentNo = headers.Where(h => h.BPId == row.BPId).Select(h => h.DocumentNo ?? 0).DefaultIfEmpty().Max() + 1;
                row.StatusPropertyId = CommonHardCodeFunctions.GetOpenStatus();
                Insert(row, "WMHeaderId");
            }
            SaveWMHeaderParts(row, header);
            OpenAtFirstStep(row.BPId, row.WMHeaderId, row.OfficeId, row.CreateId ?? 0);
            return WMHeaderGetByWMHeaderId(row.WMHeaderId);
        }

        /// <summary>Replaces the application, its addresses and inspections, and adds the history rows it carries.</summary>
        public returndbmlWMHeader WMHeaderEdit(returndbmlWMHeader header)
        {
            var row = WMHeaderOf(header);
            if (row == null || !Edit(row, "WMHeaderId")) return WMHeaderFailure("Application not found.");
            SaveWMHeaderParts(row, header);
            AddActivity(row.WMHeaderId, header.objdbmlWorkFlowActivityView);
            return WMHeaderGetByWMHeaderId(row.WMHeaderId);
        }

        public returndbmlStatus WMHeaderDelete(int wmHeaderId)
        {
            var header = Table<dbmlWMHeader>().FirstOrDefault(h => h.WMHeaderId == wmHeaderId);
            if (header == null) return new returndbmlStatus { objdbmlStatus = Failure("Application not found.") };
            Delete<dbmlWMInspection>(i => i.WMHeaderId == wmHeaderId);
            DeleteDocumentParts(header.BPId, wmHeaderId);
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
            return new returndbmlWMHeader { objdbmlWMHeader = rows, objdbmlAddress = Addresses(rows[0].BPId, wmHeaderId),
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

        /// <summary>The late fee of renewing a licence on a date: a fixed fee for each month begun after the licence's validity.</summary>
        public decimal CalulateLateFeesForStampingSealing(int wmHeaderId, DateTime applicationDate)
        {
            var header = Table<dbmlWMHeader>().FirstOrDefault(h => h.WMHeaderId == wmHeaderId);
            if (header == null || header.LicenseValidity == null || applicationDate.Date <= header.LicenseValidity.Value.Date) return 0;
            DateTime validity = header.LicenseValidity.Value;
            int months = (applicationDate.Year - validity.Year) * 12 + applicationDate.Month - validity.Month + (applicationDate.Day > validity.Day ? 1 : 0);
            return months * WMLateFeePerMonth;
        }

        /// <summary>Replaces the addresses of the application, edits the inspections already stored, stores new ones (id 0) and drops those no longer sent.</summary>
        void SaveWMHeaderParts(dbmlWMHeader row, returndbmlWMHeader header)
        {
            SaveAddresses(row.BPId, row.WMHeaderId, header.objdbmlAddress);
            if (header.objdbmlWMInspection == null) return;
            var kept = header.objdbmlWMInspection.Select(i => i.WMInspectionId).ToList();
            Delete<dbmlWMInspection>(i => i.WMHeaderId == row.WMHeaderId && !kept.Contains(i.WMInspectionId));
            foreach (var inspection in header.objdbmlWMInspection)
            {
                inspection.WMHeaderId = row.WMHeaderId;
                if (inspection.WMInspectionId == 0 || !Edit(inspection, "WMInspectionId")) Insert(inspection, "WMInspectionId");
            }
        }
    }
}

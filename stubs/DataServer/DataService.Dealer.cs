// Stand-in for the department's server: the dealer licence applications with their addresses and workflow history.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Common;
using Common.SmartePDSService;

namespace DataServer
{
    public partial class DataService
    {
        /// <summary>Stores a new application with its addresses under a new acknowledgement (and registration, when it has none) number, open at the first step for its creator.</summary>
        public returndbmlDealer DealerInsert(returndbmlDealer dealer)
        {
            var row = dealer == null || dealer.objdbmlDealer == null ? null : dealer.objdbmlDealer.FirstOrDefault();
            if (row == null) return new returndbmlDealer { objdbmlStatus = Failure("No dealer to save.") };
            if (!Table<dbmlWorkFlow>().Any(w => w.BPId == row.BPId)) return new returndbmlDealer { objdbmlStatus = Failure("Workflow not found.") };
            lock (gate)
            {
                var dealers = Table<dbmlDealer>();
                row.AcknowledgementId = dealers.Select(d => d.AcknowledgementId ?? 0).DefaultIfEmpty().Max() + 1;
                if ((row.ApplicantRegNo ?? 0) == 0) row.ApplicantRegNo = dealers.Select(d => d.ApplicantRegNo ?? 0).DefaultIfEmpty().Max() + 1;
                row.StatusPropertyId = CommonHardCodeFunctions.GetOpenStatus();
                Insert(row, "DealerId");
            }
            SaveAddresses(row.BPId, row.DealerId, dealer.objdbmlAddress);
            if (dealer.objdbmlWorkFlowActivityView != null && dealer.objdbmlWorkFlowActivityView.Count > 0) AddActivity(row.DealerId, dealer.objdbmlWorkFlowActivityView);
            else OpenAtFirstStep(row.BPId, row.DealerId, row.OfficeId, row.CreateId ?? 0);
            var result = DealerGetByDealerId(row.DealerId);
            result.objPKTable = new dbmlPKTable { PKTableId = row.DealerId };
            return result;
        }

        /// <summary>Replaces the application and its addresses, and adds the history rows it carries.</summary>
        public returndbmlDealer DealerEdit(returndbmlDealer dealer)
        {
            var row = dealer == null || dealer.objdbmlDealer == null ? null : dealer.objdbmlDealer.FirstOrDefault();
            if (row == null || !Edit(row, "DealerId")) return new returndbmlDealer { objdbmlStatus = Failure("Dealer not found.") };
            SaveAddresses(row.BPId, row.DealerId, dealer.objdbmlAddress);
            AddActivity(row.DealerId, dealer.objdbmlWorkFlowActivityView);
            return DealerGetByDealerId(row.DealerId);
        }

        public returndbmlStatus DealerDelete(int dealerId)
        {
            var dealer = Table<dbmlDealer>().FirstOrDefault(d => d.DealerId == dealerId);
            if (dealer == null) return new returndbmlStatus { objdbmlStatus = Failure("Dealer not found.") };
            DeleteDocumentParts(dealer.BPId, dealerId);
            Delete<dbmlDealer>(d => d.DealerId == dealerId);
            return new returndbmlStatus { objdbmlStatus = Success() };
        }

        /// <summary>The application, its addresses and where its workflow stands, which also gives its status.</summary>
        public returndbmlDealer DealerGetByDealerId(int dealerId)
        {
            var rows = Select<dbmlDealer>(d => d.DealerId == dealerId);
            if (rows.Count == 0) return new returndbmlDealer { objdbmlStatus = Failure("Dealer not found.") };
            var activity = DocumentActivity(rows[0].BPId, dealerId);
            if (activity.Count > 0) rows[0].StatusPropertyId = activity[0].StatusPropertyId;
            return new returndbmlDealer { objdbmlDealer = rows, objdbmlAddress = Addresses(rows[0].BPId, dealerId), objdbmlWorkFlowActivityView = activity, objdbmlStatus = Success() };
        }

        /// <summary>The applicant and addresses of the newest dealer application under a registration number, with the firm of the newest stamping and sealing application under it; none found is no failure.</summary>
        public returndbmlDealerManufecturerRepairerView DealerManufecturerRepairerViewGetByApplicantRegNo(int applicantRegNo)
        {
            var dealer = Select<dbmlDealer>(d => d.ApplicantRegNo == applicantRegNo).OrderByDescending(d => d.DealerId).FirstOrDefault();
            var firm = Select<dbmlWMHeader>(h => h.ApplicantRegNo == applicantRegNo).OrderByDescending(h => h.WMHeaderId).FirstOrDefault() ?? new dbmlWMHeader();
            var result = new returndbmlDealerManufecturerRepairerView { objDealerManufecturerRepairerView = new ObservableCollection<dbmlDealerManufecturerRepairerView>(),
                objdbmlAddress = dealer == null ? new ObservableCollection<dbmlAddress>() : Addresses(dealer.BPId, dealer.DealerId), objdbmlStatus = Success() };
            if (dealer != null)
                result.objDealerManufecturerRepairerView.Add(new dbmlDealerManufecturerRepairerView { ApplicantName = dealer.ApplicantName, ApplicantNameLL = dealer.ApplicantNameLL,
                    ManagingDirectorName = dealer.ManagingDirectorName, ManagingDirectorNameLL = dealer.ManagingDirectorNameLL, DateOfEstablishment = dealer.DateOfEstablishment,
                    EmailId = dealer.EmailId, MobileNo = dealer.MobileNo, FirmName = firm.FirmName, FirmNameHindi = firm.FirmNameHindi, NatureOfBussinessId = firm.NatureOfBussinessId });
            return result;
        }
    }
}

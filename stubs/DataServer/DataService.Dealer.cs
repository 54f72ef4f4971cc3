// Stand-in for the department's server: the dealer licence applications with their addresses and workflow history.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Common;
using Common.SmartePDSService;

namespace DataServer
{
    /// <summary>Which stored address belongs to which dealer application.</summary>
    public class DealerAddress
    {
        public int DealerId { get; set; }
        public int AddressId { get; set; }
    }

    public partial class DataService
    {
        /// <summary>Stores a new application with its addresses under a new acknowledgement (and registration, when it has none) number, open at the first step for its creator.</summary>
        public returndbmlDealer DealerInsert(returndbmlDealer dealer)
        {
            var row = dealer == null || dealer.objdbmlDealer == null ? null : dealer.objdbmlDealer.FirstOrDefault();
            if (row == null) return new returndbmlDealer { objdbmlStatus = Failure("No dealer to save.") };
            var first = Table<dbmlWorkFlow>().Where(w => w.BPId == row.BPId).OrderBy(w => w.Sequence).FirstOrDefault();
            if (first == null) return new returndbmlDealer { objdbmlStatus = Failure("Workflow not found.") };
            lock (gate)
            {
                var dealers = Table<dbmlDealer>();
                row.AcknowledgementId = dealers.Select(d => d.AcknowledgementId ?? 0).DefaultIfEmpty().Max() + 1;
                if ((row.ApplicantRegNo ?? 0) == 0) row.ApplicantRegNo = dealers.Select(d => d.ApplicantRegNo ?? 0).DefaultIfEmpty().Max() + 1;
                row.StatusPropertyId = CommonHardCodeFunctions.GetOpenStatus();
                Insert(row, "DealerId");
            }
            SaveDealerAddresses(row.DealerId, dealer.objdbmlAddress);
            SaveDealerActivity(row.DealerId, dealer.objdbmlWorkFlowActivityView != null && dealer.objdbmlWorkFlowActivityView.Count > 0 ? dealer.objdbmlWorkFlowActivityView
                : new ObservableCollection<dbmlWorkFlowActivityView> { new dbmlWorkFlowActivityView { WorkFlowId = first.WorkFlowId, StatusPropertyId = CommonHardCodeFunctions.GetOpenStatus(),
                    ActivityPropId = CommonHardCodeFunctions.GetAcceptActivityId(), OfficeId = row.OfficeId, UserId = row.CreateId ?? 0, Active = true } });
            var result = DealerGetByDealerId(row.DealerId);
            result.objPKTable = new dbmlPKTable { PKTableId = row.DealerId };
            return result;
        }

        /// <summary>Replaces the application and its addresses, and adds the history rows it carries.</summary>
        public returndbmlDealer DealerEdit(returndbmlDealer dealer)
        {
            var row = dealer == null || dealer.objdbmlDealer == null ? null : dealer.objdbmlDealer.FirstOrDefault();
            if (row == null || !Edit(row, "DealerId")) return new returndbmlDealer { objdbmlStatus = Failure("Dealer not found.") };
            SaveDealerAddresses(row.DealerId, dealer.objdbmlAddress);
            SaveDealerActivity(row.DealerId, dealer.objdbmlWorkFlowActivityView);
            return DealerGetByDealerId(row.DealerId);
        }

        public returndbmlStatus DealerDelete(int dealerId)
        {
            var dealer = Table<dbmlDealer>().FirstOrDefault(d => d.DealerId == dealerId);
            if (dealer == null) return new returndbmlStatus { objdbmlStatus = Failure("Dealer not found.") };
            var addressIds = Table<DealerAddress>().Where(l => l.DealerId == dealerId).Select(l => l.AddressId).ToList();
            Delete<dbmlAddress>(a => addressIds.Contains(a.AddressId));
            Delete<DealerAddress>(l => l.DealerId == dealerId);
            Delete<dbmlWorkFlowActivityView>(a => a.DocId == dealerId && BPIdOfStep(a.WorkFlowId) == dealer.BPId);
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
            return new returndbmlDealer { objdbmlDealer = rows, objdbmlAddress = DealerAddresses(dealerId), objdbmlWorkFlowActivityView = activity, objdbmlStatus = Success() };
        }

        /// <summary>The applicant and addresses of the newest dealer application under a registration number; none found is no failure.</summary>
        public returndbmlDealerManufecturerRepairerView DealerManufecturerRepairerViewGetByApplicantRegNo(int applicantRegNo)
        {
            var dealer = Select<dbmlDealer>(d => d.ApplicantRegNo == applicantRegNo).OrderByDescending(d => d.DealerId).FirstOrDefault();
            var result = new returndbmlDealerManufecturerRepairerView { objDealerManufecturerRepairerView = new ObservableCollection<dbmlDealerManufecturerRepairerView>(),
                objdbmlAddress = dealer == null ? new ObservableCollection<dbmlAddress>() : DealerAddresses(dealer.DealerId), objdbmlStatus = Success() };
            if (dealer != null)
                result.objDealerManufecturerRepairerView.Add(new dbmlDealerManufecturerRepairerView { ApplicantName = dealer.ApplicantName, ApplicantNameLL = dealer.ApplicantNameLL,
                    ManagingDirectorName = dealer.ManagingDirectorName, ManagingDirectorNameLL = dealer.ManagingDirectorNameLL, DateOfEstablishment = dealer.DateOfEstablishment,
                    EmailId = dealer.EmailId, MobileNo = dealer.MobileNo });
            return result;
        }

        ObservableCollection<dbmlAddress> DealerAddresses(int dealerId)
        {
            var ids = Table<DealerAddress>().Where(l => l.DealerId == dealerId).Select(l => l.AddressId).ToList();
            return Select<dbmlAddress>(a => ids.Contains(a.AddressId));
        }

        /// <summary>Edits the addresses already stored; new ones (id 0) are stored and linked to the application.</summary>
        void SaveDealerAddresses(int dealerId, IEnumerable<dbmlAddress> addresses)
        {
            foreach (var address in (addresses ?? Enumerable.Empty<dbmlAddress>()).Where(a => a != null))
                if (address.AddressId == 0 || !Edit(address, "AddressId"))
                {
                    Insert(address, "AddressId");
                    Table<DealerAddress>().Add(new DealerAddress { DealerId = dealerId, AddressId = address.AddressId });
                }
        }

        void SaveDealerActivity(int dealerId, IEnumerable<dbmlWorkFlowActivityView> rows)
        {
            foreach (var row in rows ?? Enumerable.Empty<dbmlWorkFlowActivityView>())
            {
                row.DocId = dealerId;
                Insert(row, "WorkFlowActivityId");
                row.AuditId = row.WorkFlowActivityId;
            }
        }
    }
}

/*
 * Row shape of the data feed's dealer view, keyed by DealerId and queried through Set<T> under the
 * type's name. Registration, acknowledgement, licence number, validity and status are nullable
 * because a dealer may not have them yet.
 */
using System;
using System.Data.Services.Common;

namespace Common.WCFDataServiceRefrence
{
    /// <summary>A dealer application as the search windows list it; StatusPropertyId is where its workflow stands.</summary>
    [DataServiceKey("DealerId")]
    public class edmxDealerView
    {
        public int DealerId { get; set; }
        public int BPId { get; set; }
        public int OfficeId { get; set; }
        public int? AcknowledgementId { get; set; }
        public long? ApplicantRegNo { get; set; }
        public string ApplicantName { get; set; }
        public string ManagingDirectorName { get; set; }
        public string MobileNo { get; set; }
        public DateTime? ApplicationDate { get; set; }
        public int? LicenseNo { get; set; }
        public DateTime? LicenseValidityDate { get; set; }
        public int? StatusPropertyId { get; set; }
    }
}

/*
 * Two row shapes of the data feed for weights and measures headers, each keyed by WMHeaderId.
 * Document number, dates and licence number are nullable because a header need not have them yet.
 */
using System;
using System.Data.Services.Common;

namespace Common.WCFDataServiceRefrence
{
    [DataServiceKey("WMHeaderId")]
    public class edmxWMHeaderSearchView
    {
        public int WMHeaderId { get; set; }
        public int BPId { get; set; }
        public int? DocumentNo { get; set; }
        public DateTime? ApplicationDate { get; set; }
        public string ApplicantName { get; set; }
        public string FirmName { get; set; }
        public string ReceiptNo { get; set; }
        public int? LicenseNo { get; set; }
        public DateTime? LicenseValidity { get; set; }
    }

    /// <summary>
    /// This has the same columns as the search row above. It is still a separate type because
    /// DataServiceEntities.Set queries the entity set named after the type.
    /// </summary>
    [DataServiceKey("WMHeaderId")]
    public class edmxWMHeaderRenewalView
    {
        public int WMHeaderId { get; set; }
        public int BPId { get; set; }
        public int? DocumentNo { get; set; }
        public DateTime? ApplicationDate { get; set; }
        public string ApplicantName { get; set; }
        public string FirmName { get; set; }
        public string ReceiptNo { get; set; }
        public int? LicenseNo { get; set; }
        public DateTime? LicenseValidity { get; set; }
    }
}

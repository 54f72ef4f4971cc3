/*
 * Defines the wire shapes of a dealer licence application. dbmlDealer is one dealer row; its
 * properties store and read their values through RowBase's Get and Set rather than through fields
 * of their own. returndbmlDealer bundles dealer rows with addresses, workflow activity rows, a
 * status and a dbmlPKTable. DealerInsert and DealerEdit take and return that same bundle, and
 * DealerGetByDealerId returns it, so every DataMember property crosses the wire.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Common.SmartePDSService
{
    /// <summary>
    /// Only members marked DataMember are serialized, and each one's wire name is its property
    /// name, so renaming a property breaks the contract unless both sides change together.
    /// </summary>
    [DataContract]
    public class dbmlDealer : RowBase
    {
        /// <summary>
        /// DealerId, BPId and OfficeId are non-nullable, so every row sends a value for them, while
        /// the other ids are int? and may be left unset.
        /// </summary>
        [DataMember] public int DealerId { get => Get<int>(); set => Set(value); }
        [DataMember] public int BPId { get => Get<int>(); set => Set(value); }
        [DataMember] public int OfficeId { get => Get<int>(); set => Set(value); }
        [DataMember] public int? AcknowledgementId { get => Get<int?>(); set => Set(value); }
        [DataMember] public int? StatusPropertyId { get => Get<int?>(); set => Set(value); }
        [DataMember] public int? LinkId { get => Get<int?>(); set => Set(value); }
        [DataMember] public int? RefDealerId { get => Get<int?>(); set => Set(value); }
        [DataMember] public int? UniqueDealerId { get => Get<int?>(); set => Set(value); }
        [DataMember] public DateTime? ApplicationDate { get => Get<DateTime?>(); set => Set(value); }
        /// <summary>
        /// ApplicantRegNo is long?, but DealerManufecturerRepairerViewGetByApplicantRegNo takes an
        /// int, so a number above 2,147,483,647 can't be passed to that look-up.
        /// </summary>
        [DataMember] public long? ApplicantRegNo { get => Get<long?>(); set => Set(value); }
        [DataMember] public string ApplicantName { get => Get<string>(); set => Set(value); }
        [DataMember] public string ApplicantNameLL { get => Get<string>(); set => Set(value); }
        [DataMember] public string ManagingDirectorName { get => Get<string>(); set => Set(value); }
        [DataMember] public string ManagingDirectorNameLL { get => Get<string>(); set => Set(value); }
        [DataMember] public DateTime? DateOfEstablishment { get => Get<DateTime?>(); set => Set(value); }
        [DataMember] public string MobileNo { get => Get<string>(); set => Set(value); }
        [DataMember] public string EmailId { get => Get<string>(); set => Set(value); }
        /// <summary>
        /// InspectionDate and InspectionTime are both full DateTime? values, so each of them
        /// carries a date part and a time part.
        /// </summary>
        [DataMember] public DateTime? InspectionDate { get => Get<DateTime?>(); set => Set(value); }
        [DataMember] public DateTime? InspectionTime { get => Get<DateTime?>(); set => Set(value); }
        [DataMember] public int? InspectionEmpId { get => Get<int?>(); set => Set(value); }
        [DataMember] public string InspectionReport { get => Get<string>(); set => Set(value); }
        [DataMember] public string PaymentReceiptNo { get => Get<string>(); set => Set(value); }
        [DataMember] public DateTime? PaymentDate { get => Get<DateTime?>(); set => Set(value); }
        /// <summary>
        /// decimal keeps amounts such as 150.75 exact, which a binary floating type would not.
        /// </summary>
        [DataMember] public decimal? PaymentAmount { get => Get<decimal?>(); set => Set(value); }
        [DataMember] public string PaymentRemarks { get => Get<string>(); set => Set(value); }
        [DataMember] public int? LicenseNo { get => Get<int?>(); set => Set(value); }
        [DataMember] public int? LicenseYear { get => Get<int?>(); set => Set(value); }
        [DataMember] public DateTime? LicenseIssueDate { get => Get<DateTime?>(); set => Set(value); }
        [DataMember] public DateTime? LicenseValidityDate { get => Get<DateTime?>(); set => Set(value); }
        [DataMember] public string LicenseRemarks { get => Get<string>(); set => Set(value); }
        /// <summary>
        /// The create and update members are nullable, so a row built on the client can go out with
        /// them unset.
        /// </summary>
        [DataMember] public int? CreateId { get => Get<int?>(); set => Set(value); }
        [DataMember] public DateTime? CreateDate { get => Get<DateTime?>(); set => Set(value); }
        [DataMember] public int? UpdateId { get => Get<int?>(); set => Set(value); }
        [DataMember] public DateTime? UpdateDate { get => Get<DateTime?>(); set => Set(value); }
    }

    [DataContract]
    public class returndbmlDealer
    {
        /// <summary>
        /// Holds the outcome of the call alongside the rows, so a caller reads both from one reply.
        /// </summary>
        [DataMember] public dbmlStatus objdbmlStatus { get; set; }
        [DataMember] public ObservableCollection<dbmlDealer> objdbmlDealer { get; set; }
        [DataMember] public ObservableCollection<dbmlAddress> objdbmlAddress { get; set; }
        [DataMember] public ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView { get; set; }
        /// <summary>
        /// Named objPKTable here but objdbmlPKTable in returndbmlOffence; both are wire names, so
        /// code handling both bundles can't use one member name for them.
        /// </summary>
        [DataMember] public dbmlPKTable objPKTable { get; set; }
    }
}

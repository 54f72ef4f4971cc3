/*
 * Defines the wire shapes of a packer licence. dbmlPacker is one application row that stores its
 * values through RowBase's Get and Set, and dbmlPackerSearchView is a lighter auto-property row
 * for lists. Each of the two bundles pairs its rows with a status. returndbmlPacker also carries
 * addresses, workflow activity and a dbmlPKTable; PackerInsert and PackerEdit take and return it,
 * and PackerGetByPackerId returns it. PackerSearchViewGetByBPId answers with
 * returndbmlPackerSearchView.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Common.SmartePDSService
{
    /// <summary>
    /// Mostly the same members as dbmlDealer under the same names, with ContactPersonName in place
    /// of ManagingDirectorName. There is no counterpart of UniqueDealerId, InspectionReport or the
    /// payment and licence remarks, so code shared with dealers must stop at the common members.
    /// </summary>
    [DataContract]
    public class dbmlPacker : RowBase
    {
        /// <summary>
        /// PackerId, BPId and OfficeId are non-nullable, so every row sends a value for them, while
        /// the remaining ids are int? and may be left unset.
        /// </summary>
        [DataMember] public int PackerId { get => Get<int>(); set => Set(value); }
        [DataMember] public int BPId { get => Get<int>(); set => Set(value); }
        [DataMember] public int OfficeId { get => Get<int>(); set => Set(value); }
        [DataMember] public int? AcknowledgementId { get => Get<int?>(); set => Set(value); }
        [DataMember] public int? StatusPropertyId { get => Get<int?>(); set => Set(value); }
        [DataMember] public int? LinkId { get => Get<int?>(); set => Set(value); }
        [DataMember] public int? RefPackerId { get => Get<int?>(); set => Set(value); }
        [DataMember] public DateTime? ApplicationDate { get => Get<DateTime?>(); set => Set(value); }
        /// <summary>
        /// ApplicantRegNo is long? both here and in dbmlPackerSearchView, so a value read from a
        /// list row fits back into the full row without narrowing.
        /// </summary>
        [DataMember] public long? ApplicantRegNo { get => Get<long?>(); set => Set(value); }
        [DataMember] public string ApplicantName { get => Get<string>(); set => Set(value); }
        [DataMember] public string ApplicantNameLL { get => Get<string>(); set => Set(value); }
        [DataMember] public string ContactPersonName { get => Get<string>(); set => Set(value); }
        [DataMember] public string ContactPersonNameLL { get => Get<string>(); set => Set(value); }
        [DataMember] public DateTime? DateOfEstablishment { get => Get<DateTime?>(); set => Set(value); }
        [DataMember] public string MobileNo { get => Get<string>(); set => Set(value); }
        [DataMember] public string EmailId { get => Get<string>(); set => Set(value); }
        [DataMember] public DateTime? InspectionDate { get => Get<DateTime?>(); set => Set(value); }
        [DataMember] public DateTime? InspectionTime { get => Get<DateTime?>(); set => Set(value); }
        [DataMember] public int? InspectionEmpId { get => Get<int?>(); set => Set(value); }
        [DataMember] public string PaymentReceiptNo { get => Get<string>(); set => Set(value); }
        [DataMember] public DateTime? PaymentDate { get => Get<DateTime?>(); set => Set(value); }
        [DataMember] public decimal? PaymentAmount { get => Get<decimal?>(); set => Set(value); }
        [DataMember] public int? LicenseNo { get => Get<int?>(); set => Set(value); }
        [DataMember] public int? LicenseYear { get => Get<int?>(); set => Set(value); }
        [DataMember] public DateTime? LicenseIssueDate { get => Get<DateTime?>(); set => Set(value); }
        [DataMember] public DateTime? LicenseValidityDate { get => Get<DateTime?>(); set => Set(value); }
        [DataMember] public int? CreateId { get => Get<int?>(); set => Set(value); }
        [DataMember] public DateTime? CreateDate { get => Get<DateTime?>(); set => Set(value); }
        [DataMember] public int? UpdateId { get => Get<int?>(); set => Set(value); }
        [DataMember] public DateTime? UpdateDate { get => Get<DateTime?>(); set => Set(value); }
    }

    /// <summary>
    /// Carries only the id, applicant, application date and licence number, so opening the full
    /// record of a picked row takes PackerGetByPackerId with its PackerId.
    /// </summary>
    [DataContract]
    public class dbmlPackerSearchView
    {
        [DataMember] public int PackerId { get; set; }
        [DataMember] public long? ApplicantRegNo { get; set; }
        [DataMember] public string ApplicantName { get; set; }
        [DataMember] public DateTime? ApplicationDate { get; set; }
        [DataMember] public int? LicenseNo { get; set; }
    }

    [DataContract]
    public class returndbmlPackerSearchView
    {
        [DataMember] public dbmlStatus objdbmlStatus { get; set; }
        [DataMember] public ObservableCollection<dbmlPackerSearchView> objdbmlPackerSearchView { get; set; }
    }

    [DataContract]
    public class returndbmlPacker
    {
        [DataMember] public dbmlStatus objdbmlStatus { get; set; }
        [DataMember] public ObservableCollection<dbmlPacker> objdbmlPacker { get; set; }
        [DataMember] public ObservableCollection<dbmlAddress> objdbmlAddress { get; set; }
        [DataMember] public ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView { get; set; }
        /// <summary>
        /// objPKTable matches the dealer bundle's member name, not returndbmlOffence's
        /// objdbmlPKTable.
        /// </summary>
        [DataMember] public dbmlPKTable objPKTable { get; set; }
    }
}

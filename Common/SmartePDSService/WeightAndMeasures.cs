/*
 * Defines the wire shapes of stamping and sealing work. dbmlWMHeader is one application,
 * dbmlWMInspection is an item row carrying a WMHeaderId, and dbmlWMDuplicateLicense is a
 * duplicate-licence request; these three store their values through RowBase's Get and Set. The
 * search, renewal, equipment, report, duplicate look-up and temporary-receipt rows keep plain
 * auto-properties. The returndbml classes pair a status with collections of those rows.
 * returndbmlWMHeader is taken and returned by WMHeaderInsert, WMHeaderEdit, WMInspectionEditAll
 * and WMHeaderEditForPayment, and returndbmlWMInspection comes back from
 * WMInspectionGetByWMHeaderIdAckId.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Common.SmartePDSService
{
    /// <summary>
    /// WMHeaderId, BPId and OfficeId are the only non-nullable members; every other field may go
    /// out as null.
    /// </summary>
    [DataContract]
    public class dbmlWMHeader : RowBase
    {
        [DataMember] public int WMHeaderId { get => Get<int>(); set => Set(value); }
        [DataMember] public int BPId { get => Get<int>(); set => Set(value); }
        [DataMember] public int OfficeId { get => Get<int>(); set => Set(value); }
        [DataMember] public int? DocumentNo { get => Get<int?>(); set => Set(value); }
        [DataMember] public int? LinkId { get => Get<int?>(); set => Set(value); }
        [DataMember] public int? RefWMHeaderId { get => Get<int?>(); set => Set(value); }
        [DataMember] public int? WMUniqueId { get => Get<int?>(); set => Set(value); }
        [DataMember] public int? StatusPropertyId { get => Get<int?>(); set => Set(value); }
        /// <summary>
        /// CalulateLateFeesForStampingSealing takes a non-nullable DateTime, so a caller must turn
        /// a null ApplicationDate into a real date before asking for the late fee.
        /// </summary>
        [DataMember] public DateTime? ApplicationDate { get => Get<DateTime?>(); set => Set(value); }
        [DataMember] public long? ApplicantRegNo { get => Get<long?>(); set => Set(value); }
        [DataMember] public string ApplicantName { get => Get<string>(); set => Set(value); }
        [DataMember] public string ApplicantNameHindi { get => Get<string>(); set => Set(value); }
        [DataMember] public string FirmName { get => Get<string>(); set => Set(value); }
        [DataMember] public string FirmNameHindi { get => Get<string>(); set => Set(value); }
        [DataMember] public int? NatureOfBussinessId { get => Get<int?>(); set => Set(value); }
        [DataMember] public string PhoneNo { get => Get<string>(); set => Set(value); }
        [DataMember] public string EmailId { get => Get<string>(); set => Set(value); }
        /// <summary>
        /// VisitDate and VisitTime are both full DateTime? values, so each of them holds a date
        /// part and a time part.
        /// </summary>
        [DataMember] public DateTime? VisitDate { get => Get<DateTime?>(); set => Set(value); }
        [DataMember] public DateTime? VisitTime { get => Get<DateTime?>(); set => Set(value); }
        [DataMember] public int? InspectionEmpId { get => Get<int?>(); set => Set(value); }
        [DataMember] public string InspectionRemark { get => Get<string>(); set => Set(value); }
        /// <summary>
        /// These numbers are text, so leading zeros and letters are kept; RegistrationNo also
        /// appears on dbmlWMInspection under the same name.
        /// </summary>
        [DataMember] public string RegistrationNo { get => Get<string>(); set => Set(value); }
        [DataMember] public string ChassisNo { get => Get<string>(); set => Set(value); }
        [DataMember] public string EngineNo { get => Get<string>(); set => Set(value); }
        /// <summary>
        /// Capacity is decimal? here but string on dbmlWMInspection, so moving a value between the
        /// two needs a conversion, e.g. 5000 to "5000".
        /// </summary>
        [DataMember] public decimal? Capacity { get => Get<decimal?>(); set => Set(value); }
        /// <summary>
        /// Amount, OtherCharges and GrandTotal are stored independently; nothing in this class
        /// derives GrandTotal from the other two, so changing one leaves the others as they were.
        /// </summary>
        [DataMember] public decimal? Amount { get => Get<decimal?>(); set => Set(value); }
        [DataMember] public decimal? OtherCharges { get => Get<decimal?>(); set => Set(value); }
        [DataMember] public decimal? GrandTotal { get => Get<decimal?>(); set => Set(value); }
        [DataMember] public string ReceiptNo { get => Get<string>(); set => Set(value); }
        [DataMember] public DateTime? ReceiptDate { get => Get<DateTime?>(); set => Set(value); }
        [DataMember] public string ReceiptRemark { get => Get<string>(); set => Set(value); }
        /// <summary>
        /// LicenseNo is int? here, but the licence-number search takes it as a string.
        /// </summary>
        [DataMember] public int? LicenseNo { get => Get<int?>(); set => Set(value); }
        [DataMember] public int? LicenseYear { get => Get<int?>(); set => Set(value); }
        [DataMember] public DateTime? LicenseIssueDate { get => Get<DateTime?>(); set => Set(value); }
        /// <summary>
        /// Named LicenseValidity, as in the search and renewal views, while the dealer and packer
        /// rows use LicenseValidityDate.
        /// </summary>
        [DataMember] public DateTime? LicenseValidity { get => Get<DateTime?>(); set => Set(value); }
        [DataMember] public string LicenseRemark { get => Get<string>(); set => Set(value); }
        [DataMember] public int? CreateId { get => Get<int?>(); set => Set(value); }
        [DataMember] public DateTime? CreateDate { get => Get<DateTime?>(); set => Set(value); }
        [DataMember] public int? UpdateId { get => Get<int?>(); set => Set(value); }
        [DataMember] public DateTime? UpdateDate { get => Get<DateTime?>(); set => Set(value); }
    }

    /// <summary>
    /// Apart from the two ids, every member is nullable or text, so each of its many equipment
    /// fields, from meter and tank data to dispensing units and compartments, can be left unset on
    /// a row. returndbmlWMHeader carries these rows beside the header.
    /// </summary>
    [DataContract]
    public class dbmlWMInspection : RowBase
    {
        [DataMember] public int WMInspectionId { get => Get<int>(); set => Set(value); }
        [DataMember] public int WMHeaderId { get => Get<int>(); set => Set(value); }
        [DataMember] public string RegistrationNo { get => Get<string>(); set => Set(value); }
        [DataMember] public string Make { get => Get<string>(); set => Set(value); }
        [DataMember] public string MeterNo { get => Get<string>(); set => Set(value); }
        [DataMember] public string AreaPermit { get => Get<string>(); set => Set(value); }
        [DataMember] public int? DenominationEquipId { get => Get<int?>(); set => Set(value); }
        /// <summary>
        /// Rate, Quantity, Nos and Amount are independent members; Amount isn't computed from the
        /// others in this class, so changing Rate or Quantity leaves Amount as it was until it is
        /// set.
        /// </summary>
        [DataMember] public decimal? Rate { get => Get<decimal?>(); set => Set(value); }
        [DataMember] public int? Quantity { get => Get<int?>(); set => Set(value); }
        [DataMember] public int? Nos { get => Get<int?>(); set => Set(value); }
        [DataMember] public decimal? Amount { get => Get<decimal?>(); set => Set(value); }
        [DataMember] public int? ValidPeriod { get => Get<int?>(); set => Set(value); }
        /// <summary>
        /// Destroy and Renew are bool?, so each has three states: true, false, and null when never
        /// set; a test such as Destroy == true treats null the same as false.
        /// </summary>
        [DataMember] public bool? Destroy { get => Get<bool?>(); set => Set(value); }
        [DataMember] public bool? Renew { get => Get<bool?>(); set => Set(value); }
        [DataMember] public string Class { get => Get<string>(); set => Set(value); }
        [DataMember] public string ModelNo { get => Get<string>(); set => Set(value); }
        [DataMember] public string SerialNo { get => Get<string>(); set => Set(value); }
        [DataMember] public string Capacity { get => Get<string>(); set => Set(value); }
        [DataMember] public decimal? FlowRate { get => Get<decimal?>(); set => Set(value); }
        [DataMember] public string TankNo { get => Get<string>(); set => Set(value); }
        [DataMember] public string Type { get => Get<string>(); set => Set(value); }
        /// <summary>
        /// The tank measurements are decimal?, so values such as 2.35 stay exact and a missing
        /// reading is null rather than zero.
        /// </summary>
        [DataMember] public decimal? InternerDiameter { get => Get<decimal?>(); set => Set(value); }
        [DataMember] public decimal? HeightOfTank { get => Get<decimal?>(); set => Set(value); }
        [DataMember] public decimal? DipPipeHeight { get => Get<decimal?>(); set => Set(value); }
        [DataMember] public decimal? DipRefoint { get => Get<decimal?>(); set => Set(value); }
        [DataMember] public decimal? DatumPlateHeight { get => Get<decimal?>(); set => Set(value); }
        [DataMember] public string MethodofCalibration { get => Get<string>(); set => Set(value); }
        [DataMember] public string TankContent { get => Get<string>(); set => Set(value); }
        [DataMember] public string DispensingUnitNo { get => Get<string>(); set => Set(value); }
        [DataMember] public string ItemDispensed { get => Get<string>(); set => Set(value); }
        [DataMember] public string NozelNo { get => Get<string>(); set => Set(value); }
        [DataMember] public string CompartmentNo { get => Get<string>(); set => Set(value); }
        [DataMember] public decimal? CompartmentCapacity { get => Get<decimal?>(); set => Set(value); }
        [DataMember] public decimal? ProofLine { get => Get<decimal?>(); set => Set(value); }
        [DataMember] public decimal? DipLine { get => Get<decimal?>(); set => Set(value); }
        [DataMember] public decimal? DeadStock { get => Get<decimal?>(); set => Set(value); }
        [DataMember] public string Remark { get => Get<string>(); set => Set(value); }
        [DataMember] public int? CreateId { get => Get<int?>(); set => Set(value); }
        [DataMember] public DateTime? CreateDate { get => Get<DateTime?>(); set => Set(value); }
        [DataMember] public int? UpdateId { get => Get<int?>(); set => Set(value); }
        [DataMember] public DateTime? UpdateDate { get => Get<DateTime?>(); set => Set(value); }
    }

    /// <summary>
    /// Header, address, inspection and workflow rows all travel in one call. Unlike the dealer,
    /// packer and offence bundles, this one has no primary-key table member.
    /// </summary>
    [DataContract]
    public class returndbmlWMHeader
    {
        [DataMember] public dbmlStatus objdbmlStatus { get; set; }
        [DataMember] public ObservableCollection<dbmlWMHeader> objdbmlWMHeader { get; set; }
        [DataMember] public ObservableCollection<dbmlAddress> objdbmlAddress { get; set; }
        [DataMember] public ObservableCollection<dbmlWMInspection> objdbmlWMInspection { get; set; }
        [DataMember] public ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView { get; set; }
    }

    /// <summary>
    /// Holds inspection and workflow rows but no header rows, so header fields come from a separate
    /// header read.
    /// </summary>
    [DataContract]
    public class returndbmlWMInspection
    {
        [DataMember] public dbmlStatus objdbmlStatus { get; set; }
        [DataMember] public ObservableCollection<dbmlWMInspection> objdbmlWMInspection { get; set; }
        [DataMember] public ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView { get; set; }
    }

    [DataContract]
    public class returndbmlInspection
    {
    }

    /// <summary>
    /// Lighter list row for the search windows and for WMHeaderSearchViewGetActiveByOfficeId; all
    /// of its member names also exist on dbmlWMHeader, so values match up by name once the full
    /// header is read by WMHeaderId.
    /// </summary>
    [DataContract]
    public class dbmlWMHeaderSearchView
    {
        [DataMember] public int WMHeaderId { get; set; }
        [DataMember] public int BPId { get; set; }
        [DataMember] public int? DocumentNo { get; set; }
        [DataMember] public DateTime? ApplicationDate { get; set; }
        [DataMember] public string ApplicantName { get; set; }
        [DataMember] public string FirmName { get; set; }
        [DataMember] public string ReceiptNo { get; set; }
        [DataMember] public int? LicenseNo { get; set; }
        [DataMember] public DateTime? LicenseValidity { get; set; }
    }

    [DataContract]
    public class returndbmlWMHeaderSearchView
    {
        [DataMember] public dbmlStatus objdbmlStatus { get; set; }
        [DataMember] public ObservableCollection<dbmlWMHeaderSearchView> objdbmlWMHeaderSearchView { get; set; }
    }

    /// <summary>
    /// Has the same members as dbmlWMHeaderSearchView but is a separate contract type, so a row of
    /// one can't be assigned to the other, and changing one type's members leaves the other as is.
    /// </summary>
    [DataContract]
    public class dbmlWMHeaderRenewalView
    {
        [DataMember] public int WMHeaderId { get; set; }
        [DataMember] public int BPId { get; set; }
        [DataMember] public int? DocumentNo { get; set; }
        [DataMember] public DateTime? ApplicationDate { get; set; }
        [DataMember] public string ApplicantName { get; set; }
        [DataMember] public string FirmName { get; set; }
        [DataMember] public string ReceiptNo { get; set; }
        [DataMember] public int? LicenseNo { get; set; }
        [DataMember] public DateTime? LicenseValidity { get; set; }
    }

    [DataContract]
    public class returndbmlWMHeaderRenewalView
    {
        [DataMember] public dbmlStatus objdbmlStatus { get; set; }
        /// <summary>
        /// The member is named objdbmlWMHeaderSearchView yet holds renewal view rows; that name is
        /// also its wire name, so it has to stay as is unless both sides change.
        /// </summary>
        [DataMember] public ObservableCollection<dbmlWMHeaderRenewalView> objdbmlWMHeaderSearchView { get; set; }
    }

    /// <summary>
    /// EquipementViewGetByBPId returns these rows, each naming one piece of equipment with its id
    /// and business process.
    /// </summary>
    [DataContract]
    public class dbmlEquipementView
    {
        [DataMember] public int EquipementId { get; set; }
        [DataMember] public string EquipementName { get; set; }
        [DataMember] public int BPId { get; set; }
    }

    [DataContract]
    public class returndbmlEquipementView
    {
        [DataMember] public dbmlStatus objdbmlStatus { get; set; }
        [DataMember] public ObservableCollection<dbmlEquipementView> objdbmlEquipementView { get; set; }
    }

    /// <summary>
    /// Report row that holds FirmName and AddressLocality beside the header and business-process
    /// ids.
    /// </summary>
    [DataContract]
    public class dbmlWMHeaderViewForReport
    {
        [DataMember] public int WMHeaderId { get; set; }
        [DataMember] public int BPId { get; set; }
        [DataMember] public string FirmName { get; set; }
        [DataMember] public string AddressLocality { get; set; }
    }

    [DataContract]
    public class dbmlWMInspectionView
    {
    }

    [DataContract]
    public class returndbmlWMHeaderViewForReport
    {
        [DataMember] public dbmlStatus objdbmlStatus { get; set; }
        [DataMember] public ObservableCollection<dbmlWMHeaderViewForReport> objdbmlWMHeaderViewForReport { get; set; }
        [DataMember] public ObservableCollection<dbmlWMInspectionView> objdbmlWMInspectionView { get; set; }
    }

    /// <summary>
    /// Keeps the referenced licence's details in its own Ref members beside its own dates and
    /// amount. RefId is the only reference member that can't be null, and OfficeId and BPId are
    /// nullable here, unlike on the header, dealer, packer and offence rows.
    /// </summary>
    [DataContract]
    public class dbmlWMDuplicateLicense : RowBase
    {
        [DataMember] public int DLId { get => Get<int>(); set => Set(value); }
        [DataMember] public DateTime? DocumentDate { get => Get<DateTime?>(); set => Set(value); }
        [DataMember] public DateTime? DLReceiptDate { get => Get<DateTime?>(); set => Set(value); }
        [DataMember] public decimal? DLAmount { get => Get<decimal?>(); set => Set(value); }
        [DataMember] public string Remark { get => Get<string>(); set => Set(value); }
        [DataMember] public int? OfficeId { get => Get<int?>(); set => Set(value); }
        [DataMember] public int? BPId { get => Get<int?>(); set => Set(value); }
        [DataMember] public int RefId { get => Get<int>(); set => Set(value); }
        [DataMember] public int? RefBPId { get => Get<int?>(); set => Set(value); }
        [DataMember] public string RefBPName { get => Get<string>(); set => Set(value); }
        /// <summary>
        /// RefAckNo and RefLicenseNo are strings here but int? on
        /// dbmlWMHeaderForDuplicateLicenseView, so filling this row from that view turns each
        /// number into text, e.g. 1024 into "1024", and a null needs its own handling.
        /// </summary>
        [DataMember] public string RefAckNo { get => Get<string>(); set => Set(value); }
        [DataMember] public DateTime? RefApplicationdate { get => Get<DateTime?>(); set => Set(value); }
        [DataMember] public string ApplicantName { get => Get<string>(); set => Set(value); }
        [DataMember] public string FirmName { get => Get<string>(); set => Set(value); }
        [DataMember] public string MobileNo { get => Get<string>(); set => Set(value); }
        [DataMember] public string RefRegiNo { get => Get<string>(); set => Set(value); }
        [DataMember] public string RefLicenseNo { get => Get<string>(); set => Set(value); }
        [DataMember] public DateTime? RefLicenseIssuedate { get => Get<DateTime?>(); set => Set(value); }
        [DataMember] public DateTime? RefLicenseValiditydate { get => Get<DateTime?>(); set => Set(value); }
        [DataMember] public string RefReceiptNo { get => Get<string>(); set => Set(value); }
        [DataMember] public DateTime? RefReceiptDate { get => Get<DateTime?>(); set => Set(value); }
        [DataMember] public decimal? RefReceiptAmount { get => Get<decimal?>(); set => Set(value); }
        [DataMember] public int? CreateId { get => Get<int?>(); set => Set(value); }
        [DataMember] public DateTime? CreateDate { get => Get<DateTime?>(); set => Set(value); }
        [DataMember] public int? UpdateId { get => Get<int?>(); set => Set(value); }
        [DataMember] public DateTime? UpdateDate { get => Get<DateTime?>(); set => Set(value); }
    }

    [DataContract]
    public class returndbmlWMDuplicateLicense
    {
        [DataMember] public dbmlStatus objdbmlStatus { get; set; }
        [DataMember] public ObservableCollection<dbmlWMDuplicateLicense> objdbmlWMDuplicateLicense { get; set; }
    }

    /// <summary>
    /// Returned by WMHeaderForDuplicateLicenseViewGetByRefWMId. Its member names partly differ from
    /// dbmlWMDuplicateLicense (RefWMId against RefId, ApplicationDate against RefApplicationdate,
    /// RefRefLicenseIssuedate against RefLicenseIssuedate), so values are copied member by member
    /// rather than by matching names.
    /// </summary>
    [DataContract]
    public class dbmlWMHeaderForDuplicateLicenseView
    {
        [DataMember] public int RefWMId { get; set; }
        [DataMember] public int? RefBPId { get; set; }
        [DataMember] public string RefBPName { get; set; }
        [DataMember] public int? RefAckNo { get; set; }
        [DataMember] public DateTime? ApplicationDate { get; set; }
        [DataMember] public string ApplicantName { get; set; }
        [DataMember] public string FirmName { get; set; }
        [DataMember] public string MobileNo { get; set; }
        [DataMember] public string RefRegiNo { get; set; }
        [DataMember] public int? RefLicenseNo { get; set; }
        [DataMember] public DateTime? RefRefLicenseIssuedate { get; set; }
        [DataMember] public DateTime? RefLicenseValiditydate { get; set; }
        [DataMember] public string RefReceiptNo { get; set; }
        [DataMember] public DateTime? RefReceiptDate { get; set; }
        [DataMember] public decimal? RefReceiptAmount { get; set; }
    }

    [DataContract]
    public class returndbmlWMHeaderForDuplicateLicenseView
    {
        [DataMember] public dbmlStatus objdbmlStatus { get; set; }
        /// <summary>
        /// The member name starts with objreturndbml rather than objdbml; as a wire name it must
        /// stay the same on both sides.
        /// </summary>
        [DataMember] public ObservableCollection<dbmlWMHeaderForDuplicateLicenseView> objreturndbmlWMHeaderForDuplicateLicenseView { get; set; }
    }

    /// <summary>
    /// Plain row without RowBase. Id is its only non-nullable member, and WMTempReceiptDelete takes
    /// an int id. AplicantName is a wire name as spelled.
    /// </summary>
    [DataContract]
    public class dbmlWMTempReceipt
    {
        [DataMember] public int Id { get; set; }
        [DataMember] public string ReceiptNo { get; set; }
        [DataMember] public DateTime? ReceiptDate { get; set; }
        [DataMember] public string AplicantName { get; set; }
        [DataMember] public string Remark { get; set; }
        [DataMember] public int? OfficeId { get; set; }
        [DataMember] public int? BPId { get; set; }
        [DataMember] public DateTime? Date { get; set; }
        [DataMember] public int? CreateId { get; set; }
        [DataMember] public DateTime? CreateDate { get; set; }
    }

    [DataContract]
    public class returndbmlWMTempReceipt
    {
        [DataMember] public dbmlStatus objdbmlStatus { get; set; }
        /// <summary>
        /// Every temporary-receipt call returns this bundle, the delete call included.
        /// </summary>
        [DataMember] public ObservableCollection<dbmlWMTempReceipt> objdbmlWMTempReceipt { get; set; }
    }
}

/*
 * Defines the wire shapes of offence cases. dbmlOffence is one case and dbmlOffenceDetail is a
 * detail row carrying an OffenceId and charges; both store their values through RowBase's Get and
 * Set. dbmlOffenceSearchView is a plain auto-property row used for listing. returndbmlOffence
 * bundles case rows, detail rows, addresses, workflow activity, a status and a dbmlPKTable. That
 * bundle is what OffenceInsert, OffenceEdit, OffenceEditForPayment and OffenceGetByOffenceId send
 * or return.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Common.SmartePDSService
{
    [DataContract]
    public class dbmlOffence : RowBase
    {
        [DataMember] public int OffenceId { get => Get<int>(); set => Set(value); }
        [DataMember] public int BPId { get => Get<int>(); set => Set(value); }
        [DataMember] public int OfficeId { get => Get<int>(); set => Set(value); }
        [DataMember] public int? DocumentNo { get => Get<int?>(); set => Set(value); }
        /// <summary>
        /// DocumentDate is a plain DateTime, unlike the other dates here, so it can't be sent as
        /// null; every row carries some date in it.
        /// </summary>
        [DataMember] public DateTime DocumentDate { get => Get<DateTime>(); set => Set(value); }
        [DataMember] public string FileNo { get => Get<string>(); set => Set(value); }
        [DataMember] public string ReceiptNo { get => Get<string>(); set => Set(value); }
        [DataMember] public DateTime? Date { get => Get<DateTime?>(); set => Set(value); }
        [DataMember] public string OffenderName { get => Get<string>(); set => Set(value); }
        [DataMember] public string OffenderNameHindi { get => Get<string>(); set => Set(value); }
        [DataMember] public string PhoneNo { get => Get<string>(); set => Set(value); }
        /// <summary>
        /// PaymentDue is text while PaymentAmount is decimal?, so comparing the two needs the text
        /// parsed into a number first.
        /// </summary>
        [DataMember] public string PaymentDue { get => Get<string>(); set => Set(value); }
        [DataMember] public string PaymentReceiptNo { get => Get<string>(); set => Set(value); }
        [DataMember] public DateTime? PaymentDate { get => Get<DateTime?>(); set => Set(value); }
        [DataMember] public decimal? PaymentAmount { get => Get<decimal?>(); set => Set(value); }
        [DataMember] public string PaymentRemarks { get => Get<string>(); set => Set(value); }
        [DataMember] public int? CreateId { get => Get<int?>(); set => Set(value); }
        [DataMember] public DateTime? CreateDate { get => Get<DateTime?>(); set => Set(value); }
        [DataMember] public int? UpdateId { get => Get<int?>(); set => Set(value); }
        [DataMember] public DateTime? UpdateDate { get => Get<DateTime?>(); set => Set(value); }
    }

    /// <summary>
    /// OffenceMasterCollectionId is a non-nullable int, so each detail row names a master entry.
    /// Charges and MaximumCharges are separate nullable values, and nothing in this class keeps
    /// Charges at or below MaximumCharges.
    /// </summary>
    [DataContract]
    public class dbmlOffenceDetail : RowBase
    {
        [DataMember] public int OffenceDetailId { get => Get<int>(); set => Set(value); }
        [DataMember] public int OffenceId { get => Get<int>(); set => Set(value); }
        [DataMember] public int OffenceMasterCollectionId { get => Get<int>(); set => Set(value); }
        [DataMember] public decimal? Charges { get => Get<decimal?>(); set => Set(value); }
        [DataMember] public decimal? MaximumCharges { get => Get<decimal?>(); set => Set(value); }
        [DataMember] public string Remark { get => Get<string>(); set => Set(value); }
        [DataMember] public int? UpdateId { get => Get<int?>(); set => Set(value); }
        [DataMember] public DateTime? UpdateDate { get => Get<DateTime?>(); set => Set(value); }
    }

    /// <summary>
    /// Unlike the RowBase rows, this view keeps its values in auto-properties, and among the
    /// payment fields it carries only PaymentDue, not the amount, date or receipt.
    /// </summary>
    [DataContract]
    public class dbmlOffenceSearchView
    {
        [DataMember] public int OffenceId { get; set; }
        [DataMember] public int? DocumentNo { get; set; }
        [DataMember] public DateTime DocumentDate { get; set; }
        [DataMember] public string FileNo { get; set; }
        [DataMember] public string ReceiptNo { get; set; }
        [DataMember] public string OffenderName { get; set; }
        [DataMember] public string OffenderNameHindi { get; set; }
        [DataMember] public string PhoneNo { get; set; }
        [DataMember] public string PaymentDue { get; set; }
    }

    [DataContract]
    public class returndbmlOffenceSearchView
    {
        [DataMember] public dbmlStatus objdbmlStatus { get; set; }
        [DataMember] public ObservableCollection<dbmlOffenceSearchView> objdbmlOffenceSearchView { get; set; }
    }

    [DataContract]
    public class returndbmlOffence
    {
        [DataMember] public dbmlStatus objdbmlStatus { get; set; }
        [DataMember] public ObservableCollection<dbmlOffence> objdbmlOffence { get; set; }
        [DataMember] public ObservableCollection<dbmlOffenceDetail> objdbmlOffenceDetail { get; set; }
        [DataMember] public ObservableCollection<dbmlAddress> objdbmlAddress { get; set; }
        [DataMember] public ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView { get; set; }
        /// <summary>
        /// Named objdbmlPKTable here but objPKTable in the dealer and packer bundles; each name is
        /// its own wire name.
        /// </summary>
        [DataMember] public dbmlPKTable objdbmlPKTable { get; set; }
    }
}

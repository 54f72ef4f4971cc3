/*
 * Defines the data contracts exchanged with the service. Most rows are plain auto-property
 * classes. dbmlAddress instead inherits RowBase, which keeps values in a dictionary keyed by
 * property name and raises PropertyChanged on every set so that bound controls refresh. Each
 * returndbml type pairs a dbmlStatus with ObservableCollection lists of rows, and the agents
 * return or receive these wrappers rather than bare rows. DataMember members are serialized under
 * their property names, so renaming one changes what goes over the wire.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Common.SmartePDSService
{
    /// <summary>
    /// Only the DataMember properties of derived classes are serialized; the dictionary and the
    /// event carry no DataMember and are not sent.
    /// </summary>
    [DataContract]
    public abstract class RowBase : INotifyPropertyChanged
    {
        /// <summary>
        /// Created on the first Set rather than in a constructor or initializer, because
        /// DataContractSerializer builds objects without running either. A deserialized row starts
        /// with this null and fills it through the property setters.
        /// </summary>
        private Dictionary<string, object> values;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The key is the calling property's name, supplied by the compiler. An unset property or a
        /// null dictionary gives default(T), so an unset int reads 0 and an unset int? reads null.
        /// Each property gets and sets with the same T, which keeps the cast valid.
        /// </summary>
        protected T Get<T>([CallerMemberName] string name = null)
        {
            object value;
            return values != null && values.TryGetValue(name, out value) ? (T)value : default(T);
        }

        /// <summary>
        /// Raises PropertyChanged on every set, even when the value is unchanged, and also while
        /// deserializing, when a fresh row has no subscribers yet.
        /// </summary>
        protected void Set<T>(T value, [CallerMemberName] string name = null)
        {
            (values ?? (values = new Dictionary<string, object>()))[name] = value;
            OnPropertyChanged(name);
        }

        protected void OnPropertyChanged(string name)
        {
            // Copied to a local so that a handler removed on another thread between the check and
            // the call cannot cause a NullReferenceException.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>
    /// Returned bare by SMSLogInsert, and held inside every returndbml wrapper.
    /// </summary>
    [DataContract]
    public class dbmlStatus
    {
        [DataMember] public int StatusId { get; set; }
        [DataMember] public string Status { get; set; }
    }

    /// <summary>
    /// A wrapper with no rows, returned by the delete operations and by
    /// WMCheckDuplicateReceiptFromWMJumpingStartReceiptNo, where the status alone carries the
    /// answer.
    /// </summary>
    [DataContract]
    public class returndbmlStatus
    {
        [DataMember] public dbmlStatus objdbmlStatus { get; set; }
    }

    [DataContract]
    public class dbmlPKTable
    {
        [DataMember] public int PKTableId { get; set; }
    }

    /// <summary>
    /// Returned by BusinessProcessGetAll.
    /// </summary>
    [DataContract]
    public class returndbmlBusinessProcess
    {
        [DataMember] public dbmlStatus objdbmlStatus { get; set; }
        [DataMember] public ObservableCollection<dbmlBusinessProcess> objdbmlBusinessProcess { get; set; }
    }

    [DataContract]
    public class dbmlBusinessProcess
    {
        [DataMember] public int BusinessProcessId { get; set; }
        [DataMember] public string BusinessProcessName { get; set; }
        [DataMember] public string ViewTitle { get; set; }
        [DataMember] public string ViewTitleHindi { get; set; }
        [DataMember] public string ViewName { get; set; }
    }

    [DataContract]
    public class dbmlWorkFlow
    {
        [DataMember] public int WorkFlowId { get; set; }
        [DataMember] public int BPId { get; set; }
        [DataMember] public string WorkFlowName { get; set; }
        /// <summary>
        /// Sequence and PropertyId are nullable, so a workflow row can lack either one; read them
        /// with a null check.
        /// </summary>
        [DataMember] public int? Sequence { get; set; }
        [DataMember] public int? PropertyId { get; set; }
        [DataMember] public bool IsActive { get; set; }
    }

    /// <summary>
    /// Delivered to the WorkFlowGetByBPId handler.
    /// </summary>
    [DataContract]
    public class returndbmlWorkFlow
    {
        [DataMember] public dbmlStatus objdbmlStatus { get; set; }
        [DataMember] public ObservableCollection<dbmlWorkFlow> objdbmlWorkFlow { get; set; }
    }

    /// <summary>
    /// The row type that CommonWCFAgent sends in a collection for insert or edit. PriorUserId and
    /// StatusWorkflowId are its only nullable ids, so both may be absent.
    /// </summary>
    [DataContract]
    public class dbmlWorkFlowActivityView
    {
        [DataMember] public int WorkFlowActivityId { get; set; }
        [DataMember] public int AuditId { get; set; }
        [DataMember] public int DocId { get; set; }
        [DataMember] public int WorkFlowId { get; set; }
        [DataMember] public int StatusPropertyId { get; set; }
        [DataMember] public int? StatusWorkflowId { get; set; }
        [DataMember] public int ActivityPropId { get; set; }
        [DataMember] public int OfficeId { get; set; }
        [DataMember] public int UserId { get; set; }
        [DataMember] public int? PriorUserId { get; set; }
        [DataMember] public bool Active { get; set; }
        [DataMember] public string Remark { get; set; }
    }

    /// <summary>
    /// Returned to the handlers of both WorkFlowActivityInsert and WorkFlowActivityEdit.
    /// </summary>
    [DataContract]
    public class returndbmlWorkFlowActivity
    {
        [DataMember] public dbmlStatus objdbmlStatus { get; set; }
        [DataMember] public ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivity { get; set; }
    }

    [DataContract]
    public class dbmlBPWFElementLinkView
    {
        [DataMember] public int ElementId { get; set; }
    }

    /// <summary>
    /// Result of ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId; each row holds only an
    /// ElementId.
    /// </summary>
    [DataContract]
    public class returndbmlBPWFElementLinkView
    {
        [DataMember] public dbmlStatus objdbmlStatus { get; set; }
        [DataMember] public ObservableCollection<dbmlBPWFElementLinkView> objdbmlBPWFElementLinkView { get; set; }
    }

    [DataContract]
    public class dbmlEmployee
    {
        [DataMember] public int EmployeeId { get; set; }
        [DataMember] public int DesignationId { get; set; }
        [DataMember] public int OfficeId { get; set; }
        [DataMember] public string EmployeeName { get; set; }
        [DataMember] public string MobileNo { get; set; }
        [DataMember] public string Emailid { get; set; }
    }

    /// <summary>
    /// Returned by EmployeeGetByEmployeeId as a collection even for one id, so callers take the row
    /// from the list.
    /// </summary>
    [DataContract]
    public class returndbmlEmployee
    {
        [DataMember] public dbmlStatus objdbmlStatus { get; set; }
        [DataMember] public ObservableCollection<dbmlEmployee> objdbmlEmployee { get; set; }
    }

    [DataContract]
    public class dbmlUser
    {
    }

    [DataContract]
    public class dbmlMastersCollection
    {
        [DataMember] public int MastersCollectionId { get; set; }
        [DataMember] public int BusinessProcessId { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public decimal? Numeric1 { get; set; }
    }

    /// <summary>
    /// Delivered to the MastersCollectionGetByBusinessProcessId handler.
    /// </summary>
    [DataContract]
    public class returndbmlMastersCollection
    {
        [DataMember] public dbmlStatus objdbmlStatus { get; set; }
        [DataMember] public ObservableCollection<dbmlMastersCollection> objdbmlMastersCollection { get; set; }
    }

    /// <summary>
    /// The one row type here built on RowBase, so edits to an address update bound controls. The
    /// other rows are auto-property classes that raise no change events.
    /// </summary>
    [DataContract]
    public class dbmlAddress : RowBase
    {
        [DataMember] public int AddressId { get => Get<int>(); set => Set(value); }
        [DataMember] public int AddressTypePropId { get => Get<int>(); set => Set(value); }
        /// <summary>
        /// These ids are int?, so a partly filled address keeps its unknown levels null rather than
        /// 0.
        /// </summary>
        [DataMember] public int? BPId { get => Get<int?>(); set => Set(value); }
        [DataMember] public int? StateId { get => Get<int?>(); set => Set(value); }
        [DataMember] public string State { get => Get<string>(); set => Set(value); }
        [DataMember] public string StateHindi { get => Get<string>(); set => Set(value); }
        [DataMember] public int? DistrictId { get => Get<int?>(); set => Set(value); }
        [DataMember] public int? TehsilId { get => Get<int?>(); set => Set(value); }
        [DataMember] public int? VillageTownId { get => Get<int?>(); set => Set(value); }
        [DataMember] public string Locality { get => Get<string>(); set => Set(value); }
        [DataMember] public string LocalityHindi { get => Get<string>(); set => Set(value); }
    }

    [DataContract]
    public class dbmlDealerManufecturerRepairerView
    {
        [DataMember] public string ApplicantName { get; set; }
        [DataMember] public string ApplicantNameLL { get; set; }
        [DataMember] public string ManagingDirectorName { get; set; }
        [DataMember] public string ManagingDirectorNameLL { get; set; }
        [DataMember] public string FirmName { get; set; }
        [DataMember] public string FirmNameHindi { get; set; }
        [DataMember] public int? NatureOfBussinessId { get; set; }
        [DataMember] public DateTime? DateOfEstablishment { get; set; }
        [DataMember] public string EmailId { get; set; }
        [DataMember] public string MobileNo { get; set; }
    }

    /// <summary>
    /// Carries two lists from one lookup: the applicant rows and, separately, their addresses, so
    /// callers read both collections.
    /// </summary>
    [DataContract]
    public class returndbmlDealerManufecturerRepairerView
    {
        [DataMember] public dbmlStatus objdbmlStatus { get; set; }
        [DataMember] public ObservableCollection<dbmlDealerManufecturerRepairerView> objDealerManufecturerRepairerView { get; set; }
        [DataMember] public ObservableCollection<dbmlAddress> objdbmlAddress { get; set; }
    }

    /// <summary>
    /// Passed to DocumentInsert, which returns a returndbmlDocument. CreateDate is nullable and may
    /// be unset on a row being inserted.
    /// </summary>
    [DataContract]
    public class dbmlDocument
    {
        [DataMember] public int DocumentId { get; set; }
        [DataMember] public int BPId { get; set; }
        [DataMember] public int DocId { get; set; }
        [DataMember] public int DocumentTypeId { get; set; }
        [DataMember] public string DocumentTypeName { get; set; }
        [DataMember] public string FileName { get; set; }
        [DataMember] public string FilePath { get; set; }
        [DataMember] public DateTime? CreateDate { get; set; }
    }

    [DataContract]
    public class dbmlDocumentTypeDocumentTypeLinkView
    {
        [DataMember] public int DocumentTypeId { get; set; }
        [DataMember] public int BPId { get; set; }
        [DataMember] public string DocumentTypeName { get; set; }
    }

    /// <summary>
    /// Delivered to the DocumentTypeLinkGetByBusinessProcessId handler.
    /// </summary>
    [DataContract]
    public class returndbmlDocTypeDocTypeLinkView
    {
        [DataMember] public dbmlStatus objdbmlStatus { get; set; }
        [DataMember] public ObservableCollection<dbmlDocumentTypeDocumentTypeLinkView> objdbmlDocTypeDocTypeLinkView { get; set; }
    }

    [DataContract]
    public class dbmlSMS
    {
        [DataMember] public int? SMSNo { get; set; }
        [DataMember] public int? SMSNatureId { get; set; }
        [DataMember] public int? SMSPriorityId { get; set; }
    }

    [DataContract]
    public class dbmlSMSLog
    {
        [DataMember] public int SMSLogId { get; set; }
        [DataMember] public int? BPId { get; set; }
        [DataMember] public int? DocId { get; set; }
        [DataMember] public int? DocDetailId { get; set; }
        [DataMember] public int? SMSNo { get; set; }
        [DataMember] public int? SMSNatureId { get; set; }
        [DataMember] public int? SMSPriorityId { get; set; }
        [DataMember] public string SMSMSG { get; set; }
        [DataMember] public decimal? MobileNo { get; set; }
        [DataMember] public string Email { get; set; }
        [DataMember] public string OutSend { get; set; }
        [DataMember] public string Flag { get; set; }
        [DataMember] public string FilePath { get; set; }
        [DataMember] public DateTime? SendDateTime { get; set; }
        [DataMember] public DateTime? OutDateTime { get; set; }
    }

    /// <summary>
    /// Used in both directions: SMSLogInsert sends one and SMSLogGetByBPIdDocIdSMSNo delivers one,
    /// each holding separate dbmlSMS and dbmlSMSLog lists.
    /// </summary>
    [DataContract]
    public class returndbmlSMS
    {
        [DataMember] public dbmlStatus objdbmlStatus { get; set; }
        [DataMember] public ObservableCollection<dbmlSMS> objdbmlSMS { get; set; }
        [DataMember] public ObservableCollection<dbmlSMSLog> objdbmlSMSLog { get; set; }
    }
}

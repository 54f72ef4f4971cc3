/*
 * Adds the document and address-master calls to ISmartePDSService and defines their replies.
 * AddressMastersGetByStateId returns the districts, tehsils and villages or towns of one state as
 * three flat lists. Each row carries the id of the level above it, so a caller builds the cascade
 * by filtering those lists.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Common.SmartePDSService
{
    /// <summary>The server's operations behind the shared controls: attachments and address look-ups.</summary>
    public partial interface ISmartePDSService
    {
        [OperationContract] returndbmlDocTypeDocTypeLinkView DocumentTypeLinkGetByBusinessProcessId(int bpId);
        [OperationContract] returndbmlDocument DocumentGetByBPIdDocId(int bpId, int docId);
        /// <summary>
        /// DocumentInsert takes one bare dbmlDocument row, not a wrapper, and answers with the
        /// returndbmlDocument bundle.
        /// </summary>
        [OperationContract] returndbmlDocument DocumentInsert(dbmlDocument row);
        [OperationContract] returndbmlAddressMasters AddressMastersGetByStateId(int stateId);
    }

    [DataContract]
    public class returndbmlDocument
    {
        [DataMember] public dbmlStatus objdbmlStatus { get; set; }
        [DataMember] public ObservableCollection<dbmlDocument> objdbmlDocument { get; set; }
    }

    [DataContract]
    public class dbmlDistrict
    {
        [DataMember] public int DistrictId { get; set; }
        [DataMember] public int StateId { get; set; }
        [DataMember] public string District { get; set; }
    }

    [DataContract]
    public class dbmlTehsil
    {
        [DataMember] public int TehsilId { get; set; }
        [DataMember] public int DistrictId { get; set; }
        [DataMember] public string Tehsil { get; set; }
    }

    [DataContract]
    public class dbmlVillageTown
    {
        [DataMember] public int VillageTownId { get; set; }
        [DataMember] public int TehsilId { get; set; }
        [DataMember] public string VillageTown { get; set; }
    }

    /// <summary>
    /// To fill the tehsil pick after district 5 is chosen, take the objdbmlTehsil rows with
    /// DistrictId 5; villages then filter on the chosen TehsilId in the same way.
    /// </summary>
    [DataContract]
    public class returndbmlAddressMasters
    {
        [DataMember] public dbmlStatus objdbmlStatus { get; set; }
        [DataMember] public ObservableCollection<dbmlDistrict> objdbmlDistrict { get; set; }
        [DataMember] public ObservableCollection<dbmlTehsil> objdbmlTehsil { get; set; }
        [DataMember] public ObservableCollection<dbmlVillageTown> objdbmlVillageTown { get; set; }
    }
}

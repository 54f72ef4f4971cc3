/*
 * Adds the packer licence calls: insert and edit exchange a returndbmlPacker bundle, delete
 * returns a status, and reads go by packer id or business process.
 */
using System.ServiceModel;

namespace Common.SmartePDSService
{
    /// <summary>The server's operations of the packer licence.</summary>
    public partial interface ISmartePDSService
    {
        [OperationContract] returndbmlPacker PackerInsert(returndbmlPacker packer);
        [OperationContract] returndbmlPacker PackerEdit(returndbmlPacker packer);
        [OperationContract] returndbmlStatus PackerDelete(int packerId);
        [OperationContract] returndbmlPacker PackerGetByPackerId(int packerId);
        [OperationContract] returndbmlPackerSearchView PackerSearchViewGetByBPId(int bpId);
    }
}

/*
 * Adds the W&M header calls: insert and edit exchange a whole returndbmlWMHeader bundle, delete
 * returns a status, two reads go by header id, and the server computes a late fee as a decimal.
 */
using System;
using System.ServiceModel;

namespace Common.SmartePDSService
{
    /// <summary>The server's operations of the stamping and sealing applications (W&amp;M headers).</summary>
    public partial interface ISmartePDSService
    {
        [OperationContract] returndbmlWMHeader WMHeaderInsert(returndbmlWMHeader header);
        [OperationContract] returndbmlWMHeader WMHeaderEdit(returndbmlWMHeader header);
        [OperationContract] returndbmlStatus WMHeaderDelete(int wmHeaderId);
        [OperationContract] returndbmlWMHeader WMHeaderGetByWMHeaderId(int wmHeaderId);
        [OperationContract] returndbmlWMHeader ActiveWMHeaderGetByWMHeaderId(int wmHeaderId);
        [OperationContract] decimal CalulateLateFeesForStampingSealing(int wmHeaderId, DateTime applicationDate);
    }
}

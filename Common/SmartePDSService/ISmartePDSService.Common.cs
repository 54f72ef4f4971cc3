/*
 * Declares the shared calls of ISmartePDSService, the WCF contract that the other files extend as
 * parts of the same partial interface. The ServiceContract attribute here covers every part,
 * because attributes on the parts of a partial type are merged. Each OperationContract method
 * becomes one call named after the method, so names must stay distinct across all parts.
 */
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;

namespace Common.SmartePDSService
{
    /// <summary>The server's operations that every screen shares.</summary>
    [ServiceContract]
    public partial interface ISmartePDSService
    {
        [OperationContract] returndbmlBusinessProcess BusinessProcessGetAll();
        [OperationContract] returndbmlWorkFlow WorkFlowGetByBPId(int bpId);
        /// <summary>
        /// All four arguments are int, so swapped arguments still compile; pass them in the order
        /// business process, workflow, office, user.
        /// </summary>
        [OperationContract] returndbmlBPWFElementLinkView ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(int bpId, int workFlowId, int officeId, int userId);
        [OperationContract] returndbmlWorkFlowActivity WorkFlowActivityInsert(ObservableCollection<dbmlWorkFlowActivityView> rows);
        [OperationContract] returndbmlWorkFlowActivity WorkFlowActivityEdit(ObservableCollection<dbmlWorkFlowActivityView> rows);
        [OperationContract] DateTime GetServerDate();
        [OperationContract] returndbmlEmployee EmployeeGetByEmployeeId(int employeeId);
        [OperationContract] returndbmlMastersCollection MastersCollectionGetByBusinessProcessId(int bpId);
        [OperationContract] dbmlStatus SMSLogInsert(returndbmlSMS sms);
        [OperationContract] returndbmlSMS SMSLogGetByBPIdDocIdSMSNo(int bpId, int docId, int smsNo);
        [OperationContract] returndbmlStatus WMCheckDuplicateReceiptFromWMJumpingStartReceiptNo(int officeId);
    }
}

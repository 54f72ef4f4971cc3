/*
 * Adds the dealer licence calls to ISmartePDSService: insert and edit exchange a whole
 * returndbmlDealer bundle, delete answers with a status only, and reads go by dealer id or
 * applicant number.
 */
using System.ServiceModel;

namespace Common.SmartePDSService
{
    /// <summary>The server's operations of the dealer licence screen.</summary>
    public partial interface ISmartePDSService
    {
        [OperationContract] returndbmlDealer DealerInsert(returndbmlDealer dealer);
        [OperationContract] returndbmlDealer DealerEdit(returndbmlDealer dealer);
        [OperationContract] returndbmlStatus DealerDelete(int dealerId);
        [OperationContract] returndbmlDealer DealerGetByDealerId(int dealerId);
        [OperationContract] returndbmlDealerManufecturerRepairerView DealerManufecturerRepairerViewGetByApplicantRegNo(int applicantRegNo);
    }
}

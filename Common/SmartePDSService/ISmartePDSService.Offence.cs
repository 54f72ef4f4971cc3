using System.ServiceModel;

namespace Common.SmartePDSService
{
    /// <summary>The server's operations on offence cases (conduct of proceedings and compounding of offence).</summary>
    public partial interface ISmartePDSService
    {
        [OperationContract] returndbmlOffence OffenceInsert(returndbmlOffence offence);
        [OperationContract] returndbmlOffence OffenceEdit(returndbmlOffence offence);
        [OperationContract] returndbmlStatus OffenceDelete(int offenceId);
        [OperationContract] returndbmlOffence OffenceGetByOffenceId(int offenceId);
        [OperationContract] returndbmlOffenceSearchView OffenceSearchViewGetByBPIdOfficeId(int bpId, int officeId);
    }
}

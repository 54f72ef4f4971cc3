using System.Collections.Generic;

namespace Common
{
    /// <summary>An action offered in the submit and change-status windows: the status it gives the document.</summary>
    public class ActivityStatus
    {
        public int StatusId { get; set; }
        public string StatusName { get; set; }
    }

    public class YesNo
    {
        public bool Value { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// The fixed ids of the property, element and message masters. Step types, statuses and activities share one
    /// property id space: "Approve" is both the type of the approving (final) step and the status it gives, so a header
    /// approved there carries the final step type as its status.
    /// The service's seed data uses the same ids.
    /// </summary>
    public static class CommonHardCodeFunctions
    {
        // Workflow step types (dbmlWorkFlow.PropertyId).
        public static int GetCreateWorkFlowTypeId() { return 11; }
        public static int GetRegisterWorkFlowTypeId() { return 12; }
        public static int GetInspectionWorkFlowTypeId() { return 13; }
        public static int GetBankDetailWorkFlowTypeId() { return 14; }
        public static int GetAcceptWorkFlowTypeId() { return 15; }
        public static int GetApproveWorkTypeFlowId() { return GetApproveStatus(); }
        public static int GetPaymentWorkFlowId() { return 17; }
        public static int GetFinalWorkFlowTypeId() { return GetApproveStatus(); }

        // Document statuses (StatusPropertyId).
        public static int GetOpenStatus() { return 21; }
        public static int GetPendingStatus() { return 22; }
        public static int GetForwardStatus() { return 23; }
        public static int GetApproveStatus() { return 24; }
        public static int GetRevertStatus() { return 25; }
        public static int GetRejectStatus() { return 26; }
        public static int GetHoldStatus() { return 27; }
        public static int GetReleaseStatus() { return 28; }
        public static int GetRevertPendingStatus() { return 29; }

        // Workflow activities (ActivityPropId).
        public static int GetAcceptActivityId() { return 31; }
        public static int GetSubmitActivityId() { return 32; }
        public static int GetEditActivityId() { return 33; }
        public static int GetPendingActivityId() { return 34; }
        public static int GetReleaseActivityId() { return 35; }
        public static int GetChangeStatusActivityId() { return 36; }

        // Address types.
        public static int GetPresentAddressTypeId() { return 41; }
        public static int GetFPSAddressTypeId() { return 42; }

        public static int GetLMODesignationId() { return 51; }
        public static int GetNatureOfBussinessBPId() { return 61; }
        public static int GetMasterCollectionBPId() { return 62; }

        // SMS and mail kinds (dbmlSMS.SMSNo).
        public static int GetSMSForVisitOfficer() { return 71; }
        public static int GetSMSForApplicantRegistrationNo() { return 72; }
        public static int GetForMailType() { return 73; }
        public static int GetSMSForMailSentType() { return 74; }

        // Screen elements whose rights the service grants per step.
        public static int GetWnMHeaderElementId(int bpId) { return 101; }
        public static int GetWnMInspectionElementId(int bpId) { return 102; }
        public static int GetWnMLicenseAndBankDetailElementId(int bpId) { return 103; }
        public static int GetWnMAttachmentElementId(int bpId) { return 104; }
        public static int GetDealerHeaderElementId(int bpId) { return 111; }
        public static int GetDealerInspectionElementId(int bpId) { return 112; }
        public static int GetDealerLicenseAndBankDetailElementId(int bpId) { return 113; }
        public static int GetDealerAttachmentElementId(int bpId) { return 114; }
        public static int GetPackerHeaderElementId() { return 121; }
        public static int GetPackerInspectionElementId() { return 122; }
        public static int GetPackerLicenseAndBankDetailElementId() { return 123; }
        public static int GetPackerAttachmentElementId() { return 124; }
        public static int GetCompoundingOffenceHeaderElementId() { return 131; }
        public static int GetCompoundingOffencePaymentElementId() { return 132; }
        public static int GetCompoundingOffenceAttachmentElementId() { return 133; }

        static ActivityStatus Action(int statusId, string name) { return new ActivityStatus { StatusId = statusId, StatusName = name }; }

        /// <summary>Actions at a middle step.</summary>
        public static List<ActivityStatus> GetActivityStatusList()
        {
            return new List<ActivityStatus> { Action(GetForwardStatus(), "Forward"), Action(GetRevertStatus(), "Revert"), Action(GetRejectStatus(), "Reject") };
        }

        /// <summary>Actions at the first (create) step.</summary>
        public static List<ActivityStatus> GetActivityStatusListCreate()
        {
            return new List<ActivityStatus> { Action(GetForwardStatus(), "Forward"), Action(GetRejectStatus(), "Reject") };
        }

        /// <summary>Actions at the approving step.</summary>
        public static List<ActivityStatus> GetActivityStatusListApprove()
        {
            return new List<ActivityStatus> { Action(GetApproveStatus(), "Approve"), Action(GetRevertStatus(), "Revert"), Action(GetRejectStatus(), "Reject") };
        }

        /// <summary>Change of status: hold a document, or open it again.</summary>
        public static List<ActivityStatus> GetActivityStatusListHold()
        {
            return new List<ActivityStatus> { Action(GetHoldStatus(), "Hold"), Action(GetOpenStatus(), "Open") };
        }

        public static List<YesNo> GetYesNoList()
        {
            return new List<YesNo> { new YesNo { Value = true, Name = "Yes" }, new YesNo { Value = false, Name = "No" } };
        }
    }
}

/*
 * Decides, for the workflow step the current weights-and-measures document is at, which child
 * controls are editable, which tab is shown and which action buttons appear, and checks required
 * fields before the document moves on. WorkFlowGetByBPIdCompleted stores the business process's
 * workflow list and the element-rights list in fields. SetRightsAfterChangeStatus and
 * CheckSubmitDocValidate then read those fields. Both match the first row of
 * objdbmlWorkFlowActivityView against objdbmlWorkFlow by WorkFlowId, and that row's PropertyId
 * picks the step type (inspection, register or bank detail). SetValueDocument stamps ids, audit
 * fields and address types onto rowWMHeader and the two address rows. The validators gather every
 * failure into one string and show it in a single message box.
 */
using Microsoft.Practices.Prism.Regions;
using System;
using System.ComponentModel;
using System.Linq;
using Common;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Commands;
using System.Linq.Expressions;
using System.Linq;


namespace WnMModule.ViewModels.StampingandSealingRegistration
{
    public partial class WeightandMeasuresViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        #region Private Method

        /// <summary>
        /// Recomputes rights after a status change. Everything is locked first. Editing is then
        /// reopened only for the user assigned to the current activity, and only on the control
        /// that matches the step type. Any exception is reported through ExceptionHandleClass, and
        /// the controls stay in whatever state they had reached.
        /// </summary>
        private void SetRightsAfterChangeStatus()
        {
            try
            {
                // Only the first activity row is consulted. If objdbmlWorkFlowActivityView is
                // empty, FirstOrDefault yields null, the WorkFlowId access throws, and the catch
                // reports it.
                var rowWorkFlow = objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault();

                // Locked defaults are set before any branching, so a user who is not the assignee,
                // or a step matching no known type, ends up with attachment, inspection and
                // license read-only.
                objucAttachment.EnabledControl = false;
                objucWnMInspection.IsEnabledEdit = false;

                objucWnMLicense.EnableDisablePrintButtonControl(false, false);
                objucWnMLicense.IsEnabled = false;
                objucWnMLicense.IsEnabledEdit = false;

                // Tab 0 is the fallback. Tab 1 is chosen below when the inspection control is
                // opened for editing, and tab 2 when the license control is.
                TabControlMainIndex = 0;
                #region Enable Edit For Document Type
                // Only when the workflow row exists and the activity's UserId equals the logged-in
                // user can the edit branches run. An activity with UserId 0 gets the
                // "Pendingsearch" action set, and any other user gets "Othersearch".
                if (rowWorkFlow != null && objdbmlWorkFlowActivityView.FirstOrDefault().UserId == SecurityInfoClient.UserId)
                {
                    // The workflow type id is handed to the inspection control for every status,
                    // not only open ones.
                    objucWnMInspection.intWorkflowId = Convert.ToInt32(rowWorkFlow.PropertyId);
                    // Inspection data is loaded before the status check, so an activity on hold or
                    // in another state still shows the inspection, just read-only.
                    if (rowWorkFlow.PropertyId == CommonHardCodeFunctions.GetInspectionWorkFlowTypeId())
                    {
                        // Uses the first header row. A null DocumentNo makes .Value throw, which
                        // the catch reports.
                        objucWnMInspection.LoadInspectionData(objreturndbmlWMHeader.objdbmlWMHeader.FirstOrDefault(), intPKWMHeaderId, intBusinessProcessId, objreturndbmlWMHeader.objdbmlWMHeader.FirstOrDefault().DocumentNo.Value);
                    }
                  
                    if (rowWorkFlow.PropertyId == CommonHardCodeFunctions.GetBankDetailWorkFlowTypeId())
                    {
                        // On the bank-detail step the license control receives the header, both
                        // workflow lists and the inspection rows, so it can display them even when
                        // editing stays off.
                        objucWnMLicense.LoadData(rowWMHeader, objdbmlWorkFlow, objdbmlWorkFlowActivityView, objreturndbmlWMHeader.objdbmlWMInspection);

                        // Copies the inspection's ValidPeriod into the license as a month count.
                        // Convert.ToInt32 turns a null value into 0.
                        if (objucWnMInspection.rowWMInspection != null)
                        {
                            objucWnMLicense.intValidMonth = Convert.ToInt32(objucWnMInspection.rowWMInspection.ValidPeriod);
                        }

                    }

                    // Edit rights are granted only while the activity's status is open. Each
                    // control also needs its element linked for this business process in
                    // objdbmlBPWFElementLinkView.
                    if (rowWorkFlow != null && objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetOpenStatus())
                    {
                        // The attachment element gates the attachment control for any step type.
                        // The IsBaseEdit check at the end of the method sets its final state.
                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetWnMAttachmentElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            objucAttachment.EnabledControl = true;
                        }

                        // The inspection step needs both a matching type and a linked inspection
                        // element before the inspection control becomes editable.
                        if (rowWorkFlow.PropertyId == CommonHardCodeFunctions.GetInspectionWorkFlowTypeId() && objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetWnMInspectionElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            objucWnMInspection.IsEnabledEdit = true;
                            objucWnMInspection.IsEnabled = true;
                            TabControlMainIndex = 1;
                        }

                        // The register step opens the inspection control with no element-link
                        // check.
                        if (rowWorkFlow.PropertyId == CommonHardCodeFunctions.GetRegisterWorkFlowTypeId())
                        {
                            objucWnMInspection.IsEnabled = true;
                            objucWnMInspection.IsEnabledEdit = true;
                            TabControlMainIndex = 1;
                        }

                        // The bank-detail step opens the license control only when the
                        // license-and-bank-detail element is linked.
                        if (rowWorkFlow.PropertyId == CommonHardCodeFunctions.GetBankDetailWorkFlowTypeId() && objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetWnMLicenseAndBankDetailElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            objucWnMLicense.IsEnabled = true;
                            objucWnMLicense.IsEnabledEdit = true;
                            TabControlMainIndex = 2;
                            // The print buttons are enabled only once both the license number and
                            // the issue date are set. Otherwise they stay disabled from the reset
                            // at the top.
                            if (objucWnMLicense.rowWMHeader.LicenseNo!=null && objucWnMLicense.rowWMHeader.LicenseIssueDate!=null)
                            {
                                objucWnMLicense.EnableDisablePrintButtonControl(true, true);
                            }
                            
                        }
                        // The assignee on an open activity gets the "Acceptsearch" action set
                        // whatever the step type.
                        objucButtonControl.EnableDisableActions("Acceptsearch");
                    }
                    else if (objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetHoldStatus())
                    {
                        // Hold status gets its own action set, so it can be changed back from
                        // hold.
                        objucButtonControl.EnableDisableActions("holdchangestatus");
                    }
                    else
                    {
                        // Any status that is neither open nor hold falls here.
                        objucButtonControl.EnableDisableActions("submitsearch");
                    }
                }
                else if (objdbmlWorkFlowActivityView.FirstOrDefault().UserId == 0)
                {

                    objucButtonControl.EnableDisableActions("Pendingsearch");
                }
                else
                {
                    objucButtonControl.EnableDisableActions("Othersearch");
                }

                // The attachment control's final state follows the button control's IsBaseEdit and
                // replaces both the earlier reset and the element-link decision.
                if (objucButtonControl.IsBaseEdit)
                {
                    objucAttachment.EnabledControl = true;
                }
                else
                {
                    objucAttachment.EnabledControl = false;
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Reports the assembly name, class name and method name along with the exception
                // message.
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Validates the applicant and firm sections. It returns false and shows one message
        /// listing every gap, so the user sees all missing fields at once. Text fields need both
        /// the plain and the Hindi variant filled. Id fields count as missing when null or 0.
        /// </summary>
        private bool CheckValidate()
        {
            bool blnIsValid = true;
            try
            {
                string strError = string.Empty;
                // If either ApplicantName or ApplicantNameHindi is null or empty, the same single
                // message is added.
                if (string.IsNullOrEmpty(rowWMHeader.ApplicantName) || string.IsNullOrEmpty(rowWMHeader.ApplicantNameHindi))
                {
                    strError += "Select Applicant's Name  \n";
                }

                // Reads the address row held by the applicant address control. A null row throws,
                // and the catch below turns that into a false result.
                if (string.IsNullOrEmpty(objucApplicantAddress.objdbmlAddressRow.Locality) || string.IsNullOrEmpty(objucApplicantAddress.objdbmlAddressRow.LocalityHindi))
                {
                    strError += "Select Applicant's Locality \n";
                }
                // A DistrictId of 0 is treated like null, so an unselected dropdown fails the
                // check.
                if (objucApplicantAddress.objdbmlAddressRow.DistrictId == null || objucApplicantAddress.objdbmlAddressRow.DistrictId == 0)
                {
                    strError += "Select Applicant's District \n";
                }

                if (objucApplicantAddress.objdbmlAddressRow.TehsilId == null || objucApplicantAddress.objdbmlAddressRow.TehsilId == 0)
                {
                    strError += "Select Applicant's Tehsil \n";
                }

                if (objucApplicantAddress.objdbmlAddressRow.VillageTownId == null || objucApplicantAddress.objdbmlAddressRow.VillageTownId == 0)
                {
                    strError += "Select  Applicant's Village / Town \n";
                }
                if (objucApplicantAddress.objdbmlAddressRow.StateId == null || objucApplicantAddress.objdbmlAddressRow.StateId == 0)
                {
                    strError += "Select  Applicant's State \n";
                }

                if (string.IsNullOrEmpty(rowWMHeader.FirmName) || string.IsNullOrEmpty(rowWMHeader.FirmNameHindi))
                {
                    strError += "Select Firm's Name \n";
                }
                if (rowWMHeader.NatureOfBussinessId == null || rowWMHeader.NatureOfBussinessId == 0)
                {
                    strError += "Select Nature of Business \n";
                }


                // Only emptiness of PhoneNo is checked; its format is not checked.
                if (string.IsNullOrEmpty(rowWMHeader.PhoneNo))
                {
                    strError += "Select Applicant's Mobile No.  \n";

                }

                // The firm address goes through the same locality, district, tehsil, village/town
                // and state checks, against the firm address control.
                if (string.IsNullOrEmpty(objucFirmAddress.objdbmlAddressRow.Locality) || string.IsNullOrEmpty(objucFirmAddress.objdbmlAddressRow.LocalityHindi))
                {
                    strError += "Select Firm's Locality \n";
                }
                if (objucFirmAddress.objdbmlAddressRow.DistrictId == null || objucFirmAddress.objdbmlAddressRow.DistrictId == 0)
                {
                    strError += "Select Firm's District \n";
                }

                if (objucFirmAddress.objdbmlAddressRow.TehsilId == null || objucFirmAddress.objdbmlAddressRow.TehsilId == 0)
                {
                    strError += "Select Firm's Tehsil \n";
                }

                if (objucFirmAddress.objdbmlAddressRow.VillageTownId == null || objucFirmAddress.objdbmlAddressRow.VillageTownId == 0)
                {
                    strError += "Select  Firm's Village / Town \n";
                }
                if (objucFirmAddress.objdbmlAddressRow.StateId == null || objucFirmAddress.objdbmlAddressRow.StateId == 0)
                {
                    strError += "Select  Firm's State \n";
                }



                // strError starts empty, so any text means at least one check failed. For example,
                // a missing applicant district plus a missing firm name gives "Select Applicant's
                // District \nSelect Firm's Name \n" in one box.
                if (strError != null && strError != "")
                {
                    blnIsValid = false;
                    commonStatic.MessageBoxInformation(strError);

                }



            }
            catch (Exception ex)
            {
                // An exception counts as a validation failure, and its message is shown instead of
                // the field list.
                blnIsValid = false;
                commonStatic.MessageBoxInformation(ex.Message);
            }
            return blnIsValid;
        }

        /// <summary>
        /// Checks that the current step is complete before a Forward or Approve action. For any
        /// other ActionId it returns true without checking fields. As a side effect it stores the
        /// step type in intWFTypeId.
        /// </summary>
        private bool CheckSubmitDocValidate()
        {
            bool blnIsValid = true;
            try
            {
                string strError = string.Empty;

                // Finds the step the same way SetRightsAfterChangeStatus does. A null workflow row
                // or a null PropertyId throws, and the catch returns false.
                var rowWorkFlow = objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault();
                // intWFTypeId is a field, so the step type found here stays set for the class's
                // other members.
                intWFTypeId = rowWorkFlow.PropertyId.Value;
                if (ActionId == CommonHardCodeFunctions.GetForwardStatus() || ActionId == CommonHardCodeFunctions.GetApproveStatus())
                {
                    // The inspection step applies one of three check sets by business process. The
                    // general set covers processes that are neither tank lorry nor auto taxi meter
                    // renewal or alteration. The other two cover those forms.
                    if (intWFTypeId == CommonHardCodeFunctions.GetInspectionWorkFlowTypeId())
                    {
                        // General inspections need the visit date, visit time, inspector, remark
                        // and at least one compartment row.
                        if (intBusinessProcessId != (int)FormCode.TankLorryRenewalBpId && intBusinessProcessId != (int)EnumValueMaping.FormCodeforAlteration.TankLorryFormBPIdforAlt && intBusinessProcessId != (int)FormCode.AutoTaxiMeterRenewalBpId && intBusinessProcessId != (int)EnumValueMaping.FormCodeforAlteration.AutoTaxiMeterFormBPIdforAlt)
                        {
                            if(objucWnMInspection.rowWMHeader != null)
                            {
                                
                                if (objucWnMInspection.rowWMHeader.VisitDate==null)
	                            {
		                         strError += "Select Visit Date \n";
	                            }
                                if (objucWnMInspection.rowWMHeader.VisitTime == null)
                                {
                                    strError += "Select Visit Time \n";
                                }
                                // Here only 0 counts as no inspector. The register step below also
                                // treats null as missing.
                                if (objucWnMInspection.rowWMHeader.InspectionEmpId == 0)
                                {
                                    strError += "Select Inspectby \n";
                                }
                                if (objucWnMInspection.rowWMHeader.InspectionRemark == null || objucWnMInspection.rowWMHeader.InspectionRemark == String.Empty)
                                {
                                    strError += "Select Inspection Remark \n";
                                }
                                // listInspection must hold at least one compartment row.
                                if (objucWnMInspection.listInspection.Count == 0)
                                {
                                    strError += "Fill Compartment Details \n";
                                }

                                
                            }
                            else
                            {
                                // With no header row on the inspection control, the individual
                                // fields cannot be checked, so one summary message stands in for
                                // them.
                                strError += "Set Inspection Details. \n";
                            }
                        }
                        // Auto taxi meter forms need both rows. Meter details come from
                        // rowWMInspection, and visit and inspector details come from rowWMHeader.
                        // There is no compartment check.
                        if (intBusinessProcessId == (int)FormCode.AutoTaxiMeterRenewalBpId || intBusinessProcessId == (int)EnumValueMaping.FormCodeforAlteration.AutoTaxiMeterFormBPIdforAlt)
                        {
                            if (objucWnMInspection.rowWMInspection != null && objucWnMInspection.rowWMHeader != null)
                            {
                                if (objucWnMInspection.rowWMInspection.RegistrationNo == null || objucWnMInspection.rowWMInspection.RegistrationNo == string.Empty)
                                {
                                    strError += "Select Registration No.\n";
                                }
                                if (objucWnMInspection.rowWMInspection.Make == null || objucWnMInspection.rowWMInspection.Make == string.Empty)
                                {
                                    strError += "Select Make\n";
                                }
                                if (objucWnMInspection.rowWMInspection.MeterNo == null || objucWnMInspection.rowWMInspection.MeterNo == string.Empty)
                                {
                                    strError += "Select Meter No.\n";
                                }

                                if (objucWnMInspection.rowWMInspection.AreaPermit == null || objucWnMInspection.rowWMInspection.AreaPermit == string.Empty)
                                {
                                    strError += "Select Area Permit\n";
                                }

                                // A DenominationEquipId of 0 is treated as no meter selected, the
                                // same as null.
                                if (objucWnMInspection.rowWMInspection.DenominationEquipId == 0 || objucWnMInspection.rowWMInspection.DenominationEquipId == null)
                                {
                                    strError += "Select Auto Meter\n";
                                }
                                if (objucWnMInspection.rowWMInspection.Rate == null)
                                {
                                    strError += "Select Rate\n";
                                }
                                if (objucWnMInspection.rowWMInspection.ValidPeriod == null)
                                {
                                    strError += "Select Valid Period\n";
                                }
                                if (objucWnMInspection.rowWMHeader.InspectionEmpId == 0)
                                {
                                    strError += "Select Inspectby \n";
                                }
                                if (objucWnMInspection.rowWMHeader.VisitDate==null)
	                            {
		                            strError += "Select Visit Date \n";
                                }
                                if (objucWnMInspection.rowWMHeader.VisitTime==null)
                                {
                                    strError += "Select Visit Time \n";
                                }
                                if (objucWnMInspection.rowWMHeader.InspectionRemark == null || objucWnMInspection.rowWMHeader.InspectionRemark == String.Empty)
                                {
                                    strError += "Select Inspection Remark \n";
                                }
                            }
                            else
                            {
                                strError += "Set Inspection Details. \n";
                            }
                        }
                        // Tank lorry forms read vehicle, capacity and amount from rowWMHeader and
                        // also require at least one compartment row.
                        if (intBusinessProcessId == (int)FormCode.TankLorryRenewalBpId || intBusinessProcessId == (int)EnumValueMaping.FormCodeforAlteration.TankLorryFormBPIdforAlt)
                        {
                            if (objucWnMInspection.rowWMHeader != null)
                            {
                                
                                if (objucWnMInspection.rowWMHeader.RegistrationNo == null || objucWnMInspection.rowWMHeader.RegistrationNo == string.Empty)
                                {
                                    strError += "Select Registration No.\n";
                                }
                                if (objucWnMInspection.rowWMHeader.ChassisNo == null || objucWnMInspection.rowWMHeader.ChassisNo == string.Empty)
                                {
                                    strError += "Select Chassis No.\n";
                                }
                                if (objucWnMInspection.rowWMHeader.EngineNo == null || objucWnMInspection.rowWMHeader.EngineNo == string.Empty)
                                {
                                    strError += "Select Engine No.\n";
                                }
                                if (objucWnMInspection.rowWMHeader.Capacity == null)
                                {
                                    strError += "Select Capacity\n";
                                }
                                // An amount of 0 fails the same as a missing one.
                                if (objucWnMInspection.rowWMHeader.Amount == null || objucWnMInspection.rowWMHeader.Amount == 0)
                                {
                                    strError += "Select Amount \n";
                                }
                                if (objucWnMInspection.rowWMHeader.VisitDate==null)
	                            {
		                            strError += "Select Visit Date \n";
                                }
                                if (objucWnMInspection.rowWMHeader.VisitTime==null)
                                {
                                    strError += "Select Visit Time \n";
                                }
                                if (objucWnMInspection.rowWMHeader.InspectionEmpId == 0)
                                {
                                    strError += "Select Inspectby \n";
                                }
                                if (objucWnMInspection.listInspection.Count == 0)
                                {
                                    strError += "Fill Compartment Details \n";
                                }
                                if (objucWnMInspection.rowWMHeader.InspectionRemark == null || objucWnMInspection.rowWMHeader.InspectionRemark == String.Empty)
                                {
                                    strError += "Select Inspection Remark \n";
                                }
                            }
                            else
                            {
                                strError += "Set Inspection Details. \n";
                            }
                        }

                        // A heading is put in front of the inspection errors so the message says
                        // which section is incomplete.
                        if (strError != null && strError != "")
                        {
                            blnIsValid = false;
                            strError = "Inspection details not complete : \n" + strError;
                            commonStatic.MessageBoxInformation(strError);
                        }
                    }

                    // The register step only requires an inspector. A null rowWMHeader on the
                    // inspection control throws here, and the catch returns false.
                    if (intWFTypeId == CommonHardCodeFunctions.GetRegisterWorkFlowTypeId())
                    {
                        if (objucWnMInspection.rowWMHeader.InspectionEmpId == 0 || objucWnMInspection.rowWMHeader.InspectionEmpId == null)
                        {
                            strError += "Select Inspectby \n";
                        }
                        if (strError != null && strError != "")
                        {
                            blnIsValid = false;
                            commonStatic.MessageBoxInformation(strError);
                        }

                        // These lines run whether or not the check passed, so the inspection
                        // control is always opened on tab 1 for the register step.
                        objucWnMInspection.IsEnabled = true;
                        objucWnMInspection.IsEnabledEdit = true;
                        TabControlMainIndex = 1;

                    }

                    // The bank-detail step requires the receipt and license fields on the license
                    // control's header row.
                    if (intWFTypeId == CommonHardCodeFunctions.GetBankDetailWorkFlowTypeId())
                    {
                        if (objucWnMLicense.rowWMHeader != null)
                        {
                            if (objucWnMLicense.rowWMHeader.ReceiptNo == null || objucWnMLicense.rowWMHeader.ReceiptNo == String.Empty)
                            {
                                strError += "Select Receipt No. \n";
                            }
                            if (objucWnMLicense.rowWMHeader.ReceiptDate == null)
                            {
                                strError += "Select Receipt Date\n";
                            }
                            // Only null is checked for the license number and year, so values such
                            // as an empty string would pass.
                            if (objucWnMLicense.rowWMHeader.LicenseNo == null)
                            {
                                strError += "Select License No.\n";
                            }
                            if (objucWnMLicense.rowWMHeader.LicenseYear == null)
                            {
                                strError += "Select License Year\n";
                            }
                            if (objucWnMLicense.rowWMHeader.LicenseIssueDate == null)
                            {
                                strError += "Select License Issue Date \n";
                            }

                            if (objucWnMLicense.rowWMHeader.LicenseValidity == null)
                            {
                                strError += "Select License Validity \n";
                            }
                        }
                        else 
                        {
                            strError += "Set Payment / License Detail \n";
                        }
                        // Failure shows the heading and the list, then calls
                        // ShowSubmitWindow(false). This is the only branch that calls it.
                        if (strError != null && strError != "")
                        {
                            blnIsValid = false;
                            strError = "Payment / License not complete : \n" + strError;
                            commonStatic.MessageBoxInformation(strError);
                            ShowSubmitWindow(false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a missing workflow row, blocks the action and shows its
                // message.
                blnIsValid = false;
                commonStatic.MessageBoxInformation(ex.Message);
            }
            return blnIsValid;
        }

        /// <summary>
        /// Prepares the header and address rows before they are persisted. When IsAddHeader is set,
        /// ids are zeroed, DocumentNo is set to 0 and the creation stamp is set from the current
        /// login and clock. Every call, new or existing, sets business process, address types,
        /// office and update stamps. intStatusPropertyId is not read in this body.
        /// </summary>
        private void SetValueDocument(int intStatusPropertyId)
        {
            try
            {
                if (IsAddHeader)
                {
                    // A zero WMHeaderId and zero AddressIds mark the rows as new.
                    rowWMHeader.WMHeaderId = 0;
                    rowWMHeader.OfficeId = SecurityInfoClient.OfficeId;
                    rowWMHeader.BPId = intBusinessProcessId;
                    rowWMHeader.DocumentNo = 0;
                    rowWMHeader.CreateId = SecurityInfoClient.UserId;
                    rowWMHeader.CreateDate = DateTime.Now;
                    objucApplicantAddress.objdbmlAddressRow.AddressId = 0;
                    objucFirmAddress.objdbmlAddressRow.AddressId = 0;
                }
                objucApplicantAddress.objdbmlAddressRow.BPId = intBusinessProcessId;
                // The applicant address is typed as a present address and the firm address as the
                // FPS address type, so the two rows carry different type ids.
                objucApplicantAddress.objdbmlAddressRow.AddressTypePropId = CommonHardCodeFunctions.GetPresentAddressTypeId();

                objucFirmAddress.objdbmlAddressRow.BPId = intBusinessProcessId;
                objucFirmAddress.objdbmlAddressRow.AddressTypePropId = CommonHardCodeFunctions.GetFPSAddressTypeId();

                // OfficeId is set again outside the add branch, so an existing header takes the
                // current user's office on every call.
                rowWMHeader.OfficeId = SecurityInfoClient.OfficeId;
                rowWMHeader.UpdateId = SecurityInfoClient.UserId;
                rowWMHeader.UpdateDate = DateTime.Now;
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Handles the workflow-list result for the business process. It stores the list and takes
        /// the first active workflow. It fetches element rights for that workflow through Agent,
        /// which returns its result directly within the handler, and sets up the page-load buttons.
        /// isBusy is cleared only on failure paths.
        /// </summary>
        private void WorkFlowGetByBPIdCompleted(object sender, Common.SmartePDSService.WorkFlowGetByBPIdCompletedEventArgs e)
        {
            try
            {
                var objreturndbmlWorkFlow = e.Result;

                if (objreturndbmlWorkFlow != null && objreturndbmlWorkFlow.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                {
                    // The list is stored before the count check, so an empty list still replaces
                    // the field.
                    objdbmlWorkFlow = objreturndbmlWorkFlow.objdbmlWorkFlow;

                    if (objreturndbmlWorkFlow.objdbmlWorkFlow != null && objreturndbmlWorkFlow.objdbmlWorkFlow.Count > 0)
                    {
                        // If no workflow is active, FirstOrDefault yields null, the WorkFlowId
                        // access throws, and the catch reports it.
                        var intWorkFlowId = objreturndbmlWorkFlow.objdbmlWorkFlow.Where(itm => itm.IsActive == true).FirstOrDefault().WorkFlowId;

                        var objreturndbmlBPWFElementLinkView = Agent.ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(intBusinessProcessId, intWorkFlowId);

                        // The page-load buttons are set before the rights result is checked, so
                        // this runs even when the rights call fails.
                        objucButtonControl.EnableDisableActionsPageLoad(intBusinessProcessId, intWorkFlowId);

                        if (objreturndbmlBPWFElementLinkView != null && objreturndbmlBPWFElementLinkView.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                        {
                            // The same list is assigned to both fields, so they share one
                            // reference.
                            objdbmlBPWFElementLinkView = objreturndbmlBPWFElementLinkView.objdbmlBPWFElementLinkView;
                            objdbmlBPWFElementLinkViewForAdd = objreturndbmlBPWFElementLinkView.objdbmlBPWFElementLinkView;
                        }
                        else
                        {
                            isBusy = false;
                            // Shows the server's status text, or a fixed message when the rights
                            // call returned nothing.
                            Common.commonStatic.MessageBoxError(objreturndbmlBPWFElementLinkView != null ? objreturndbmlBPWFElementLinkView.objdbmlStatus.Status : "No result from the server.");
                        }
                    }
                }
                else
                {
                    // Covers a failed status from the workflow call. With a null result the Status
                    // access throws, and the catch below reports it.
                    isBusy = false;
                    Common.commonStatic.MessageBoxError(objreturndbmlWorkFlow.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                // Clears isBusy before reporting, so the view is not left in its busy state.
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
            }
        }

        #endregion

    }
}

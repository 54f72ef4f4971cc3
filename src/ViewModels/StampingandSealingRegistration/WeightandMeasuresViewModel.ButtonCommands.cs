/*
 * Button handlers of the weights and measures view model: save sends a header, its applicant and
 * firm addresses and the inspection rows to Agent, as an insert or as an edit. The other handlers
 * cancel, search, accept or release the current workflow step, change status, submit, and close.
 * IsAddHeader and IsEditHeader choose the save and cancel branches. The first row of
 * objdbmlWorkFlowActivityView is the current workflow activity, and accept, release and submit
 * copy it into new rows. strSubmitOperation is set before each workflow call, so its completion
 * callback can see which action started it. oncmdSubmit fills lstActivityStatus, clears WorkFlowId
 * and Remark, presets ActionId and opens the submit window, and oncmdSubmitDoc then reads those
 * same fields.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using Common;
using Common.SmartePDSService;

namespace WnMModule.ViewModels.StampingandSealingRegistration
{
    public partial class WeightandMeasuresViewModel : VMbase, Microsoft.Practices.Prism.Regions.IConfirmNavigationRequest, Microsoft.Practices.Prism.Regions.INavigationAware
    {
        /// <summary>
        /// To save the Data after the required validation was done
        /// and after Clicking Edit and making changes
        /// </summary>
        /// <param name="obj"></param>
        private void oncmdSave(object obj)
        {
            // Any exception from validation through the service calls reaches the catch below,
            // which also sets isBusy back to false so the busy state does not stay on after a
            // failure.
            try
            {
                // Nothing is sent unless CheckValidate passes and the user answers Yes. Declining
                // the prompt leaves every flag, row and control state as it was.
                if (CheckValidate())
                {
                    MessageBoxResult result = commonStatic.MessageBoxConfirmation("Do You Want to Save");
                    if (result == MessageBoxResult.Yes)
                    {
                        // Runs before rowWMHeader is added to the request below, so whatever
                        // SetValueDocument writes for the open status is already on the row when
                        // it is packed.
                        SetValueDocument(CommonHardCodeFunctions.GetOpenStatus());
                        returndbmlWMHeader rtnReturndbmlWMHeader;
                        returndbmlWMHeader objreturndbmlWMHeader = new returndbmlWMHeader();
                        ObservableCollection<dbmlWMHeader> objdbmlWMHeader = new ObservableCollection<dbmlWMHeader>();
                        ObservableCollection<dbmlAddress> objdbmlAddress = new ObservableCollection<dbmlAddress>();
                        // Only the edit branch uses this local, and there it is pointed at the
                        // shared objdbmlWorkFlowActivityView. The rows changed there are therefore
                        // the view model's own current activity rows, not copies.
                        ObservableCollection<dbmlWorkFlowActivityView> objDbmlWorkFlowActivityView = new ObservableCollection<dbmlWorkFlowActivityView>();

                        // A null ApplicantRegNo is sent as 0. The change is made on the bound
                        // rowWMHeader itself, so the 0 stays on the row after the save, whether or
                        // not the save succeeds.
                        if (rowWMHeader.ApplicantRegNo == null)
                        {
                            rowWMHeader.ApplicantRegNo = 0;
                        }
                        objdbmlWMHeader.Add(rowWMHeader);

                        // Addresses are added in a fixed order, applicant first and firm second,
                        // so the firm address is always the last entry of the list sent.
                        objdbmlAddress.Add(objucApplicantAddress.objdbmlAddressRow);
                        objdbmlAddress.Add(objucFirmAddress.objdbmlAddressRow);

                        objreturndbmlWMHeader.objdbmlWMHeader = objdbmlWMHeader;
                        objreturndbmlWMHeader.objdbmlAddress = objdbmlAddress;
                        // The inspection list is the user control's own collection, not a copy.
                        // The id resets in the insert branch therefore also change the rows the
                        // control still holds.
                        objreturndbmlWMHeader.objdbmlWMInspection = objucWnMInspection.listInspection;

                        // IsAddHeader selects the insert path and IsEditHeader the edit path. If
                        // neither is true, the confirmed save sends nothing and shows no message.
                        if (IsAddHeader == true)
                        {
                            isBusy = true;

                            // Only for the AutoTaxiMeterFormBPIdforAlt business process, the
                            // control's current rowWMInspection is appended to the list with its
                            // id cleared, so it is inserted along with any rows already listed.
                            if (intBusinessProcessId == (int)EnumValueMaping.FormCodeforAlteration.AutoTaxiMeterFormBPIdforAlt)
                            {
                                objucWnMInspection.rowWMInspection.WMInspectionId = 0;
                                objucWnMInspection.listInspection.Add(objucWnMInspection.rowWMInspection);
                                objreturndbmlWMHeader.objdbmlWMInspection = objucWnMInspection.listInspection;
                            }

                            // Every inspection row gets WMHeaderId and WMInspectionId set to 0
                            // before the insert, so no row carries ids from an earlier loaded
                            // header into the new record.
                            foreach (var item in objucWnMInspection.listInspection)
                            {
                                item.WMHeaderId = 0;
                                item.WMInspectionId = 0;
                            }
                            objreturndbmlWMHeader.objdbmlWMInspection = objucWnMInspection.listInspection;


                            // WMHeaderInsert returns its result directly and the result is read at
                            // once. A null result, or a missing objdbmlStatus, throws and ends in
                            // the catch.
                            rtnReturndbmlWMHeader = Agent.WMHeaderInsert(objreturndbmlWMHeader);
                            int? intStatus = rtnReturndbmlWMHeader.objdbmlStatus.StatusId;
                            // Only the Success status runs the steps below. Any other status shows
                            // the server's Status text and sets isBusy back to false.
                            if (intStatus == (int)(EnumStatus.Success))
                            {
                                #region Code to "Release" the Document after insersion
                                // After a successful insert, both mode flags and the edit controls
                                // are switched off, which returns the form to view mode. The
                                // button states are set for "save" and then again for the workflow
                                // id of the first returned activity row.
                                IsAddHeader = IsEditHeader = false;
                                EnableControl = false;
                                EnableControlRegNo = false;
                                objucButtonControl.EnableDisableActions("save");
                                objucButtonControl.EnableDisableActionsPageLoad(
                                     intBusinessProcessId,
                                    rtnReturndbmlWMHeader.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId);
                                // Message box prompt alert
                                commonStatic.MessageBoxInformation("Data Saved Successfully!");
                                // The new WMHeaderId is read from the first returned header row
                                // and kept in intPKWMHeaderId. The reload that follows uses it,
                                // with WMHeaderGetByWMHeaderIdCompleted as its callback. isBusy is
                                // not cleared on this success path within this method.
                                intPKWMHeaderId = rtnReturndbmlWMHeader.objdbmlWMHeader.FirstOrDefault().WMHeaderId;
                                Agent.WMHeaderGetByWMHeaderId(intPKWMHeaderId, WMHeaderGetByWMHeaderIdCompleted);
                                #endregion
                            }
                            else
                            {
                                isBusy = false;
                                commonStatic.MessageBoxError(rtnReturndbmlWMHeader.objdbmlStatus.Status);
                            }

                        }
                        else if (IsEditHeader == true)
                        {
                            // In edit mode the header list built above is replaced by one holding
                            // objucWnMLicense.rowWMHeader. The addresses and inspection rows
                            // packed above are still sent unchanged.
                            isBusy = true;
                            //Send work flow information for change in application details
                            objreturndbmlWMHeader.objdbmlWMHeader = new ObservableCollection<dbmlWMHeader>();
                            objreturndbmlWMHeader.objdbmlWMHeader.Add(objucWnMLicense.rowWMHeader);

                            // The shared current activity row is reshaped into an edit activity:
                            // its activity id and audit id become 0, it gets the current office
                            // and user and the edit activity id, and it is marked active. These
                            // values stay on the shared row whether or not the edit succeeds. An
                            // empty collection makes FirstOrDefault return null, and the next
                            // assignment then throws to the catch.
                            objDbmlWorkFlowActivityView = objdbmlWorkFlowActivityView;
                            objDbmlWorkFlowActivityView.FirstOrDefault().WorkFlowActivityId = 0;
                            objDbmlWorkFlowActivityView.FirstOrDefault().AuditId = 0;
                            objDbmlWorkFlowActivityView.FirstOrDefault().OfficeId = SecurityInfoClient.OfficeId;
                            objDbmlWorkFlowActivityView.FirstOrDefault().ActivityPropId = CommonHardCodeFunctions.GetEditActivityId();
                            objDbmlWorkFlowActivityView.FirstOrDefault().Active = true;
                            objDbmlWorkFlowActivityView.FirstOrDefault().UserId = SecurityInfoClient.UserId;
                            objreturndbmlWMHeader.objdbmlWorkFlowActivityView = objDbmlWorkFlowActivityView;

                            // WMHeaderEdit also returns its result directly, and the branch below
                            // depends on that result.
                            rtnReturndbmlWMHeader = Agent.WMHeaderEdit(objreturndbmlWMHeader);
                            // The null test on the result lets the else branch show "No result
                            // from the server." instead of throwing when the call returns nothing.
                            if (rtnReturndbmlWMHeader != null && rtnReturndbmlWMHeader.objdbmlStatus.StatusId == (int)(EnumStatus.Success))
                            {
                                // The header is reloaded with the id already held in
                                // intPKWMHeaderId, and WMHeaderGetByWMHeaderIdCompleted receives
                                // the data.
                                Agent.WMHeaderGetByWMHeaderId(intPKWMHeaderId, WMHeaderGetByWMHeaderIdCompleted);

                                objucButtonControl.EnableDisableActions("save");
                                EnableControl = false;
                                // After a successful edit the acknowledgement print button is
                                // enabled and the edit controls are locked, unlike the insert
                                // path, which leaves EnablebtnbtnPrintAck unchanged.
                                EnablebtnbtnPrintAck = true;
                                objucApplicantAddress.EnabledControl = false;   //Code to disable controls for the Address.
                                objucFirmAddress.EnabledControl = false;        //Code to disable controls for the Address.

                                if (rtnReturndbmlWMHeader.objdbmlAddress.Count > 1)
                                {
                                    intAddressId = this.objreturndbmlWMHeader.objdbmlAddress.LastOrDefault().AddressId;
                                    intAddressTypePropId = this.objreturndbmlWMHeader.objdbmlAddress.LastOrDefault().AddressTypePropId;
                                }
                                intAddressId = 0;
                                intAddressTypePropId = 0;
                                // On the edit path isBusy is cleared here after the success
                                // message. The insert path above does not clear it on success.
                                commonStatic.MessageBoxInformation("Data Saved Successfully!");
                                isBusy = false;
                            }
                            else
                            {
                                isBusy = false;
                                // The server's Status text is shown when a result came back, and a
                                // fixed message otherwise.
                                commonStatic.MessageBoxError(rtnReturndbmlWMHeader != null ? rtnReturndbmlWMHeader.objdbmlStatus.Status : "No result from the server.");
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(
                        Assembly.GetExecutingAssembly().GetName().Name, //Project Name
                        MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), //Class Name
                        MethodBase.GetCurrentMethod().Name, //Method Name
                        ex.Message.ToString());
            }
        }
        /// <summary>
        /// To cancel the process, which was in progress
        /// Revert back to the previous condition
        /// </summary>
        /// <param name="obj"></param>
        private void oncmdCancel(object obj)
        {
            try
            {
                // Cancel from add mode clears the input through ClearAll and returns to the idle
                // form. Both mode flags, the edit controls, the print button and copy-address go
                // off, and both address controls are enabled again.
                if (IsAddHeader)
                {
                    ClearAll();

                    objucButtonControl.EnableDisableActions("addcancel");
                    IsAddHeader = false;
                    IsEditHeader = false;
                    EnableControl = false;
                    EnableControlRegNo = false;
                    EnablebtnbtnPrintAck = false;
                    IsEnabledCopyAddressess = false;
                    CopyAddessChecked = false;

                    objucApplicantAddress.EnabledControl = true;
                    objucFirmAddress.EnabledControl = true;
                }

                // This runs after the add block, but that block has already set IsEditHeader to
                // false. So at most one of the two branches runs per click, and add mode wins if
                // both flags were set.
                if (IsEditHeader)
                {
                    objucButtonControl.EnableDisableActions("editcancel");
                    IsAddHeader = false;
                    IsEditHeader = false;
                    IsAddHeader = false;
                    IsEditHeader = false;
                    EnableControl = false;
                    IsEnabledCopyAddressess = false;

                    objucApplicantAddress.EnabledControl = false;   //Code to disable controls for the Address.
                    objucFirmAddress.EnabledControl = false;        //Code to disable controls for the Address.
                    objucApplicantAddress.blnIsSearchedAddress = true;      //IsSearchedAddress is for Data grid Selected 
                    objucFirmAddress.blnIsSearchedAddress = true;           //so that Search and Check Data Button are disabled
                    // The bound header and both address rows are overwritten from
                    // rowGlobalWMHeader and the two Temp rows. This undoes the changes the user
                    // made on those objects while editing.
                    GeneralColl<dbmlWMHeader>.CopyObject(rowGlobalWMHeader, rowWMHeader);
                    GeneralColl<dbmlAddress>.CopyObject(objApplicantAddressRowTemp, objucApplicantAddress.objdbmlAddressRow);
                    GeneralColl<dbmlAddress>.CopyObject(objFirmAddressRowTemp, objucFirmAddress.objdbmlAddressRow);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(
                        Assembly.GetExecutingAssembly().GetName().Name, //Project Name
                        MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), //Class Name
                        MethodBase.GetCurrentMethod().Name, //Method Name
                        ex.Message.ToString());
            }

        }


        /// <summary>
        /// To search the data from the Header Table
        /// </summary>
        /// <param name="obj"></param>
        private void oncmdSearch(object obj)
        {
            try
            {

                // Only opens the search window. Nothing is loaded or changed in this method.
                ShowWnMSearchWindow(true);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(
                        Assembly.GetExecutingAssembly().GetName().Name, //Project Name
                        MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), //Class Name
                        MethodBase.GetCurrentMethod().Name, //Method Name
                        ex.Message.ToString());
            }
        }

        /// <summary>
        /// Accepts or releases the current workflow step, chosen by the state of the first row of
        /// objdbmlWorkFlowActivityView. A pending or revert-pending row with UserId 0 can be
        /// accepted, and an open row whose UserId is the current user can be released. In any other
        /// state the click does nothing.
        /// </summary>
        private void oncmdAccept(object obj)
        {
            try
            {
                ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityViewNew = new ObservableCollection<dbmlWorkFlowActivityView>();
                dbmlWorkFlowActivityView objdbmlWorkFlowActivityViewAccept = new dbmlWorkFlowActivityView();
                dbmlWorkFlowActivityView objdbmlWorkFlowActivityViewPending = new dbmlWorkFlowActivityView();

                // Both working rows start as full copies of the current activity, so any field not
                // set below, such as WorkFlowId, keeps its current value.
                GeneralColl<dbmlWorkFlowActivityView>.CopyObject(objdbmlWorkFlowActivityView.FirstOrDefault(), objdbmlWorkFlowActivityViewAccept);
                GeneralColl<dbmlWorkFlowActivityView>.CopyObject(objdbmlWorkFlowActivityView.FirstOrDefault(), objdbmlWorkFlowActivityViewPending);

                // The accept path needs a pending or revert-pending status and no user on the row
                // (UserId 0).
                if ((objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetPendingStatus() || objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetRevertPendingStatus()) && objdbmlWorkFlowActivityView.FirstOrDefault().UserId == 0)
                {
                    MessageBoxResult result = commonStatic.MessageBoxConfirmation("Do You Want to Accept?");
                    if (result == MessageBoxResult.Yes)
                    {
                        // Set before the call starts, so strSubmitOperation already holds "accept"
                        // when WorkFlowActivityEditCompleted runs.
                        strSubmitOperation = "accept";

                        // Accept edits the existing row instead of inserting one.
                        // WorkFlowActivityId and AuditId are kept from the copy, and the row
                        // becomes open, active and owned by the current office and user.
                        objdbmlWorkFlowActivityViewAccept.OfficeId = SecurityInfoClient.OfficeId;
                        objdbmlWorkFlowActivityViewAccept.ActivityPropId = CommonHardCodeFunctions.GetAcceptActivityId();
                        objdbmlWorkFlowActivityViewAccept.StatusPropertyId = CommonHardCodeFunctions.GetOpenStatus();
                        objdbmlWorkFlowActivityViewAccept.Active = true;
                        objdbmlWorkFlowActivityViewAccept.UserId = SecurityInfoClient.UserId;

                        objdbmlWorkFlowActivityViewNew.Add(objdbmlWorkFlowActivityViewAccept);
                        AgentCommon.WorkFlowActivityEdit(objdbmlWorkFlowActivityViewNew, WorkFlowActivityEditCompleted);
                    }
                }
                else if (objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetOpenStatus() && objdbmlWorkFlowActivityView.FirstOrDefault().UserId == SecurityInfoClient.UserId)
                {
                    MessageBoxResult result = commonStatic.MessageBoxConfirmation("Do You Want to Release?");
                    if (result == MessageBoxResult.Yes)
                    {
                        strSubmitOperation = "release";

                        // Release inserts two new rows, both with ids 0. The first is the current
                        // user's step, closed as released and inactive. The second is an active
                        // pending row on the same workflow with UserId 0, which the accept branch
                        // above can pick up again. Example: a row open for user 7 becomes a
                        // released row for user 7 plus a pending row for user 0.
                        objdbmlWorkFlowActivityViewAccept.WorkFlowActivityId = 0;
                        objdbmlWorkFlowActivityViewAccept.AuditId = 0;
                        objdbmlWorkFlowActivityViewAccept.OfficeId = SecurityInfoClient.OfficeId;
                        objdbmlWorkFlowActivityViewAccept.ActivityPropId = CommonHardCodeFunctions.GetReleaseActivityId();
                        objdbmlWorkFlowActivityViewAccept.StatusPropertyId = CommonHardCodeFunctions.GetReleaseStatus();
                        objdbmlWorkFlowActivityViewAccept.Active = false;
                        objdbmlWorkFlowActivityViewAccept.UserId = SecurityInfoClient.UserId;


                        objdbmlWorkFlowActivityViewPending.WorkFlowActivityId = 0;
                        objdbmlWorkFlowActivityViewPending.AuditId = 0;
                        objdbmlWorkFlowActivityViewPending.OfficeId = SecurityInfoClient.OfficeId;
                        objdbmlWorkFlowActivityViewPending.ActivityPropId = CommonHardCodeFunctions.GetPendingActivityId();
                        objdbmlWorkFlowActivityViewPending.StatusPropertyId = CommonHardCodeFunctions.GetPendingStatus();
                        objdbmlWorkFlowActivityViewPending.Active = true;
                        objdbmlWorkFlowActivityViewPending.UserId = 0;

                        objdbmlWorkFlowActivityViewNew.Add(objdbmlWorkFlowActivityViewAccept);
                        objdbmlWorkFlowActivityViewNew.Add(objdbmlWorkFlowActivityViewPending);

                        // Both rows go in one WorkFlowActivityInsert call, with strSubmitOperation
                        // set to "release". Submit uses the same completion handler.
                        AgentCommon.WorkFlowActivityInsert(objdbmlWorkFlowActivityViewNew, WorkFlowActivityInsertCompleted);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(
                        Assembly.GetExecutingAssembly().GetName().Name, //Project Name
                        MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), //Class Name
                        MethodBase.GetCurrentMethod().Name, //Method Name
                        ex.Message.ToString());
            }
        }

        /// <summary>
        /// Change Status
        /// </summary>
        /// <param name="obj"></param>
        private void oncmdChangeStatus(object obj)
        {
            try
            {
                // Loads the hold status list and clears HoldActionId and HoldRemark before opening
                // the dialog, so no action or remark from an earlier use is shown.
                lstActivityStatus = CommonHardCodeFunctions.GetActivityStatusListHold();
                HoldActionId = null;
                HoldRemark = null;
                ShowChangeStatusWindow(true);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(
                        Assembly.GetExecutingAssembly().GetName().Name, //Project Name
                        MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), //Class Name
                        MethodBase.GetCurrentMethod().Name, //Method Name
                        ex.Message.ToString());
            }

        }



        /// <summary>
        /// Submit
        /// </summary>
        /// <param name="obj"></param>
        private void oncmdSubmit(object obj)
        {
            try
            {
                // for better update to WF data  
                intWFSequence = objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault().Sequence.Value;
                // The current step's definition is found in objdbmlWorkFlow by the WorkFlowId of
                // the first activity row. Its Sequence is kept in intWFSequence, and its
                // PropertyId drives the checks below. If no definition matches, FirstOrDefault
                // returns null and the catch reports the error.
                int intPropertyId = objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault().PropertyId.Value;

                // Submit is refused while the control tied to the step type is in edit mode.
                // Inspection and register steps check objucWnMInspection, and bank detail steps
                // check objucWnMLicense. The result is also kept in blnucEdit.
                if (intPropertyId == CommonHardCodeFunctions.GetInspectionWorkFlowTypeId())
                {
                    blnucEdit = objucWnMInspection.IsEdit;
                    if (blnucEdit == true)
                    {
                        commonStatic.MessageBoxInformation("Application details is in edit mode.");
                        return;
                    }
                }

                if (intPropertyId == CommonHardCodeFunctions.GetBankDetailWorkFlowTypeId())
                {
                    blnucEdit = objucWnMLicense.IsEdit;
                    if (blnucEdit == true)
                    {
                        commonStatic.MessageBoxInformation("Payment and License details is in edit mode.");
                        return;
                    }
                }
                if (intPropertyId == CommonHardCodeFunctions.GetRegisterWorkFlowTypeId())
                {
                    blnucEdit = objucWnMInspection.IsEdit;
                    if (blnucEdit == true)
                    {
                        commonStatic.MessageBoxInformation("Application details is in edit mode.");
                        return;
                    }
                }

                // The action list offered depends on the step type: the create list, the approve
                // list, or the general list for every other type.
                if (intPropertyId == CommonHardCodeFunctions.GetCreateWorkFlowTypeId())  // Is Created by Assit
                {
                    lstActivityStatus = CommonHardCodeFunctions.GetActivityStatusListCreate();
                }
                else if (intPropertyId == CommonHardCodeFunctions.GetApproveWorkTypeFlowId())  //Is Created by Manager 
                {
                    lstActivityStatus = CommonHardCodeFunctions.GetActivityStatusListApprove();
                }
                else
                {
                    lstActivityStatus = CommonHardCodeFunctions.GetActivityStatusList();
                }

                // WorkFlowId and Remark are cleared, and ActionId is preset to the first status of
                // the chosen list, so the dialog opens with an action already selected. An empty
                // list makes FirstOrDefault return null and throws to the catch.
                WorkFlowId = null;
                Remark = null;
                ActionId = lstActivityStatus.FirstOrDefault().StatusId;

                ShowSubmitWindow(true);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(
                        Assembly.GetExecutingAssembly().GetName().Name, //Project Name
                        MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), //Class Name
                        MethodBase.GetCurrentMethod().Name, //Method Name
                        ex.Message.ToString());
            }
        }

        /// <summary>
        /// Public getter with a private setter, so only the view model can assign the command.
        /// </summary>
        public ICommand cmdSubmitDoc { get; private set; }
        /// <summary>
        /// It will show 'SubmitWindow' on UI
        /// </summary>
        /// <param name="blnShow"></param>
        private void ShowSubmitWindow(bool blnShow)
        {
            try
            {
                // true shows the submit window and false hides it. Errors from the dialog go to
                // the shared exception handler.
                if (blnShow == true)
                {
                    objucSubmitWindow.ShowHandlerDialog();
                }
                else
                {
                    objucSubmitWindow.HideHandlerDialog();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(
                        Assembly.GetExecutingAssembly().GetName().Name, //Project Name
                        MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), //Class Name
                        MethodBase.GetCurrentMethod().Name, //Method Name
                        ex.Message.ToString());
            }

        }

        private void oncmdSubmitDoc(object obj)
        {
            try
            {
                // An ActionId of null or 0 means no action was chosen, and only "Select Action" is
                // shown.
                if (ActionId != null && ActionId != 0)
                {

                    if (CheckSubmitDocValidate())
                    {
                        // A revert must name the target workflow. A WorkFlowId of null or 0 stops
                        // it with "Select WorkFlow".
                        if (ActionId == CommonHardCodeFunctions.GetRevertStatus() && (WorkFlowId == null || WorkFlowId == 0))
                        {
                            commonStatic.MessageBoxInformation("Select WorkFlow");
                        }
                        else
                        {
                            // Revert and reject need a Remark. The test is only for null.
                            if (ActionId == CommonHardCodeFunctions.GetRevertStatus() || ActionId == CommonHardCodeFunctions.GetRejectStatus())
                            {
                                if (Remark == null)
                                {
                                    commonStatic.MessageBoxInformation("enter Remark");
                                    return;
                                }
                            }
                            ObservableCollection<dbmlWorkFlowActivityView> objActivityViewSubmit = new ObservableCollection<dbmlWorkFlowActivityView>();

                            dbmlWorkFlowActivityView objdbmlWorkFlowActivityViewSubmit = new dbmlWorkFlowActivityView();
                            dbmlWorkFlowActivityView objdbmlWorkFlowActivityViewPending = new dbmlWorkFlowActivityView();

                            // Both rows start as copies of the current activity, so fields not set
                            // below keep their current values.
                            GeneralColl<dbmlWorkFlowActivityView>.CopyObject(objdbmlWorkFlowActivityView.FirstOrDefault(), objdbmlWorkFlowActivityViewSubmit);
                            GeneralColl<dbmlWorkFlowActivityView>.CopyObject(objdbmlWorkFlowActivityView.FirstOrDefault(), objdbmlWorkFlowActivityViewPending);

                            // The two-row path is used for revert always, and for any other
                            // non-reject action when the current step is not the workflow's
                            // last step. Reject, or a submit from the last step, takes the
                            // single-row path.
                            if ((ActionId != CommonHardCodeFunctions.GetRejectStatus() && objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId != objdbmlWorkFlow.Where(IsLastWorkFlowSequence).FirstOrDefault().WorkFlowId) || ActionId == CommonHardCodeFunctions.GetRevertStatus())
                            {
                                // The submit row closes the current step as an inactive record of
                                // the chosen action, with StatusWorkflowId set to the target. The
                                // pending row is an active row on the target workflow with UserId
                                // 0 and PriorUserId set to the current user. Example: reverting
                                // from step 3 with WorkFlowId 5 gives a revert row on step 3
                                // pointing to 5, plus a revert-pending row on step 5.
                                objdbmlWorkFlowActivityViewSubmit.WorkFlowActivityId = 0;
                                objdbmlWorkFlowActivityViewSubmit.AuditId = 0;
                                objdbmlWorkFlowActivityViewSubmit.OfficeId = SecurityInfoClient.OfficeId;
                                objdbmlWorkFlowActivityViewSubmit.ActivityPropId = CommonHardCodeFunctions.GetSubmitActivityId();
                                objdbmlWorkFlowActivityViewSubmit.StatusWorkflowId = WorkFlowId;
                                objdbmlWorkFlowActivityViewSubmit.StatusPropertyId = ActionId.Value;
                                objdbmlWorkFlowActivityViewSubmit.Active = false;
                                objdbmlWorkFlowActivityViewSubmit.UserId = SecurityInfoClient.UserId;
                                objdbmlWorkFlowActivityViewSubmit.Remark = Remark;

                                objdbmlWorkFlowActivityViewPending.WorkFlowActivityId = 0;
                                objdbmlWorkFlowActivityViewPending.AuditId = 0;
                                objdbmlWorkFlowActivityViewPending.OfficeId = SecurityInfoClient.OfficeId;
                                objdbmlWorkFlowActivityViewPending.ActivityPropId = CommonHardCodeFunctions.GetPendingActivityId();
                                objdbmlWorkFlowActivityViewPending.WorkFlowId = WorkFlowId.Value;
                                objdbmlWorkFlowActivityViewPending.StatusWorkflowId = WorkFlowId;
                                // A revert makes the new row revert-pending, and any other action
                                // makes it plain pending. The accept branch treats both alike.
                                if (ActionId == CommonHardCodeFunctions.GetRevertStatus())
                                {
                                    objdbmlWorkFlowActivityViewPending.StatusPropertyId = CommonHardCodeFunctions.GetRevertPendingStatus();
                                }
                                else
                                {
                                    objdbmlWorkFlowActivityViewPending.StatusPropertyId = CommonHardCodeFunctions.GetPendingStatus();
                                }
                                objdbmlWorkFlowActivityViewPending.Active = true;
                                objdbmlWorkFlowActivityViewPending.PriorUserId = SecurityInfoClient.UserId;
                                objdbmlWorkFlowActivityViewPending.UserId = 0;
                                objdbmlWorkFlowActivityViewPending.Remark = Remark;


                                objActivityViewSubmit.Add(objdbmlWorkFlowActivityViewSubmit);
                                objActivityViewSubmit.Add(objdbmlWorkFlowActivityViewPending);
                            }
                            else
                            {
                                // A single-row submit records the action on the current step,
                                // stays active and leaves StatusWorkflowId as copied. No pending
                                // row is created for another user.
                                objdbmlWorkFlowActivityViewSubmit.WorkFlowActivityId = 0;
                                objdbmlWorkFlowActivityViewSubmit.AuditId = 0;
                                objdbmlWorkFlowActivityViewSubmit.OfficeId = SecurityInfoClient.OfficeId;
                                objdbmlWorkFlowActivityViewSubmit.ActivityPropId = CommonHardCodeFunctions.GetSubmitActivityId();
                                objdbmlWorkFlowActivityViewSubmit.StatusPropertyId = ActionId.Value;
                                objdbmlWorkFlowActivityViewSubmit.Active = true;
                                objdbmlWorkFlowActivityViewSubmit.UserId = SecurityInfoClient.UserId;
                                objdbmlWorkFlowActivityViewSubmit.Remark = Remark;

                                objActivityViewSubmit.Add(objdbmlWorkFlowActivityViewSubmit);
                            }
                            // strSubmitOperation is set to "submit" just before the insert, so the
                            // completion handler shared with release can tell the two operations
                            // apart.
                            strSubmitOperation = "submit";
                            AgentCommon.WorkFlowActivityInsert(objActivityViewSubmit, WorkFlowActivityInsertCompleted);
                        }
                    }
                }
                else
                {
                    // Shown when no action is selected in the submit window.
                    commonStatic.MessageBoxInformation("Select Action");
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(
                        Assembly.GetExecutingAssembly().GetName().Name, //Project Name
                        MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), //Class Name
                        MethodBase.GetCurrentMethod().Name, //Method Name
                        ex.Message.ToString());
            }
        }

        /// <summary>
        /// method to Close the Form
        /// </summary>
        /// <param name="obj"></param>
        private void oncmdClose(object obj)
        {
            try
            {
                // Close only passes "close" to the button control. Any further handling of that
                // action is left to objucButtonControl.
                objucButtonControl.EnableDisableActions("close");
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(
                        Assembly.GetExecutingAssembly().GetName().Name, //Project Name
                        MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), //Class Name
                        MethodBase.GetCurrentMethod().Name, //Method Name
                        ex.Message.ToString());
            }
        }


        /// <summary>
        /// Public getter with a private setter, like cmdSubmitDoc above, so only the view model can
        /// assign the command.
        /// </summary>
        public ICommand cmdDocStatusChange { get; private set; }


        /// <summary>
        /// Shows or hides the change status dialog, which oncmdChangeStatus opens after resetting
        /// the hold fields.
        /// </summary>
        private void ShowChangeStatusWindow(bool blnShow)
        {
            try
            {
                if (blnShow == true)
                {
                    objucChangeStatusWindow.ShowHandlerDialog();
                }
                else
                {
                    objucChangeStatusWindow.HideHandlerDialog();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(
                        Assembly.GetExecutingAssembly().GetName().Name, //Project Name
                        MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), //Class Name
                        MethodBase.GetCurrentMethod().Name, //Method Name
                        ex.Message.ToString());
            }

        }

    }
}

/*
 * Switches a registration form between a blank "add" state and a state that shows a document
 * returned by a search. AddSettings and SetSearchedDocument both start with ClearAll, which gives
 * the header, the address rows, the inspection and license data, the attachments and the track
 * fresh objects. They then enable or disable the child controls and choose a button set.
 * SetSearchedDocument fills the controls from objreturndbmlWMHeader and grants edit rights from
 * the current workflow activity, its status, the step's type and the element links in
 * objdbmlBPWFElementLinkView. BindWorkFlow builds the list of steps a document can move to for the
 * chosen action, and RefreshWorkFlowElementLink reloads those element links from the server.
 */
using System;
using System.Collections.ObjectModel;
using System.Data.Services.Client;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Common;
using Common.SmartePDSService;
using DevExpress.Xpf.Grid;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using WnMModule.Views.WeightandMeasuresViews;

namespace WnMModule.ViewModels.StampingandSealingRegistration
{
    public partial class WeightandMeasuresViewModel : VMbase, IConfirmNavigationRequest
    {  
        #region Functions

        /// <summary>
        /// Prepares the form for a new entry: it clears all data, switches buttons to the "add"
        /// set, loads address lookups, presets both addresses to the signed-in user's state, starts
        /// the workflow for the business process and stamps the application date from
        /// objServerDateTime. Errors are shown in a message box, not thrown.
        /// </summary>
        private void AddSettings()
        {
            try
            {
                // ClearAll must run before the state fields are set below, because it replaces
                // both address rows; values written earlier would be lost on the discarded rows.
                ClearAll();
                objucButtonControl.EnableDisableActions("add");
                LoadPreRequiredData();
                IsAddHeader = true;
                IsEditHeader = false;

                IsEnabledCopyAddressess = true;
                EnableControl = true;
                EnableControlRegNo = true;
                EnablebtnbtnPrintAck = false;

                // Inspection and license stay read-only while adding; only SetSearchedDocument
                // turns their editing on, and only when the workflow step allows it.
                objucWnMInspection.IsEnabledEdit = false;
                objucWnMLicense.IsEnabledEdit = false;

                objucApplicantAddress.EnabledControl = true;
                objucFirmAddress.EnabledControl = true;

                objucApplicantAddress.objdbmlAddressRow.StateId = SecurityInfoClient.StateId;
                objucApplicantAddress.objdbmlAddressRow.StateHindi = SecurityInfoClient.StateHindi;
                objucApplicantAddress.objdbmlAddressRow.State = SecurityInfoClient.StateEnglish;
                objucApplicantAddress.blnIsSearchedAddress = false;

                objucFirmAddress.objdbmlAddressRow.StateId = SecurityInfoClient.StateId;
                objucFirmAddress.objdbmlAddressRow.StateHindi = SecurityInfoClient.StateHindi;
                objucFirmAddress.objdbmlAddressRow.State = SecurityInfoClient.StateEnglish;
                objucFirmAddress.blnIsSearchedAddress = false;
                
                // Attachments stay disabled in add mode; SetSearchedDocument enables them after
                // setting DocId, when rights or base-edit allow.
                objucAttachment.EnabledControl = false;
                objucWorkFlow.SetWorkFlowByBPId(intBusinessProcessId);
                rowWMHeader.ApplicationDate = objServerDateTime;

                // Sends the string "ApplicantName" through the MVVM Light messenger with the token
                // "WeightandMeasuresViewModel", so only recipients registered with that token
                // receive it.
                Messenger.Default.Send("ApplicantName", "WeightandMeasuresViewModel");
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Returns true when the add-rights list holds at least one link whose ElementId equals the
        /// header element id for this business process; a null or unmatched list gives false.
        /// Example: links with ElementIds 5 and 7 and a header element id of 7 give true.
        /// </summary>
        private bool IsRightsForAdd()
        {
            bool blnAns = false;

            if (objdbmlBPWFElementLinkViewForAdd != null)
            {
                if (objdbmlBPWFElementLinkViewForAdd.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetWnMHeaderElementId(intBusinessProcessId)).ToList().Count > 0)
                {
                    blnAns = true;
                }
            }
            return blnAns;
        }

        /// <summary>
        /// Replaces each bound object with a new instance instead of emptying it, so the controls
        /// drop any reference to the previous document; the track source is set to null. If one
        /// step throws, the message box appears and the later objects keep their old values.
        /// </summary>
        private void ClearAll()
        {
            try
            {
                rowWMHeader = new dbmlWMHeader();
                objucApplicantAddress.objdbmlAddressRow = new dbmlAddress();
                objucFirmAddress.objdbmlAddressRow = new dbmlAddress();
                objucWnMInspection.rowWMHeader = new dbmlWMHeader();
                objucWnMInspection.listInspection = new ObservableCollection<dbmlWMInspection>();
                objucWnMInspection.rowWMInspection = new dbmlWMInspection();
                objucWnMInspection.objdbmlWorkFlowActivityView = new ObservableCollection<dbmlWorkFlowActivityView>();
                objucWnMLicense.rowWMHeader = new dbmlWMHeader();
                objucWnMLicense.objdbmlWorkFlowActivityView = new ObservableCollection<dbmlWorkFlowActivityView>();
                objucAttachment.ClearDocuments();
                objucTrack.DSQueryTrack = null;
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Loads lookup data for both address controls; AddSettings calls it every time, while
        /// SetSearchedDocument calls it only while IsLoadPreData is set.
        /// </summary>
        private void LoadPreRequiredData()
        {
            objucApplicantAddress.LoadData();
            objucFirmAddress.LoadData();
        }

        /// <summary>
        /// Builds dbmlLstWorkFlow, the steps a document can be sent to for the selected action, and
        /// picks WorkFlowId. It leaves EnabledWF false and the list untouched when there is no
        /// action or no workflow steps. Example with sequences 1 to 4 and intWFSequence 3: forward
        /// or approve lists step 4, revert lists steps 1 and 2, and reject lists step 3.
        /// </summary>
        private void BindWorkFlow()
        {
            EnabledWF = false;
            if (_ActionId.HasValue && objdbmlWorkFlow != null && objdbmlWorkFlow.Count > 0)
            {
                // On forward or approve at the last sequence there is no next step, so the list is
                // limited to the current activity's own step.
                if ((_ActionId == CommonHardCodeFunctions.GetForwardStatus() || _ActionId == CommonHardCodeFunctions.GetApproveStatus()) && objdbmlWorkFlowActivityView != null
                    && objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId ==
                       objdbmlWorkFlow.Where(
                           itm => itm.Sequence == objdbmlWorkFlow.Max(seq => seq.Sequence)).FirstOrDefault()
                           .WorkFlowId)
                {
                    dbmlLstWorkFlow =
                        new ObservableCollection<dbmlWorkFlow>(
                            objdbmlWorkFlow.Where(
                                itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId));                   
                    WorkFlowId = objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId;
                }
                else
                {
                    if ((_ActionId == CommonHardCodeFunctions.GetForwardStatus() || _ActionId == CommonHardCodeFunctions.GetApproveStatus()))
                    {
                        dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>(objdbmlWorkFlow.Where(itm => itm.Sequence == intWFSequence + 1));
                        // If no step has the next sequence, the list is empty and WorkFlowId keeps
                        // its previous value.
                        if (dbmlLstWorkFlow.Count > 0) WorkFlowId = dbmlLstWorkFlow.FirstOrDefault().WorkFlowId;
                    }

                    if (_ActionId == CommonHardCodeFunctions.GetRevertStatus())
                    {
                        // Revert is the only branch that sets EnabledWF true, and it clears
                        // WorkFlowId instead of preselecting one of the earlier steps.
                        dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>(objdbmlWorkFlow.Where(itm => itm.Sequence < intWFSequence));
                        EnabledWF = true;
                        WorkFlowId = null;
                    }

                    if (_ActionId == CommonHardCodeFunctions.GetRejectStatus())
                    {
                        // Reject lists only steps at the current sequence, so WorkFlowId points
                        // back to the document's own step.
                        dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>(objdbmlWorkFlow.Where(itm => itm.Sequence == intWFSequence));
                        if (dbmlLstWorkFlow.Count > 0) WorkFlowId = dbmlLstWorkFlow.FirstOrDefault().WorkFlowId;
                    }
                }
            }
        }

        /// <summary>
        /// Shows the searched document read-only, then opens parts of it according to the current
        /// activity. If the activity's step is known and it belongs to the signed-in user, an Open
        /// status grants element-specific editing and the "Acceptsearch" buttons, Hold gives
        /// "holdchangestatus", and any other status gives "submitsearch". An activity with UserId 0
        /// gives "Pendingsearch"; another user's activity gives "Othersearch". isBusy is cleared on
        /// success and on error.
        /// </summary>
        private void SetSearchedDocument()
        {
            try
            {
                ClearAll();
                // The flag is cleared after loading, so later searches reuse the address lookups
                // already loaded.
                if (IsLoadPreData)
                {
                    LoadPreRequiredData();
                    IsLoadPreData = false;
                }

                TabControlMainIndex = 0;
                IsAddHeader = false;
                IsEditHeader = false;
                EnableControlRegNo = false;                
                EnablebtnbtnPrintAck = true;

                objucApplicantAddress.EnabledControl = false;
                objucFirmAddress.EnabledControl = false;

                objucApplicantAddress.blnIsSearchedAddress = true;
                objucFirmAddress.blnIsSearchedAddress = true;

                objucWnMInspection.AllowGridEdit = false;
                objucWnMInspection.IsAddInspection = false;

                GeneralColl<dbmlWMHeader>.CopyObject(objreturndbmlWMHeader.objdbmlWMHeader.FirstOrDefault(), rowWMHeader);
                GeneralColl<dbmlWMHeader>.CopyObject(rowWMHeader, rowGlobalWMHeader);
                GeneralColl<dbmlWMInspection>.CopyCollection(objreturndbmlWMHeader.objdbmlWMInspection, objucWnMInspection.listInspection);

                intPKWMHeaderId = objreturndbmlWMHeader.objdbmlWMHeader.FirstOrDefault().WMHeaderId;
                // rowWMHeader is then pointed at the searched header instance itself, replacing
                // the object filled just above.
                rowWMHeader = objreturndbmlWMHeader.objdbmlWMHeader.FirstOrDefault();

                // The applicant address is the row with the present-address type and the firm
                // address the row with the FPS address type; FirstOrDefault yields null when a
                // type is missing, and the checks below swap in empty rows.
                objucApplicantAddress.objdbmlAddressRow = objreturndbmlWMHeader.objdbmlAddress.Where(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetPresentAddressTypeId()).FirstOrDefault();
                objucFirmAddress.objdbmlAddressRow = objreturndbmlWMHeader.objdbmlAddress.Where(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetFPSAddressTypeId()).FirstOrDefault();

                objucApplicantAddress.objdbmlAddressRow = objucApplicantAddress.objdbmlAddressRow;
                objucFirmAddress.objdbmlAddressRow = objucFirmAddress.objdbmlAddressRow;

                // The temp rows are filled before the null replacement below, from whatever the
                // search returned.
                GeneralColl<dbmlAddress>.CopyObject(objucApplicantAddress.objdbmlAddressRow, objApplicantAddressRowTemp);
                GeneralColl<dbmlAddress>.CopyObject(objucFirmAddress.objdbmlAddressRow, objFirmAddressRowTemp);

                if (objucApplicantAddress.objdbmlAddressRow == null)
                {
                    objucApplicantAddress.objdbmlAddressRow = new dbmlAddress();
                }
                if (objucFirmAddress.objdbmlAddressRow == null)
                {
                    objucFirmAddress.objdbmlAddressRow = new dbmlAddress();
                }

                objdbmlWorkFlowActivityView = objreturndbmlWMHeader.objdbmlWorkFlowActivityView;

                // The first activity row is treated as the current activity here and in every
                // rights check below.
                objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(intBusinessProcessId,
                   intPKWMHeaderId,
                    objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId,
                   objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId,
                   objdbmlWorkFlowActivityView.FirstOrDefault().UserId
               );

                objucAttachment.DocId = intPKWMHeaderId;
                objucAttachment.GetDocumentsByBPIdDocId(intBusinessProcessId, intPKWMHeaderId);

                objdbmlWorkFlowActivityView = objreturndbmlWMHeader.objdbmlWorkFlowActivityView;
                objucTrack.DSQueryTrack = null;

                // .Value on a header without DocumentNo throws InvalidOperationException, which
                // ends the method through the catch and its message box.
                int DocumentNo = objreturndbmlWMHeader.objdbmlWMHeader.FirstOrDefault().DocumentNo.Value;

                objucWnMInspection.IsEnabledEdit = false;
                objucWnMInspection.LoadInspectionData(rowWMHeader, intPKWMHeaderId, intBusinessProcessId, DocumentNo);

                objucWnMLicense.IsEnabledEdit = false;
                objucWnMLicense.EnableDisablePrintButtonControl(false, false);
                objucWnMLicense.LoadData(rowWMHeader, objdbmlWorkFlow, objdbmlWorkFlowActivityView, objreturndbmlWMHeader.objdbmlWMInspection);

                // The license's valid months come from the first inspection's ValidPeriod, and
                // only when at least one inspection exists.
                if (objreturndbmlWMHeader.objdbmlWMInspection.Count > 0)
                {
                    objucWnMLicense.intValidMonth = Convert.ToInt32(objreturndbmlWMHeader.objdbmlWMInspection.FirstOrDefault().ValidPeriod);
                }

                // The step definition for the current activity; a null result skips the Open, Hold
                // and submit branches even when the activity belongs to this user.
                var objdbmlWorkFlow1 = objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault();
                if (objdbmlWorkFlow1 != null && objdbmlWorkFlowActivityView.FirstOrDefault().UserId == SecurityInfoClient.UserId)
                {
                    objucWnMInspection.intWorkflowId = Convert.ToInt32(objdbmlWorkFlow1.PropertyId);

                    if (objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetOpenStatus())
                    {
                        // Under Open status most grants also need a matching element link for this
                        // business process. For example, the inspection type opens editing only if
                        // the inspection element is linked, while the register type opens it
                        // without any link check.
                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetWnMAttachmentElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            objucAttachment.EnabledControl = true;
                        }

                        if (objdbmlWorkFlow1.PropertyId == CommonHardCodeFunctions.GetInspectionWorkFlowTypeId() && objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetWnMInspectionElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            objucWnMInspection.IsEnabled = true;
                            objucWnMInspection.IsEnabledEdit = true;
                            TabControlMainIndex = 1;                       
                        }

                        if (objdbmlWorkFlow1.PropertyId == CommonHardCodeFunctions.GetRegisterWorkFlowTypeId())
                        {
                            objucWnMInspection.IsEnabled = true;
                            objucWnMInspection.IsEnabledEdit = true;
                            TabControlMainIndex = 1;
                        }

                        if (objdbmlWorkFlow1.PropertyId == CommonHardCodeFunctions.GetCreateWorkFlowTypeId() && objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetWnMHeaderElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            objucWnMInspection.IsEnabled = true;
                            objucWnMInspection.IsEnabledEdit = true; 
                        }

                        if (objdbmlWorkFlow1.PropertyId == CommonHardCodeFunctions.GetBankDetailWorkFlowTypeId() && objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetWnMLicenseAndBankDetailElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            objucWnMLicense.IsEnabled = true;
                            objucWnMLicense.IsEnabledEdit = true;
                            TabControlMainIndex = 2;

                            // At the bank-detail step, printing is enabled only once both the
                            // license number and the issue date have values.
                            if (objucWnMLicense.rowWMHeader.LicenseNo.HasValue && objucWnMLicense.rowWMHeader.LicenseIssueDate.HasValue)
                            {
                                objucWnMLicense.EnableDisablePrintButtonControl(true, true);
                            }
                        }
                        // "Acceptsearch" is applied after the type checks for every Open activity
                        // owned by this user, whatever the step type.
                        objucButtonControl.EnableDisableActions("Acceptsearch");
                    }
                    else if (objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetHoldStatus())
                    {
                        objucButtonControl.EnableDisableActions("holdchangestatus");
                    }
                    else
                    {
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

                // When the button control reports base-edit, attachments open without any
                // element-link check, and the inspection or license section is enabled by step
                // type; the IsEnabledEdit flags are left as they are.
                if (objucButtonControl.IsBaseEdit)
                {
                    objucAttachment.EnabledControl = true;

                    if (objdbmlWorkFlow1 != null && objdbmlWorkFlow1.PropertyId == CommonHardCodeFunctions.GetInspectionWorkFlowTypeId())
                    {
                        objucWnMInspection.IsEnabled = true;
                        TabControlMainIndex = 1;
                    }

                    if (objdbmlWorkFlow1 != null && objdbmlWorkFlow1.PropertyId == CommonHardCodeFunctions.GetBankDetailWorkFlowTypeId())
                    {
                        objucWnMLicense.IsEnabled = true;
                        TabControlMainIndex = 2;
                    }

                }
                else
                {
                    // Without base-edit, attachments are disabled even if the Open branch above
                    // enabled them.
                    objucAttachment.EnabledControl = false;
                }

                // When the header's status equals the final workflow type id, the license section
                // and its print buttons are enabled and the tab index returns to 0, overriding
                // earlier tab choices.
                if (objreturndbmlWMHeader.objdbmlWMHeader.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetFinalWorkFlowTypeId())
                {
                    objucWnMLicense.IsEnabled = true;
                    objucWnMLicense.EnableDisablePrintButtonControl(true, true);
                    TabControlMainIndex = 0;
                }

                isBusy = false;
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Fetches element rights through Agent for the business process and the current activity's
        /// step, and stores them in objdbmlBPWFElementLinkView for the checks in
        /// SetSearchedDocument. On a null result or a non-success status it shows the server's
        /// status text or a fixed message and keeps the old links.
        /// </summary>
        private void RefreshWorkFlowElementLink()
        {
            int WorkFlowId = objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId;
            returndbmlBPWFElementLinkView objreturndbmlBPWFElementLinkView = Agent.ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(intBusinessProcessId, WorkFlowId);
            if (objreturndbmlBPWFElementLinkView != null && objreturndbmlBPWFElementLinkView.objdbmlStatus.StatusId == (int)EnumStatus.Success)
            {
                objdbmlBPWFElementLinkView = objreturndbmlBPWFElementLinkView.objdbmlBPWFElementLinkView;                    
            }
            else
            {
                commonStatic.MessageBoxError(objreturndbmlBPWFElementLinkView != null ? objreturndbmlBPWFElementLinkView.objdbmlStatus.Status : "No result from the server.");  
            }

            // Button actions are reloaded for the current step whether or not the rights fetch
            // succeeded.
            objucButtonControl.EnableDisableActionsPageLoad(intBusinessProcessId, objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId);
        }
        #endregion
    }
}

/*
 * Completion callbacks for asynchronous service calls made by the weights-and-measures stamping
 * and sealing view model, plus three commands bound to its view. Each callback reads e.Result and
 * acts only when the result's objdbmlStatus.StatusId equals EnumStatus.Success. It then stores the
 * data in shared view-model fields such as objdbmlWorkFlowActivityView, objreturndbmlWMHeader and
 * objServerDateTime, and pushes it into the child user controls, the button bar and the workflow
 * control. On a failed status it shows the server's status text. Exceptions are caught and
 * reported through ExceptionHandleClass instead of propagating.
 * ActiveWMHeaderGetByWMHeaderIdCompleted copies objServerDateTime into the new application date,
 * so GetServerDateCompleted must have run first for that date to be the server's.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Common;
using Common.SmartePDSService;
using WnMModule.ChildWindow;
using System.Reflection;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using Microsoft.Practices.Prism.Regions;
using Common.CustomControls;
using Microsoft.Win32;
using Common.ServiceAgent.MasterWCFAgent;

namespace WnMModule.ViewModels.StampingandSealingRegistration
{
    public partial class WeightandMeasuresViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// Handles the result of inserting a workflow activity. The field strSubmitOperation,
        /// lower-cased so "Submit" and "SUBMIT" both match, picks which UI follow-up runs. A value
        /// other than submit, changestatus or release only stores the activity list and refreshes
        /// element links.
        /// </summary>
        private void WorkFlowActivityInsertCompleted(object sender, WorkFlowActivityInsertCompletedEventArgs e)
        {
            try
            {
                returndbmlWorkFlowActivity WorkFlowActivityDetails = e.Result;
                if (WorkFlowActivityDetails != null && WorkFlowActivityDetails.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                {
                    // The returned activity list replaces the shared view.
                    // RefreshWorkFlowElementLink is called before the null check, so it runs even
                    // when the server sent no activity list.
                    objdbmlWorkFlowActivityView = WorkFlowActivityDetails.objdbmlWorkFlowActivity;
                    RefreshWorkFlowElementLink();
                    if (objdbmlWorkFlowActivityView != null)
                    {
                        switch (strSubmitOperation.ToLower())
                        {
                            case "submit":
                                // Closes the submit dialog before the buttons switch to the
                                // post-submit state and the workflow control is re-pointed.
                                ShowSubmitWindow(false);
                                objucButtonControl.EnableDisableActions("submit");
                                // The first activity row is taken as the current one: its
                                // document, workflow, status and user ids move the workflow
                                // control to the new step.
                                this.objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(intBusinessProcessId, objdbmlWorkFlowActivityView.FirstOrDefault().DocId, objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId, objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId, objdbmlWorkFlowActivityView.FirstOrDefault().UserId);
                                commonStatic.MessageBoxInformation("Application Submitted Successfully!");
                                SetRightsAfterChangeStatus();
                                break;
                            case "changestatus":
                                // Unlike submit and release, a status change closes its dialog but
                                // does not re-point the workflow control.
                                ShowChangeStatusWindow(false);
                                // A document put on hold gets the "holdchangestatus" button set;
                                // every other resulting status gets "activechangestatus".
                                if (objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetHoldStatus())
                                    objucButtonControl.EnableDisableActions("holdchangestatus");
                                else
                                    objucButtonControl.EnableDisableActions("activechangestatus");
                                commonStatic.MessageBoxInformation("Application Status Changed Successfully!");
                                SetRightsAfterChangeStatus();
                                break;
                            case "release":
                                objucButtonControl.EnableDisableActions("release");
                                this.objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(intBusinessProcessId, objdbmlWorkFlowActivityView.FirstOrDefault().DocId, objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId, objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId, objdbmlWorkFlowActivityView.FirstOrDefault().UserId);
                                commonStatic.MessageBoxInformation("Application Released Successfully!");
                                SetRightsAfterChangeStatus();
                                break;                      
                        }
                    }
                }
                else
                {
                    // isBusy is cleared only on the failure and exception paths; the success
                    // branches leave it as it was.
                    isBusy = false;
                    commonStatic.MessageBoxError(WorkFlowActivityDetails.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
            }
        }

        /// <summary>
        /// Handles the result of editing a workflow activity, which this screen treats as accepting
        /// the application.
        /// </summary>
        private void WorkFlowActivityEditCompleted(object sender, WorkFlowActivityEditCompletedEventArgs e)
        {
            try
            {
                returndbmlWorkFlowActivity WorkFlowActivityDetails = e.Result;
                if (WorkFlowActivityDetails != null && WorkFlowActivityDetails.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                {
                    objdbmlWorkFlowActivityView = WorkFlowActivityDetails.objdbmlWorkFlowActivity;
                    // The buttons switch to the accepted state before the activity list is checked
                    // for null. The success message below also shows when that list is null.
                    objucButtonControl.EnableDisableActions("accept");
                    if (objdbmlWorkFlowActivityView != null)
                    {
                        // Element links, the workflow control and rights are refreshed only when
                        // an activity list came back.
                        RefreshWorkFlowElementLink();
                        this.objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(intBusinessProcessId, objdbmlWorkFlowActivityView.FirstOrDefault().DocId, objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId, objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId, objdbmlWorkFlowActivityView.FirstOrDefault().UserId);
                        SetRightsAfterChangeStatus();
                    }
                    commonStatic.MessageBoxInformation("Application Accepted Successfully!");
                }
                else
                {
                    isBusy = false;
                    commonStatic.MessageBoxError(WorkFlowActivityDetails.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Loads a searched header. It sets isBusy at the start, and only the failure and exception
        /// paths clear it here.
        /// </summary>
        private void WMHeaderGetByWMHeaderIdCompleted(object sender, WMHeaderGetByWMHeaderIdCompletedEventArgs e)
        {
            try
            {
                isBusy = true;
                returndbmlWMHeader Details = e.Result;

                if (Details != null && Details.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                {
                    objreturndbmlWMHeader = Details;

                    // When the header has more than one address, the last one's id and type are
                    // kept. With one or no addresses, intAddressId and intAddressTypePropId keep
                    // whatever they held before.
                    if (objreturndbmlWMHeader.objdbmlAddress.Count > 1)
                    {
                        intAddressId = objreturndbmlWMHeader.objdbmlAddress.LastOrDefault().AddressId;
                        intAddressTypePropId = objreturndbmlWMHeader.objdbmlAddress.LastOrDefault().AddressTypePropId;
                    }

                    // Both the button states and the element-rights lookup are keyed by the
                    // business process and the workflow id of the header's first activity row.
                    this.objucButtonControl.EnableDisableActionsPageLoad(intBusinessProcessId, objreturndbmlWMHeader.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId);
                    // This agent call returns its result directly instead of through a completion
                    // callback, so rights are known before SetSearchedDocument runs.
                    returndbmlBPWFElementLinkView ElementLinkDetails = Agent.ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(intBusinessProcessId, objreturndbmlWMHeader.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId);
                    if (ElementLinkDetails != null && ElementLinkDetails.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                    {
                        objdbmlBPWFElementLinkView = ElementLinkDetails.objdbmlBPWFElementLinkView;
                    }
                    else
                    {
                        isBusy = false;
                        // A null rights result gets a fixed message because there is no status
                        // text to show.
                        commonStatic.MessageBoxError(ElementLinkDetails != null ? ElementLinkDetails.objdbmlStatus.Status : "No result from the server.");
                    }                    
                    // SetSearchedDocument runs even when the rights lookup failed. In that case
                    // objdbmlBPWFElementLinkView keeps its earlier value.
                    SetSearchedDocument(); 
                }
                else
                {
                    isBusy = false;
                    commonStatic.MessageBoxError(Details.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Turns an existing active header into the starting point of a new application. Data,
        /// inspections and addresses are copied in. Then identity, status, visit, receipt and
        /// license fields are reset, and LinkId points back to the source header.
        /// </summary>
        private void ActiveWMHeaderGetByWMHeaderIdCompleted(object sender, ActiveWMHeaderGetByWMHeaderIdCompletedEventArgs e)
        {
            try
            {
                returndbmlWMHeader Details = e.Result;

                if (Details != null && Details.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                {
                    // Settings are added and controls disabled before any data is copied into the
                    // bound row.
                    AddSettings();
                    EnableControl = false;
                    objreturndbmlWMHeader = Details;
                    // The first returned header is copied field by field into rowWMHeader, and its
                    // inspections into the inspection control's list.
                    GeneralColl<dbmlWMHeader>.CopyObject(objreturndbmlWMHeader.objdbmlWMHeader.FirstOrDefault(), rowWMHeader);
                    GeneralColl<dbmlWMInspection>.CopyCollection(objreturndbmlWMHeader.objdbmlWMInspection, objucWnMInspection.listInspection);
                    // The document number is read from the source header here, because
                    // rowWMHeader.DocumentNo is set to 0 further down.
                    int intDocumentNo = objreturndbmlWMHeader.objdbmlWMHeader.FirstOrDefault().DocumentNo.Value;
                    intPKWMHeaderId = objreturndbmlWMHeader.objdbmlWMHeader.FirstOrDefault().WMHeaderId;
                    objucWnMInspection.IsAddInspection = true;
                    objucWnMInspection.IsEnabledEdit = false;
                    // The inspection control is loaded with the source header id and document
                    // number while the copied fields still describe the old record.
                    objucWnMInspection.LoadInspectionData(rowWMHeader, intPKWMHeaderId, intBusinessProcessId, intDocumentNo);
                    objucWnMLicense.IsEnabledEdit = false;
                    objucWnMLicense.LoadData(rowWMHeader, objdbmlWorkFlow, objdbmlWorkFlowActivityView, objreturndbmlWMHeader.objdbmlWMInspection);

                    // Late fees are computed from the source header id and its original
                    // application date. This happens before ApplicationDate is replaced by the
                    // server date on the next line, so the fee reflects the old date.
                    rowWMHeader.OtherCharges = this.Agent.CalulateLateFeesForStampingSealing(intPKWMHeaderId, Convert.ToDateTime(objreturndbmlWMHeader.objdbmlWMHeader.FirstOrDefault().ApplicationDate));
                    rowWMHeader.ApplicationDate = this.objServerDateTime;
                    // Zero document number, unique id, status and reference id mark the row as a
                    // new application. LinkId alone keeps the source header id.
                    rowWMHeader.DocumentNo = 0;
                    rowWMHeader.LinkId = objreturndbmlWMHeader.objdbmlWMHeader.FirstOrDefault().WMHeaderId;
                    rowWMHeader.RefWMHeaderId = 0;
                    rowWMHeader.WMUniqueId = 0;
                    rowWMHeader.StatusPropertyId = 0;

                    // For any process other than the tank-lorry alteration form, the grand total
                    // is rebuilt from the copied inspections: amounts 100 and 250 give 350. With
                    // no inspections it stays null. The tank-lorry form keeps the copied total.
                    if (intBusinessProcessId != (int)EnumValueMaping.FormCodeforAlteration.TankLorryFormBPIdforAlt)
                    {
                        rowWMHeader.GrandTotal = null;
                        if (objucWnMInspection.listInspection.Count > 0 && objucWnMInspection.listInspection != null)
                        {
                            rowWMHeader.GrandTotal = objucWnMInspection.listInspection.Sum(Item => Item.Amount);
                        }
                    }
                    // Visit and inspection details are cleared so the new application starts
                    // without the previous inspection visit.
                    rowWMHeader.VisitDate = null;
                    rowWMHeader.VisitTime = null;
                    rowWMHeader.InspectionEmpId = null;
                    rowWMHeader.InspectionRemark = null;

                    // For the tank-lorry alteration form, capacity becomes the sum of compartment
                    // capacities: compartments of 5000 and 3000 give 8000. Other processes keep
                    // the copied capacity.
                    if (intBusinessProcessId == (int)EnumValueMaping.FormCodeforAlteration.TankLorryFormBPIdforAlt)
                    {
                        if (objucWnMInspection.listInspection.Count > 0 && objucWnMInspection.listInspection != null)
                        {
                            rowWMHeader.Capacity = objucWnMInspection.listInspection.Sum(Item => Item.CompartmentCapacity);
                        }
                    }

                    // Receipt and license fields are cleared on the row, so the new application
                    // carries no receipt or license of its own yet.
                    rowWMHeader.ReceiptDate = null;
                    rowWMHeader.ReceiptNo =null;
                    rowWMHeader.ReceiptRemark = null;
                    rowWMHeader.LicenseNo = null;
                    rowWMHeader.LicenseYear = null;
                    rowWMHeader.LicenseRemark = null;
                    rowWMHeader.LicenseIssueDate = null;
                    rowWMHeader.LicenseValidity = null;

                    // The previous license number, issue date and validity are still shown in the
                    // inspection control. They are read from the source header, because
                    // rowWMHeader's license fields were just cleared.
                    objucWnMInspection.txtLicenseNo.Text = Convert.ToString(objreturndbmlWMHeader.objdbmlWMHeader.FirstOrDefault().LicenseNo);
                    objucWnMInspection.dtIssue.EditValue = objreturndbmlWMHeader.objdbmlWMHeader.FirstOrDefault().LicenseIssueDate;
                    objucWnMInspection.dtValidate.EditValue = objreturndbmlWMHeader.objdbmlWMHeader.FirstOrDefault().LicenseValidity;

                    // Both address controls are flagged as holding searched addresses before their
                    // rows are assigned.
                    objucApplicantAddress.blnIsSearchedAddress = true;
                    objucFirmAddress.blnIsSearchedAddress = true;

                    // The applicant address is the one with the present-address type. If none
                    // exists, the control keeps its current row.
                    if (objreturndbmlWMHeader.objdbmlAddress.FirstOrDefault(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetPresentAddressTypeId()) != null)
                    {
                        objucApplicantAddress.objdbmlAddressRow = objreturndbmlWMHeader.objdbmlAddress.FirstOrDefault(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetPresentAddressTypeId());
                        // The address id is zeroed so the row no longer carries the source
                        // record's address id.
                        objucApplicantAddress.objdbmlAddressRow.AddressId = 0;
                    }

                    // The firm address is picked by the FPS address type, with the same rules as
                    // the applicant address.
                    if (objreturndbmlWMHeader.objdbmlAddress.FirstOrDefault(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetFPSAddressTypeId()) != null)
                    {
                        objucFirmAddress.objdbmlAddressRow = objreturndbmlWMHeader.objdbmlAddress.FirstOrDefault(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetFPSAddressTypeId());
                        objucFirmAddress.objdbmlAddressRow.AddressId = 0;
                    }

                }
                else
                {
                    isBusy = false;
                    commonStatic.MessageBoxError(Details.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Stores the SMS log result. Unlike most other callbacks here, neither the failure path
        /// nor the exception path touches isBusy.
        /// </summary>
        private void SMSLogGetByBPIdDocIdSMSNoCompleted(object sender, SMSLogGetByBPIdDocIdSMSNoCompletedEventArgs e)
        {
            try
            {
                returndbmlSMS retrundbmlsms = e.Result;

                if (retrundbmlsms != null && retrundbmlsms.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                {
                    objreturndbmlSMS = retrundbmlsms;
                }
                else
                {
                    commonStatic.MessageBoxError(retrundbmlsms.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        
        /// <summary>
        /// Stores the server's current date-time with no status check or exception handling. The
        /// value later becomes the application date of a copied application.
        /// </summary>
        private void GetServerDateCompleted(object sender, GetServerDateCompletedEventArgs e)
        {
            objServerDateTime = e.Result;
        }

        /// <summary>
        /// Stores report view data for the current header in objreturndbmlWMHeaderViewForReport.
        /// </summary>
        private void WMHeaderViewForReportGetByWMHeaderIdCompleted(object sender, WMHeaderViewForReportGetByWMHeaderIdCompletedEventArgs e)
        {
            try
            {
                returndbmlWMHeaderViewForReport objMasterData = e.Result;
                if (objMasterData != null && objMasterData.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                {
                    objreturndbmlWMHeaderViewForReport = objMasterData;

                    if (objreturndbmlWMHeaderViewForReport != null && objreturndbmlWMHeaderViewForReport.objdbmlWMHeaderViewForReport.Count > 0 && objreturndbmlWMHeaderViewForReport.objdbmlWMInspectionView.Count > 0)
                    {
                    }
                }
                else
                {
                    commonStatic.MessageBoxError(objMasterData.objdbmlStatus.Status);
                }

            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Fills applicant and firm details from a search by applicant registration number.
        /// </summary>
        private void WMHeaderGetByApplicantRegNoCompleted(object sender, WMHeaderGetByApplicantRegNoCompletedEventArgs e)
        {
            try
            {
                // This local variable hides the field of the same name, so this search never
                // changes objreturndbmlWMHeader.
                returndbmlWMHeader objreturndbmlWMHeader = e.Result;
                if (objreturndbmlWMHeader != null && objreturndbmlWMHeader.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                {
                    if (objreturndbmlWMHeader.objdbmlWMHeader.Count > 0 && objreturndbmlWMHeader != null)
                    {
                        // Prerequisite data loads only on the first successful search; clearing
                        // the flag stops later searches from reloading it.
                        if (IsLoadPreData)
                        {
                            LoadPreRequiredData();
                            IsLoadPreData = false;
                        }

                        objucApplicantAddress.blnIsSearchedAddress = true;
                        objucFirmAddress.blnIsSearchedAddress = true;

                        // Only identity and contact fields of the first returned header are
                        // copied. Other fields of rowWMHeader keep their current values.
                        rowWMHeader.ApplicationDate = objreturndbmlWMHeader.objdbmlWMHeader.FirstOrDefault().ApplicationDate;
                        rowWMHeader.ApplicantName = objreturndbmlWMHeader.objdbmlWMHeader.FirstOrDefault().ApplicantName;
                        rowWMHeader.ApplicantNameHindi = objreturndbmlWMHeader.objdbmlWMHeader.FirstOrDefault().ApplicantNameHindi;
                        rowWMHeader.FirmName = objreturndbmlWMHeader.objdbmlWMHeader.FirstOrDefault().FirmName;
                        rowWMHeader.FirmNameHindi = objreturndbmlWMHeader.objdbmlWMHeader.FirstOrDefault().FirmNameHindi;
                        rowWMHeader.NatureOfBussinessId = objreturndbmlWMHeader.objdbmlWMHeader.FirstOrDefault().NatureOfBussinessId;
                        rowWMHeader.EmailId = objreturndbmlWMHeader.objdbmlWMHeader.FirstOrDefault().EmailId;
                        rowWMHeader.PhoneNo = objreturndbmlWMHeader.objdbmlWMHeader.FirstOrDefault().PhoneNo;
                        // Addresses are chosen by type id. When a type is absent, FirstOrDefault
                        // yields null and that null becomes the control's row.
                        objucApplicantAddress.objdbmlAddressRow = objreturndbmlWMHeader.objdbmlAddress.Where(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetPresentAddressTypeId()).FirstOrDefault();
                        objucFirmAddress.objdbmlAddressRow = objreturndbmlWMHeader.objdbmlAddress.Where(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetFPSAddressTypeId()).FirstOrDefault();
                    }
                    else
                    {
                        // An empty header list leaves every field unchanged and only tells the
                        // user no record was found.
                        commonStatic.MessageBoxInformation("Record not found");
                    }
                }

                else
                {
                    isBusy = false;
                    commonStatic.MessageBoxError(objreturndbmlWMHeader.objdbmlStatus.Status);
                }
            }

            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Raising PropertyChanged lets bound controls follow changes to IsChecked.
        /// </summary>
        public bool IsChecked { get { return this._IsChecked; } set { this._IsChecked = value; this.RaisePropertyChanged("IsChecked"); } }
        /// <summary>
        /// Bound to the renewal check box being checked. The command parameter only needs to be
        /// non-null; its value is not used.
        /// </summary>
        public ICommand cmdCheckedRenewal { get; private set; }
       void oncmdCheckedRenewal(object obj)
        {
            try
            {
                if (obj != null)
                {
                     // Which renewal controls appear depends on the current business process.
                     objucWnMInspection.SetShowRenewalControl(intBusinessProcessId);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Counterpart of cmdCheckedRenewal: hides the renewal controls when the box is unchecked.
        /// </summary>
        public ICommand cmdUncheckedRenewal { get; private set; }
        void oncmdUncheckedRenewal(object obj)
        {
            try
            {
                if (obj != null)
                {
                    objucWnMInspection.SetHideRenewalControl();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        public ICommand cmdGetData { get; private set; }
        /// <summary>
        /// Starts a lookup of dealer, manufacturer or repairer details by the registration number
        /// typed into rowWMHeader.
        /// </summary>
        void oncmdGetData(object obj)
        {
            try
            {
                // With no bound row, the command does nothing and shows no message.
                if (rowWMHeader != null)
                {
                    if (rowWMHeader.ApplicantRegNo != null)
                    {
                        // The registration number is converted to int before the call. The result
                        // arrives later in
                        // DealerManufecturerRepairerViewGetByApplicantRegNoCompleted.
                        Agent.DealerManufecturerRepairerViewGetByApplicantRegNo(Convert.ToInt32(rowWMHeader.ApplicantRegNo), DealerManufecturerRepairerViewGetByApplicantRegNoCompleted);
                    }
                    else
                    {
                        commonStatic.MessageBoxInformation("Please enter Registration No.");
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
    }
}

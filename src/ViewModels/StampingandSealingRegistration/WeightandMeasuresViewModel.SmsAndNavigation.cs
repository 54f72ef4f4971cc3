/*
 * Builds one outgoing SMS or mail log record for the current weights-and-measures document and
 * hands it to the service agent, and serves as the Prism region-navigation handler for this view
 * model. SMSInsert reads state shared across the partial class: the loaded SMS template
 * (objreturndbmlSMS), the header row and saved header, the server time and intBusinessProcessId.
 * OnNavigatedTo sets intBusinessProcessId and CurrentItem from the navigation parameters and then
 * calls InitializeCommands. The SMS code relies on that, and on the header and template already
 * being loaded, before it runs. ConfirmNavigationRequest and IsNavigationTarget decide whether
 * Prism may leave this view or reuse this instance.
 */
#region NameSpaces

using System;
using System.Linq;
using Common;
using Microsoft.Practices.Prism.Commands;
using System.Collections.ObjectModel;
using System.Windows.Controls;

using System.Windows;
using System.IO;
using System.Reflection;
using DevExpress.Xpf.Grid;
using DevExpress.XtraReports.UI;
using Common.SmartePDSService;
using Microsoft.Practices.Prism.Regions;
using GalaSoft.MvvmLight.Messaging;
using DevExpress.Xpf.RichEdit;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using System.Net.Mail;
using Common.ServiceAgent.MasterWCFAgent;
using System.Data;
using System.Data.Services.Client;
using DevExpress.Xpf.Core;
using Microsoft.Win32;

#endregion
namespace WnMModule.ViewModels.StampingandSealingRegistration
{
    public partial class WeightandMeasuresViewModel : VMbase, IConfirmNavigationRequest
    {

        # region Defination

        /// <summary>
        /// Only the first template in objreturndbmlSMS.objdbmlSMS is examined, and at most one log
        /// record is sent per call. Which of the four template numbers it matches picks the
        /// recipient, the message text and whether the record is flagged as SMS or Mail.
        /// </summary>
        private void SMSInsert()
        {
            try
            {
                // With no template loaded the method does nothing, so nothing is logged or shown.
                if (objreturndbmlSMS.objdbmlSMS.Count >0 )
                {
                    // The four checks below are separate ifs filling the same record, so if two
                    // helper values were equal the later branch would overwrite the earlier one's
                    // fields. If none match, the record is still sent with its default field
                    // values.
                    ObservableCollection<dbmlSMSLog> objdbmlSMSLog = new ObservableCollection<dbmlSMSLog>();
                    dbmlSMSLog objdbmlSMSLog1 = new dbmlSMSLog();
                    ObservableCollection<dbmlSMS> objdbmlSMS = new ObservableCollection<dbmlSMS>();
                    
                    // Visit-officer notice: the recipient is the inspecting employee, fetched by
                    // InspectionEmpId, not the applicant.
                    if (objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNo == CommonHardCodeFunctions.GetSMSForVisitOfficer())
                    {
                        if (objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNo != null)
                        {
                            returndbmlEmployee objreturndbmlEmployee = Agent.EmployeeGetByEmployeeId((int)rowWMHeader.InspectionEmpId);
                            // StatusId 1 marks a successful lookup; on any other status the
                            // lookup's status is shown and no notice is logged.
                            if (objreturndbmlEmployee != null && objreturndbmlEmployee.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                            {
                                // Kept in the returndbmlEmployee field, whose first employee
                                // supplies the name, mobile number and email used below.
                                returndbmlEmployee = objreturndbmlEmployee;
                            }
                            else
                            {
                                // Returning here skips the insert entirely, so a failed employee
                                // lookup logs no notice at all.
                                commonStatic.MessageBoxError(objreturndbmlEmployee != null ? objreturndbmlEmployee.objdbmlStatus.Status : "No result from the server.");
                                return;
                            }
                            // SMSLogId 0 leaves the new id to the insert. DocId and DocDetailId
                            // both take the saved header's WMHeaderId, in this branch and in the
                            // others.
                            objdbmlSMSLog1.SMSLogId = 0;
                            objdbmlSMSLog1.BPId = intBusinessProcessId;
                            objdbmlSMSLog1.DocId = objreturndbmlWMHeader.objdbmlWMHeader.FirstOrDefault().WMHeaderId;
                            objdbmlSMSLog1.DocDetailId = objreturndbmlWMHeader.objdbmlWMHeader.FirstOrDefault().WMHeaderId;
                            objdbmlSMSLog1.SMSNo = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNo;
                            objdbmlSMSLog1.SMSNatureId = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNatureId;
                            objdbmlSMSLog1.SMSPriorityId = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSPriorityId;
                            objdbmlSMSLog1.SMSMSG = "Hello, " + returndbmlEmployee.objdbmlEmployee.FirstOrDefault().EmployeeName + " you have a task for field verification. Login to MELSAVIO System and check the details.";
                            objdbmlSMSLog1.MobileNo = Convert.ToDecimal(returndbmlEmployee.objdbmlEmployee.FirstOrDefault().MobileNo);
                            objdbmlSMSLog1.Email = returndbmlEmployee.objdbmlEmployee.FirstOrDefault().Emailid;
                            objdbmlSMSLog1.OutSend = "Out";
                            objdbmlSMSLog1.Flag = "SMS";
                            objdbmlSMSLog1.SendDateTime = objServerDateTime;
                            objdbmlSMSLog1.OutDateTime = objServerDateTime;
                        }

                    }
                    // Applicant notice: recipient details come from the on-screen header row
                    // instead of an employee record.
                    if (objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNo == CommonHardCodeFunctions.GetSMSForApplicantRegistrationNo())
                    {
                        if (objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNo != null)
                        {
                            objdbmlSMSLog1.SMSLogId = 0;
                            objdbmlSMSLog1.BPId = intBusinessProcessId;
                            objdbmlSMSLog1.DocId = objreturndbmlWMHeader.objdbmlWMHeader.FirstOrDefault().WMHeaderId;
                            objdbmlSMSLog1.DocDetailId = objreturndbmlWMHeader.objdbmlWMHeader.FirstOrDefault().WMHeaderId;
                            objdbmlSMSLog1.SMSNo = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNo;
                            objdbmlSMSLog1.SMSNatureId = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNatureId;
                            objdbmlSMSLog1.SMSPriorityId = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSPriorityId;
                            // The text embeds ApplicantName and ApplicantRegNo from the header
                            // row, with a newline before the second sentence.
                            objdbmlSMSLog1.SMSMSG = rowWMHeader.ApplicantName + " Your firm has been registered with us bearing No. " + rowWMHeader.ApplicantRegNo + "\n Requested to quote the Registration Number in all future communications";
                            objdbmlSMSLog1.MobileNo = Convert.ToDecimal(rowWMHeader.PhoneNo);
                            objdbmlSMSLog1.Email = rowWMHeader.EmailId;
                            objdbmlSMSLog1.OutSend = "Out";
                            objdbmlSMSLog1.Flag = "SMS";
                            objdbmlSMSLog1.SendDateTime = objServerDateTime;
                            objdbmlSMSLog1.OutDateTime = objServerDateTime;
                        }

                    }
                    // Certificate mail branch: the only one that sets Flag to "Mail", attaches a
                    // file name and sets IsMailSent.
                    if (objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNo == CommonHardCodeFunctions.GetForMailType())
                    {
                        if (objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNo != null)
                        {
                            objdbmlSMSLog1.SMSLogId = 0;
                            objdbmlSMSLog1.BPId = intBusinessProcessId;
                            objdbmlSMSLog1.DocId = objreturndbmlWMHeader.objdbmlWMHeader.FirstOrDefault().WMHeaderId;
                            objdbmlSMSLog1.DocDetailId = objreturndbmlWMHeader.objdbmlWMHeader.FirstOrDefault().WMHeaderId;
                            objdbmlSMSLog1.SMSNo = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNo;
                            objdbmlSMSLog1.SMSNatureId = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNatureId;
                            objdbmlSMSLog1.SMSPriorityId = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSPriorityId;
                            // The message body is set only when the cached business-process list
                            // is non-empty. The process name is taken from the entry whose id
                            // equals intBusinessProcessId.
                            if (commonStatic.dbmlBusinessProcessList.Count > 0)
                            {
                                objdbmlSMSLog1.SMSMSG = "Dear Customer,\n Find attached the License for " + commonStatic.dbmlBusinessProcessList.Where(Item => Item.BusinessProcessId == intBusinessProcessId).FirstOrDefault().BusinessProcessName + " bearing No." + objreturndbmlWMHeader.objdbmlWMHeader.FirstOrDefault().ApplicantRegNo + "  issued against your request application No " + objreturndbmlWMHeader.objdbmlWMHeader.FirstOrDefault().DocumentNo + " This is a digitally signed document.For any queries please contact..";
                            }
                            objdbmlSMSLog1.MobileNo = Convert.ToDecimal(rowWMHeader.PhoneNo);
                            objdbmlSMSLog1.Email = rowWMHeader.EmailId;
                            objdbmlSMSLog1.OutSend = "Out";
                            objdbmlSMSLog1.Flag = "Mail";
                            objdbmlSMSLog1.SendDateTime = objServerDateTime;
                            objdbmlSMSLog1.OutDateTime = objServerDateTime;
                            // The attachment name joins the process id and document id, e.g.
                            // process 5 and DocId 42 give "WMCertificate_5_42.pdf". Only this name
                            // is stored, not a folder.
                            string Path = "WMCertificate_" + intBusinessProcessId + "_" + Convert.ToString(objdbmlSMSLog1.DocId) + ".pdf";
                            objdbmlSMSLog1.FilePath = Path;
                            // IsMailSent is only ever set to true here and never cleared in this
                            // method.
                            IsMailSent = true;
                        }
                    }
                    // Licence-sent SMS: the text quotes the licence number, issue date and
                    // validity from the header row.
                    if (objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNo == CommonHardCodeFunctions.GetSMSForMailSentType())
                    {
                        if (objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNo != null)
                        {
                            objdbmlSMSLog1.SMSLogId = 0;
                            objdbmlSMSLog1.BPId = intBusinessProcessId;
                            objdbmlSMSLog1.DocId = objreturndbmlWMHeader.objdbmlWMHeader.FirstOrDefault().WMHeaderId;
                            objdbmlSMSLog1.DocDetailId = objreturndbmlWMHeader.objdbmlWMHeader.FirstOrDefault().WMHeaderId;
                            objdbmlSMSLog1.SMSNo = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNo;
                            objdbmlSMSLog1.SMSNatureId = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNatureId;
                            objdbmlSMSLog1.SMSPriorityId = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSPriorityId;
                            objdbmlSMSLog1.SMSMSG = "Your digitally signed Licence No. " + rowWMHeader.LicenseNo + " dated " + rowWMHeader.LicenseIssueDate + " has been sent to your registered email. License valid till " + rowWMHeader.LicenseValidity;
                            objdbmlSMSLog1.MobileNo = Convert.ToDecimal(rowWMHeader.PhoneNo);
                            objdbmlSMSLog1.Email = rowWMHeader.EmailId;
                            objdbmlSMSLog1.OutSend = "Out";
                            objdbmlSMSLog1.Flag = "SMS";
                            objdbmlSMSLog1.SendDateTime = objServerDateTime;
                            objdbmlSMSLog1.OutDateTime = objServerDateTime;
                        }
                    }
                    // The outgoing payload carries exactly this one log record.
                    objdbmlSMSLog.Add(objdbmlSMSLog1);
                    objreturndbmlSMS.objdbmlSMSLog = objdbmlSMSLog;
                    // The template list is swapped for an empty collection before sending. Because
                    // this is the shared field, a later SMSInsert call finds Count 0 and does
                    // nothing until a template is loaded again.
                    objreturndbmlSMS.objdbmlSMS = objdbmlSMS;
                    dbmlStatus objdbmlStatus = Agent.SMSLogInsert(objreturndbmlSMS);
                    // Success needs no further action. Any other status is shown to the user, and
                    // nothing is retried.
                    if (objdbmlStatus != null && objdbmlStatus.StatusId == (int)EnumStatus.Success)
                    {
                    }
                    else
                    {
                        commonStatic.MessageBoxError(objdbmlStatus.Status);
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception in building or sending, including a number conversion that fails,
                // ends here. It reports the assembly, class and method names with the exception
                // message.
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }


    #region [ Properties ]

        /// <summary>
        /// Unlike the query property below, setting the client raises no change notification.
        /// </summary>
        public DataServiceContext DSClient
        {
            get { return _DSClient; }
            set
            {
                _DSClient = value;
            }
        }
        /// <summary>
        /// Setting this raises a change notification, so anything bound to it picks up the new
        /// query.
        /// </summary>
        public DataServiceQuery DSNatureOfBussiGetAll
        {
            get { return this._DSNatureOfBussiGetAll; }
            set
            {
                this._DSNatureOfBussiGetAll = value;
                this.RaisePropertyChanged("DSNatureOfBussiGetAll");
            }
        }
       
        #endregion
        /// <summary>
        /// The client is assigned before the query so the data-service context exists when the
        /// nature-of-business collection is fetched for its fixed business-process id.
        /// </summary>
        private void NatureOfBussinessGetAll()
        {
            DSClient = Agent.GetDataServiceClient();
            DSNatureOfBussiGetAll = Agent.DSMasterCollectionGetByBusinessProcessId(CommonHardCodeFunctions.GetNatureOfBussinessBPId()) as DataServiceQuery;
        }

        /// <summary>
        /// Read-only. The view subscribes to it to show the confirmation raised in
        /// ConfirmNavigationRequest.
        /// </summary>
        public IInteractionRequest NavigationInteractionRequest
        {
            get { return navigationInteractionRequest; }
        }

        /// <summary>
        /// When false, navigation away proceeds without asking.
        /// </summary>
        public bool ConfirmNavigation
        {
            get { return _confirmNavigation; }
            set
            {
                _confirmNavigation = value;
                RaisePropertyChanged(() => ConfirmNavigation);
            }


        }

        /// <summary>
        /// Prism calls this before leaving the view, and navigation continues only when
        /// continuationCallback receives true.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (!ConfirmNavigation)
            {
                continuationCallback(true);
                return;
            }
            // The callback runs after the dialog closes, and the user's Confirmed answer decides
            // whether the navigation goes ahead.
            this.navigationInteractionRequest.Raise(
             new Confirmation { Content = "Proceed with navigation?", Title = "Confirm Navigation" },
             c => continuationCallback(c.Confirmed));
        }

        /// <summary>
        /// Returning true lets Prism reuse this instance instead of creating a new view. That
        /// happens only when CurrentItem is set and has the requested business-process id.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            bool navTarget = false;
            // A missing parameter converts to 0 below, which matches only a CurrentItem whose id
            // is 0.
            var id = navigationContext.Parameters["BusinessProcessId"];
            if (CurrentItem != null && CurrentItem.BusinessProcessId == Convert.ToInt32(id))
            {
                navTarget = true;
            }
            return navTarget;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {

        }

        /// <summary>
        /// Nothing is set up when the BusinessProcessId parameter is missing or empty.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            var id = navigationContext.Parameters["BusinessProcessId"];

            if (!string.IsNullOrEmpty(id))
            {
                isBusy = true;

                int intId;
                // TryParse leaves intId at 0 if the text is not a whole number.
                int.TryParse(id, out intId);

                intBusinessProcessId = intId;
                // DocId is optional and defaults to 0 when absent.
                intNavWMHeaderId = String.IsNullOrEmpty(navigationContext.Parameters["DocId"]) ? 0 : Convert.ToInt32(navigationContext.Parameters["DocId"]);
                // CurrentItem comes from the cached business-process list, so that list must
                // already be filled for the title code below to read it.
                CurrentItem = commonStatic.dbmlBusinessProcessList.Where(item => item.BusinessProcessId == Convert.ToInt32(id)).FirstOrDefault();
                // The title prefers both languages: Hindi "A" and English "B" give "A / B". With
                // only one set, that one is used, and with neither, BusinessProcessName is used.
                if (!string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(CurrentItem.ViewTitle))
                {
                    ViewTitle = Convert.ToString(CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(CurrentItem.ViewTitle);
                }
                else
                {
                    ViewTitle = !string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) ? Convert.ToString(CurrentItem.ViewTitleHindi) : !string.IsNullOrEmpty(CurrentItem.ViewTitle) ? Convert.ToString(CurrentItem.ViewTitle) : CurrentItem.BusinessProcessName;
                }

                // Raised explicitly so bindings on CurrentItem refresh before the commands are set
                // up.
                RaisePropertyChanged("CurrentItem");
                InitializeCommands();
            }
        }

        /// <summary>
        /// An item counts as last when its Sequence equals the highest Sequence in objdbmlWorkFlow.
        /// With sequences 1, 2, 3 only the item with 3 qualifies, and if two items share the
        /// maximum both qualify.
        /// </summary>
        private bool IsLastWorkFlowSequence(dbmlWorkFlow itm)
        {
            return itm.Sequence == objdbmlWorkFlow.Max(seq => seq.Sequence).Value;
        }
        #endregion
    }
}

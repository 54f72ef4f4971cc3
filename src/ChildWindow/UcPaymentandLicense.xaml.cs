/*
 * A WPF user control for recording the payment receipt and license issue details of one header
 * record. LoadData hands in the header, workflow activities and inspection list, and the control
 * is its own DataContext, so its properties raise PropertyChanged for the view's bindings. cmdEdit
 * takes a snapshot of the header into rowGlobalWMHeader and fills in default dates and a computed
 * validity, and cmdCancel copies the snapshot back. cmdSave validates through CheckValidate, asks
 * the service for a duplicate-receipt status, then sends the header, inspections and a stamped
 * workflow activity and reloads from the reply. Leaving the issue date box recomputes validity
 * with the same per-form rule.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Commands;
using System.Collections.ObjectModel;
using System.Windows.Input;

using Common;
using Common.SmartePDSService;
using Common.ServiceAgent;

namespace WnMModule.ChildWindow
{
    public partial class UcPaymentandLicense : UserControl, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Service agent used only by oncmdSave, first for the duplicate-receipt status and then
        /// for the payment edit call; it is created with the control, so every save goes through
        /// this one instance.
        /// </summary>
        private Common.ServiceAgent.MasterWCFAgent.MasterWCFagent Agent = new Common.ServiceAgent.MasterWCFAgent.MasterWCFagent();

        Common.CustomControls.ucReportViewerView objucReportViewerView;
        Common.CustomControls.ucPresentAddress objucApplicantAddress = new Common.CustomControls.ucPresentAddress();
        Common.CustomControls.ucPresentAddress objucFirmAddress = new Common.CustomControls.ucPresentAddress();
        /// <summary>
        /// Used here only to hold listInspection between LoadData, which sets it, and oncmdSave,
        /// which sends it with the header.
        /// </summary>
        ucWnMInspectionView objucWnMInspectionView = new ucWnMInspectionView();

        returndbmlWMHeader objreturndbmlWMHeader;

        /// <summary>
        /// Set true by oncmdEdit and back to false by a successful save or by cancel.
        /// </summary>
        public bool IsEdit = false;
        /// <summary>
        /// Selects the validity rule in oncmdEdit, dtIssue_LostFocus and CheckValidate: two years
        /// for the renewal, others-alteration and tank lorry form codes, intValidMonth months for
        /// the auto taxi meter codes, one year for any other value.
        /// </summary>
        public int intBPId;
        /// <summary>
        /// Months added to the issue date for auto taxi meter forms. At the default 0 the computed
        /// validity is the issue date minus one day; with 12, an issue on the 10th of a month gives
        /// validity on the 9th of that month a year later.
        /// </summary>
        public int intValidMonth = 0;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        dbmlWMHeader _rowWMHeader;
        /// <summary>
        /// The setter raises a change notification, so bindings pick up the new object when
        /// LoadData or a successful save replaces it; changes to the header's own fields are not
        /// announced by this control.
        /// </summary>
        public dbmlWMHeader rowWMHeader
        {
            get { return _rowWMHeader; }
            set { _rowWMHeader = value; RaisePropertyChanged("rowWMHeader"); }
        }

        dbmlWMHeader _rowGlobalWMHeader;
        /// <summary>
        /// Snapshot of the header taken by oncmdEdit and copied back by oncmdCancel; its setter
        /// raises no notification.
        /// </summary>
        public dbmlWMHeader rowGlobalWMHeader
        {
            get { return _rowGlobalWMHeader; }
            set { _rowGlobalWMHeader = value; }
        }

        ObservableCollection<dbmlWorkFlowActivityView> _objdbmlWorkFlowActivityView;
        /// <summary>
        /// Workflow activities for the record; oncmdSave edits only the first item in place before
        /// sending the list, then takes the server's returned list in its place.
        /// </summary>
        public ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView
        {
            get { return _objdbmlWorkFlowActivityView; }
            set { _objdbmlWorkFlowActivityView = value; }
        }

        ObservableCollection<dbmlWorkFlow> _objdbmlWorkFlow;
        public ObservableCollection<dbmlWorkFlow> objdbmlWorkFlow
        {
            get { return _objdbmlWorkFlow; }
            set { _objdbmlWorkFlow = value; }
        }

        /// <summary>
        /// Starts from SecurityInfoClient.DateFormat when the control is created; later changes to
        /// that source are not picked up.
        /// </summary>
        string _dateFormat = SecurityInfoClient.DateFormat;
        public string dateFormat
        {
            get
            {
                return _dateFormat;
            }
            set
            {
                _dateFormat = value;
                RaisePropertyChanged("dateFormat");
            }
        }

        bool _IsEnablebtnPrintReceipt = false;
        public bool IsEnablebtnPrintReceipt
        {
            get
            {
                return _IsEnablebtnPrintReceipt;
            }
            set
            {
                _IsEnablebtnPrintReceipt = value;
                RaisePropertyChanged("IsEnablebtnPrintReceipt");
            }
        }

        bool _IsEnablebtnPrintLicense = false;
        public bool IsEnablebtnPrintLicense
        {
            get
            {
                return _IsEnablebtnPrintLicense;
            }
            set
            {
                _IsEnablebtnPrintLicense = value;
                RaisePropertyChanged("IsEnablebtnPrintLicense");
            }
        }

        bool _IsEnabledBtnEdit = false;
        public bool IsEnabledBtnEdit
        {
            get
            {
                return _IsEnabledBtnEdit;
            }
            set
            {
                _IsEnabledBtnEdit = value;
                RaisePropertyChanged("IsEnabledBtnEdit");
            }
        }

        bool _IsEnabledBtnSave = false;
        public bool IsEnabledBtnSave
        {
            get
            {
                return _IsEnabledBtnSave;
            }
            set
            {
                _IsEnabledBtnSave = value;
                RaisePropertyChanged("IsEnabledBtnSave");
            }
        }

        bool _IsEnabledBtnCancel = false;
        public bool IsEnabledBtnCancel
        {
            get
            {
                return _IsEnabledBtnCancel;
            }
            set
            {
                _IsEnabledBtnCancel = value;
                RaisePropertyChanged("IsEnabledBtnCancel");
            }
        }

        /// <summary>
        /// Both branches leave the fields disabled; true enables only the Edit button, false
        /// disables Edit, Save and Cancel. The getter and setter raise no notification for this
        /// property itself.
        /// </summary>
        bool _IsEnabledEdit = false;
        public bool IsEnabledEdit
        {
            get
            {
                return _IsEnabledEdit;
            }
            set
            {
                _IsEnabledEdit = value;
                if (_IsEnabledEdit)
                {
                    EnableDisableButtonControl(true, false, false);
                    this.EnableControl = false;
                }
                else
                {
                    EnableDisableButtonControl(false, false, false);
                    this.EnableControl = false;
                }
            }
        }

        bool _IsLicenseDetail = false;
        /// <summary>
        /// Set true by oncmdEdit and not cleared anywhere here; CheckValidate checks the date
        /// fields only while this or IsBankDetail is true.
        /// </summary>
        public bool IsLicenseDetail
        {
            get
            {
                return _IsLicenseDetail;
            }
            set
            {
                _IsLicenseDetail = value;
                RaisePropertyChanged("IsLicenseDetail");
            }
        }

        bool _IsBankDetail = false;
        public bool IsBankDetail
        {
            get
            {
                return _IsBankDetail;
            }
            set
            {
                _IsBankDetail = value;
                RaisePropertyChanged("IsBankDetail");
            }
        }

        bool _EnableControl = false;
        /// <summary>
        /// True while editing, and set true again when the save is refused for an open ending
        /// receipt number, so the user can keep changing fields.
        /// </summary>
        public bool EnableControl
        {
            get
            {
                return _EnableControl;
            }
            set
            {
                _EnableControl = value;
                RaisePropertyChanged("EnableControl");
            }
        }

        public UcPaymentandLicense()
        {
            InitializeComponent();
            // The control is its own binding source, so the XAML binds directly to the properties
            // and commands below.
            this.DataContext = this;
            InitializeCommand();
        }

        /// <summary>
        /// Used For Enter Key Press To Move Nextelement
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Enter is marked handled, so the focused control never sees it, and focus moves to
            // the next element in tab order instead.
            UIElement element = e.OriginalSource as UIElement;

            if (e.Key == Key.Enter)
            {
                e.Handled = true;
                element.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }

        #region "Functions/Methods"

        #region "Command Properties and Initialization"

        public ICommand cmdEdit { get; private set; }
        /// <summary>
        /// Enters edit mode: enables the fields and Save and Cancel, takes a snapshot for cancel,
        /// then fills in any empty receipt date, issue date, validity and license year.
        /// </summary>
        private void oncmdEdit(object obj)
        {
            try
            {
                // A fresh snapshot object per edit; the copy below runs before the defaults are
                // filled in, so Cancel restores the values as they were loaded, including empty
                // dates.
                rowGlobalWMHeader = new dbmlWMHeader();
                IsLicenseDetail = true;
                IsBankDetail = true;
                this.EnableControl = true;
                this.IsEdit = true;
                EnableDisableButtonControl(false, true, true);
                GeneralColl<dbmlWMHeader>.CopyObject(rowWMHeader, rowGlobalWMHeader);
                if (rowWMHeader.ReceiptDate == null)
                    rowWMHeader.ReceiptDate = System.DateTime.Now.Date;

                if (rowWMHeader.LicenseIssueDate == null)
                    rowWMHeader.LicenseIssueDate = System.DateTime.Now.Date;

                // After the default above the issue date is always set, so validity is computed
                // only when it is empty. For a two-year form, an issue on the 1st of a month gives
                // validity on the last day of the previous month two years later.
                if (rowWMHeader.LicenseIssueDate != null && rowWMHeader.LicenseValidity == null)
                {


                    if (intBPId == (int)FormCode.WeightandMeasuresRenewalBpId || intBPId == (int)EnumValueMaping.FormCodeforAlteration.OthersFormBPIdforAlt || intBPId == (int)FormCode.TankLorryRenewalBpId || intBPId == (int)EnumValueMaping.FormCodeforAlteration.TankLorryFormBPIdforAlt)
                    {
                        rowWMHeader.LicenseValidity = Convert.ToDateTime(rowWMHeader.LicenseIssueDate).AddYears(2).AddDays(-1);
                    }
                    else
                    {
                        if (intBPId == (int)FormCode.AutoTaxiMeterRenewalBpId || intBPId == (int)EnumValueMaping.FormCodeforAlteration.AutoTaxiMeterFormBPIdforAlt)
                        {
                            rowWMHeader.LicenseValidity = Convert.ToDateTime(rowWMHeader.LicenseIssueDate).AddMonths(intValidMonth).AddDays(-1);
                        }
                        else
                        {
                            rowWMHeader.LicenseValidity = Convert.ToDateTime(rowWMHeader.LicenseIssueDate).AddYears(1).AddDays(-1);
                        }
                    }
                }

                // Defaults to the current calendar year when no license year is stored.
                if (rowWMHeader.LicenseYear == null)
                    rowWMHeader.LicenseYear = Convert.ToInt32(System.DateTime.Now.Year);

                dtReciptDate.Focus();

            }
            catch (Exception ex)
            {
                // Errors are shown in a message box together with the assembly, class and method
                // names.
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        public ICommand cmdSave { get; private set; }
        /// <summary>
        /// Saves the payment and license details; nothing is sent unless validation passes and the
        /// duplicate-receipt status is Success.
        /// </summary>
        private void oncmdSave(object obj)
        {
            try
            {
                if (!CheckValidate())
                    return;

                // The request carries headers as a collection, so the single current header is
                // wrapped in a one-item list.
                ObservableCollection<dbmlWMHeader> objdbmlWMHeader = new ObservableCollection<dbmlWMHeader>();
                objdbmlWMHeader.Add(rowWMHeader);

                returndbmlWMHeader objreturndbmlWMHeader = new returndbmlWMHeader();

                objreturndbmlWMHeader.objdbmlWMInspection = objucWnMInspectionView.listInspection;

                // This local refers to the control's own collection, so the changes below alter
                // the list in place. If the list is empty, FirstOrDefault returns null, the first
                // assignment throws into the catch block, and nothing is sent.
                ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView = this.objdbmlWorkFlowActivityView;
                // Only the first activity is reset: both ids go to 0 and it is stamped with the
                // current office, the current user, the edit activity id and Active.
                objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowActivityId = 0;
                objdbmlWorkFlowActivityView.FirstOrDefault().AuditId = 0;
                objdbmlWorkFlowActivityView.FirstOrDefault().OfficeId = SecurityInfoClient.OfficeId;
                objdbmlWorkFlowActivityView.FirstOrDefault().ActivityPropId = CommonHardCodeFunctions.GetEditActivityId();
                objdbmlWorkFlowActivityView.FirstOrDefault().Active = true;
                objdbmlWorkFlowActivityView.FirstOrDefault().UserId = SecurityInfoClient.UserId;

                objreturndbmlWMHeader.objdbmlWorkFlowActivityView = objdbmlWorkFlowActivityView;
                objreturndbmlWMHeader.objdbmlWMHeader = objdbmlWMHeader;

                // Called with no arguments before the save; Success lets the save go on,
                // RecordExistAlreadyCannotBeAdded asks the user to close the ending receipt
                // number, and any other status shows the server's text.
                returndbmlStatus statusDuplicateReceipt = Agent.WMCheckDuplicateReceiptFromWMJumpingStartReceiptNo();
                if (statusDuplicateReceipt.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                {

                    returndbmlWMHeader objreturn = Agent.WMHeaderEditForPayment(objreturndbmlWMHeader);


                    // A null reply shows a fixed message instead of a server status; in both
                    // failure cases edit mode stays as it was.
                    if (objreturn != null && objreturn.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                    {
                        // Replacing the header through the property raises its notification, so
                        // the view shows the values the server returned.
                        this.rowWMHeader = objreturn.objdbmlWMHeader.FirstOrDefault();
                        this.objdbmlWorkFlowActivityView = objreturn.objdbmlWorkFlowActivityView;

                        this.EnableControl = false;
                        this.IsEdit = false;

                        EnableDisableButtonControl(true, false, false);
                        // Both print buttons are enabled only here, after a successful save.
                        EnableDisablePrintButtonControl(true, true);

                        commonStatic.MessageBoxInformation("Data Saved Successfully!");
                    }
                    else
                    {
                        commonStatic.MessageBoxError(objreturn != null ? objreturn.objdbmlStatus.Status : "No result from the server.");
                    }
                }
                else if (statusDuplicateReceipt.objdbmlStatus.StatusId == (int)EnumStatus.RecordExistAlreadyCannotBeAdded)
                {
                    commonStatic.MessageBoxInformation("Please Close Ending Receipt No.");
                    this.EnableControl = true;
                }
                else
                {
                    commonStatic.MessageBoxError(statusDuplicateReceipt.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }



        public ICommand cmdCancel { get; private set; }
        /// <summary>
        /// Leaves edit mode and restores the header from the snapshot taken by oncmdEdit.
        /// </summary>
        private void oncmdCancel(object obj)
        {
            try
            {
                this.EnableControl = false;
                this.IsEdit = false;
                EnableDisableButtonControl(true, false, false);

                // Copies into the existing header object rather than assigning a new one, so the
                // same instance stays bound to the view.
                GeneralColl<dbmlWMHeader>.CopyObject(rowGlobalWMHeader, rowWMHeader);
            }
            catch (Exception ex)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Load Data Into All Object and List Used In User control
        /// </summary>
        /// <param name="rowWMHeader"></param>
        /// <param name="objdbmlWorkFlow"></param>
        /// <param name="objdbmlWorkFlowActivityView"></param>
        /// <param name="listInspection"></param>
        public void LoadData(dbmlWMHeader rowWMHeader, ObservableCollection<dbmlWorkFlow> objdbmlWorkFlow, ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView, ObservableCollection<dbmlWMInspection> listInspection)
        {
            // Stores the passed references as they are; the inspection list goes onto the
            // inspection view, where oncmdSave later reads it.
            this.rowWMHeader = rowWMHeader;
            this.objdbmlWorkFlow = objdbmlWorkFlow;
            this.objdbmlWorkFlowActivityView = objdbmlWorkFlowActivityView;
            this.objucWnMInspectionView.listInspection = listInspection;
        }

        /// <summary>
        /// Initialize All Commands
        /// </summary>
        private void InitializeCommand()
        {
            // Each command is created without a can-execute check, so the commands can always run;
            // button state comes from the IsEnabledBtn properties instead.
            cmdEdit = new DelegateCommand<object>(oncmdEdit);
            cmdSave = new DelegateCommand<object>(oncmdSave);
            cmdCancel = new DelegateCommand<object>(oncmdCancel);
        }


        /// <summary>
        /// Edit Mode control Edit,Save and Cancel button
        /// </summary>
        /// <param name="blnEdit"></param>
        /// <param name="blnSave"></param>
        /// <param name="blnCancel"></param>
        private void EnableDisableButtonControl(bool blnEdit, bool blnSave, bool blnCancel)
        {
            // Each setter raises its own change notification, so the three buttons update one by
            // one.
            IsEnabledBtnEdit = blnEdit;
            IsEnabledBtnSave = blnSave;
            IsEnabledBtnCancel = blnCancel;
        }

        /// <summary>
        /// Edit Mode Control Receipt and License Print Button.
        /// </summary>
        /// <param name="blnPrintLicense"></param>
        /// <param name="blnPrintReceipt"></param>
        public void EnableDisablePrintButtonControl(bool blnPrintLicense, bool blnPrintReceipt)
        {
            // Called in this control only after a successful save; it is public so the host can
            // set the print buttons too.
            IsEnablebtnPrintLicense = blnPrintLicense;
            IsEnablebtnPrintReceipt = blnPrintReceipt;
        }

        /// <summary>
        /// validation Checking Function
        /// </summary>
        /// <returns></returns>
        private bool CheckValidate()
        {
            // Builds one message from all failed checks, shows it once, and returns false if any
            // check failed.
            bool blnResult = true;
            string strMessage = string.Empty;
            try
            {
                // While neither detail flag is set nothing is checked and the method returns true.
                if (IsBankDetail || IsLicenseDetail)
                {
                    if (!rowWMHeader.ReceiptDate.HasValue)
                    {
                        strMessage += "Select Receipt Date \n";
                    }
                    if (!rowWMHeader.LicenseYear.HasValue)
                    {
                        strMessage += "Select License License Year.\n";
                    }
                    if (!rowWMHeader.LicenseIssueDate.HasValue)
                    {
                        strMessage += "Select Issue Date \n";

                    }
                    if (!rowWMHeader.LicenseValidity.HasValue)
                    {
                        strMessage += "Select License Validity\n";
                    }
                    // The cross-date checks need both issue and application dates. A missing
                    // validity converts to DateTime.MinValue here, so for forms with a minimum
                    // period it also fails the period check.
                    if (rowWMHeader.LicenseIssueDate != null && rowWMHeader.ApplicationDate != null)
                    {
                        DateTime dtIssueDate = Convert.ToDateTime(rowWMHeader.LicenseIssueDate);
                        DateTime dtValidityDate = Convert.ToDateTime(rowWMHeader.LicenseValidity);
                        DateTime dtApplicationDate = Convert.ToDateTime(rowWMHeader.ApplicationDate);


                        // Each failing check moves focus, so the box of the last failure listed
                        // ends up focused.
                        if (dtIssueDate.Date > System.DateTime.Now.Date)
                        {
                            strMessage = strMessage + "Issue Date should not be greater than current date \n";
                            dtIssue.Focus();
                        }

                        if (dtApplicationDate.Date > dtIssueDate.Date)
                        {
                            strMessage = strMessage + "Issue Date should not be less than Application date \n";
                            dtIssue.Focus();
                        }

                        // Only the renewal and others-alteration codes need two years here. Tank
                        // lorry codes fall into the one-year branch below, although oncmdEdit and
                        // dtIssue_LostFocus give them two years by default.
                        if (intBPId == (int)FormCode.WeightandMeasuresRenewalBpId || intBPId == (int)EnumValueMaping.FormCodeforAlteration.OthersFormBPIdforAlt)
                        {

                            // For an issue on the 1st of a month, the lowest accepted validity is
                            // the last day of the previous month two years on; a date one day
                            // earlier adds the message.
                            if (dtValidityDate.Date < dtIssueDate.AddYears(2).AddDays(-1).Date)
                            {
                                strMessage = strMessage + "Validity date should not be less than 2 years from issue date  \n";
                                dtValidate.Focus();
                            }
                        }
                        else if (intBPId != (int)FormCode.AutoTaxiMeterRenewalBpId && intBPId != (int)EnumValueMaping.FormCodeforAlteration.AutoTaxiMeterFormBPIdforAlt)
                        {
                            if (dtValidityDate.Date < dtIssueDate.AddYears(1).AddDays(-1).Date)
                            {
                                strMessage = strMessage + "Validity date should not be less than 1 years from issue date  \n";
                                dtValidate.Focus();
                            }
                        }
                    }
                }

                // strMessage starts as empty and is only added to, so an empty string means every
                // check passed.
                if (strMessage != null && strMessage != "")
                {
                    blnResult = false;
                    commonStatic.MessageBoxInformation(strMessage);
                }

            }
            catch (Exception ex)
            {
                // Any exception during the checks blocks the save and shows only the exception
                // message.
                blnResult = false;
                commonStatic.MessageBoxInformation(ex.Message);

            }
            return blnResult;
        }

        /// <summary>
        /// Leaving the issue date box recomputes validity with the same rule as oncmdEdit. When a
        /// validity date already exists, the else branch replaces it. Any hand-entered validity is
        /// therefore overwritten each time the issue box loses focus with an issue date in it; an
        /// emptied issue box leaves validity as it is.
        /// </summary>
        private void dtIssue_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                // Uses the same three-way form-code rule as oncmdEdit, but it reads the issue
                // box's EditValue directly instead of the header's issue date.
                if (intBPId == (int)FormCode.WeightandMeasuresRenewalBpId || intBPId == (int)EnumValueMaping.FormCodeforAlteration.OthersFormBPIdforAlt || intBPId == (int)FormCode.TankLorryRenewalBpId || intBPId == (int)EnumValueMaping.FormCodeforAlteration.TankLorryFormBPIdforAlt)
                {
                    if (rowWMHeader != null && dtIssue.EditValue != null && rowWMHeader.LicenseValidity == null)
                    {
                        rowWMHeader.LicenseValidity = Convert.ToDateTime(dtIssue.EditValue).AddYears(2).AddDays(-1);
                    }
                    else if (dtIssue.EditValue != null && rowWMHeader.LicenseValidity != null)
                    {
                        rowWMHeader.LicenseValidity = null;
                        rowWMHeader.LicenseValidity = Convert.ToDateTime(dtIssue.EditValue).AddYears(2).AddDays(-1);
                    }
                }
                else
                {
                    if (intBPId == (int)FormCode.AutoTaxiMeterRenewalBpId || intBPId == (int)EnumValueMaping.FormCodeforAlteration.AutoTaxiMeterFormBPIdforAlt)
                    {
                        if (rowWMHeader != null && dtIssue.EditValue != null && rowWMHeader.LicenseValidity == null)
                        {
                            // Adds intValidMonth months less one day, as in oncmdEdit.
                            rowWMHeader.LicenseValidity = Convert.ToDateTime(dtIssue.EditValue).AddMonths(intValidMonth).AddDays(-1);
                        }
                        else if (dtIssue.EditValue != null && rowWMHeader.LicenseValidity != null)
                        {
                            rowWMHeader.LicenseValidity = null;
                            rowWMHeader.LicenseValidity = Convert.ToDateTime(dtIssue.EditValue).AddMonths(intValidMonth).AddDays(-1);
                        }
                    }
                    else
                    {
                        if (rowWMHeader != null && dtIssue.EditValue != null && rowWMHeader.LicenseValidity == null)
                        {
                            rowWMHeader.LicenseValidity = Convert.ToDateTime(dtIssue.EditValue).AddYears(1).AddDays(-1);
                        }
                        else if (dtIssue.EditValue != null && rowWMHeader.LicenseValidity != null)
                        {
                            rowWMHeader.LicenseValidity = null;
                            rowWMHeader.LicenseValidity = Convert.ToDateTime(dtIssue.EditValue).AddYears(1).AddDays(-1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are reported the same way as in the command handlers.
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #endregion
    }
}

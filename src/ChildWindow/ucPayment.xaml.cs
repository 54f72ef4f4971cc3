/*
 * A WPF user control for recording a payment date and amount against an offence row and submitting
 * it through the master service agent. The caller supplies the row, document identifiers and a
 * workflow activity collection through LoadData, and Save depends on what LoadData stored. The
 * control is its own data context, so its notifying boolean properties set the enabled state of
 * the payment fields and of the edit, save, cancel and print-receipt actions. Edit keeps a copy of
 * the row, Cancel copies it back, and Save validates, asks the service about receipt numbers,
 * stamps the row and sends it with the workflow entry.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Collections.ObjectModel;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using Common.SmartePDSService;
using Common.ServiceAgent.MasterWCFAgent;
using Common.ServiceAgent.FICWCFAgent;
using System.ComponentModel;
using Common;

namespace WnMModule.ChildWindow
{
    /// <summary>
    /// Interaction logic for ucPayment.xaml
    /// </summary>
    public partial class ucPayment : UserControl, INotifyPropertyChanged
    {

        #region Variable Declaration
        FICWCFagent AgentFIC = new FICWCFagent();
        MasterWCFagent AgentMaster = new MasterWCFagent();
        private returndbmlInspection returndbmlInspection;
        /// <summary>
        /// Document number and business process id stay 0 until LoadData sets them. Save writes
        /// them into DocumentNo and BPId.
        /// </summary>
        int intDocumentId = 0;
        int intBPId = 0;
        ObservableCollection<dbmlWorkFlowActivityView> _objdbmlWorkFlowActivityView = new ObservableCollection<dbmlWorkFlowActivityView>();

        /// <summary>
        /// Save reads and changes only the first entry of this collection. If the collection is
        /// empty, FirstOrDefault returns null, the first assignment throws, and the catch in
        /// BtnSave_Click shows the message. Unlike objdbmlOffenceRow, the setter raises no change
        /// notification.
        /// </summary>
        public ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView
        {
            get { return _objdbmlWorkFlowActivityView; }
            set
            {
                _objdbmlWorkFlowActivityView = value;
            }
        }

        Common.CustomControls.ucPresentAddress objucApplicantAddress = new Common.CustomControls.ucPresentAddress();

        /// <summary>
        /// Edit sets this flag, and a successful save or Cancel clears it.
        /// </summary>
        public bool IsEdit = false;
        private dbmlOffence _objdbmlOffenceRow = new dbmlOffence();
        /// <summary>
        /// The setter raises PropertyChanged so bound fields refresh when LoadData swaps in a new
        /// row object.
        /// </summary>
        public dbmlOffence objdbmlOffenceRow
        {
            get
            {
                return _objdbmlOffenceRow;
            }
            set
            {
                _objdbmlOffenceRow = value;
                RaisePropertyChanged("objdbmlOffenceRow");
            }
        }

        dbmlOffence _objGlobaldbmlOffenceRow = new dbmlOffence();
        /// <summary>
        /// Holds the copy taken by Edit, which Cancel copies back into the row.
        /// </summary>
        public dbmlOffence objGlobaldbmlOffenceRow
        {
            get { return _objGlobaldbmlOffenceRow; }
            set { _objGlobaldbmlOffenceRow = value; }
        }
        /// <summary>
        /// Set by LoadData and written to DocumentDate on save.
        /// </summary>
        DateTime DocDateNew;
        string _dateFormat = SecurityInfoClient.DateFormat;

        #endregion

        #region Constructor

        public ucPayment()
        {
            this.InitializeComponent();
            // Bindings resolve against this control's own properties, which is why the setters
            // raise PropertyChanged.
            this.DataContext = this;
        }
        #endregion

        #region Properties

        public string dateFormat
        {
            get { return _dateFormat; }
            set
            {
                _dateFormat = value;
                this.RaisePropertyChanged("dateFormat");
            }
        }

        bool _IsEnabledEdit = false;
        /// <summary>
        /// Both branches force EnabledControl to false, so this setter never opens the fields for
        /// editing. True enables only the edit action, and false disables all three actions. The
        /// setter raises no notification for itself.
        /// </summary>
        public bool IsEnabledEdit
        {
            get
            {
                return this._IsEnabledEdit;
            }
            set
            {
                this._IsEnabledEdit = value;
                if (this._IsEnabledEdit == true)
                {
                    EnableDisableInspectionButtonControl(true, false, false);

                    EnabledControl = false;
                }
                else
                {
                    EnableDisableInspectionButtonControl(false, false, false);

                    EnabledControl = false;
                }
            }
        }

        bool _EnabledControl = false;
        /// <summary>
        /// Becomes true only in Edit, or in Save when the receipt check reports that the record
        /// already exists, which keeps the fields open so the user can act on that message.
        /// </summary>
        public bool EnabledControl
        {
            get
            {
                return this._EnabledControl;
            }
            set
            {
                this._EnabledControl = value;
                this.RaisePropertyChanged("EnabledControl");
            }
        }

        bool _IsEnablebtnPrintReceipt = false;
        public bool IsEnablebtnPrintReceipt
        {
            get
            {
                return this._IsEnablebtnPrintReceipt;
            }
            set
            {
                this._IsEnablebtnPrintReceipt = value;
                this.RaisePropertyChanged("IsEnablebtnPrintReceipt");
            }
        }

        bool _IsEnabledBtnEditPayment = false;
        public bool IsEnabledBtnEditPayment
        {
            get
            {
                return this._IsEnabledBtnEditPayment;
            }
            set
            {
                this._IsEnabledBtnEditPayment = value;
                this.RaisePropertyChanged("IsEnabledBtnEditPayment");
            }
        }
        bool _IsEnabledBtnSavePayment = false;
        public bool IsEnabledBtnSavePayment
        {
            get
            {
                return this._IsEnabledBtnSavePayment;
            }
            set
            {
                this._IsEnabledBtnSavePayment = value;
                this.RaisePropertyChanged("IsEnabledBtnSavePayment");
            }
        }
        bool _IsEnabledBtnCancelPayment = false;
        public bool IsEnabledBtnCancelPayment
        {
            get
            {
                return this._IsEnabledBtnCancelPayment;
            }
            set
            {
                this._IsEnabledBtnCancelPayment = value;
                this.RaisePropertyChanged("IsEnabledBtnCancelPayment");
            }
        }
        #endregion

        #region FIC Events

        /// <summary>
        /// Stores the parameters in the fields that Save reads later, so it must run before any
        /// save. It changes only the print-receipt state, not the edit, save or cancel state. A
        /// null row throws at the receipt check, and the catch shows the message.
        /// </summary>
        public void LoadData(int DocId, int intBusinessProcessId, DateTime DocDate, dbmlOffence objdbmlOffenceRowNew, ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView)
        {
            try
            {
                intDocumentId = DocId;
                intBPId = intBusinessProcessId;
                DocDateNew = DocDate;

                objdbmlOffenceRow = objdbmlOffenceRowNew;
                this.objdbmlWorkFlowActivityView = objdbmlWorkFlowActivityView;

                // A row that already has a receipt number can be printed at once, and a row
                // without one cannot.
                if (objdbmlOffenceRow.PaymentReceiptNo != null)
                {
                    IsEnablebtnPrintReceipt = true;
                }
                else
                {
                    IsEnablebtnPrintReceipt = false;
                }
            }
            catch (Exception ex)
            {
                commonStatic.MessageBoxError(ex.Message.ToString());
            }
        }

        #endregion

        #region Validation

        /// <summary>
        /// Collects every problem into one string so the user sees all of them in a single message.
        /// For example, a missing date together with an amount of 0 gives two lines. A null row
        /// returns true.
        /// </summary>
        bool CheckValidate()
        {
            bool blnResult = true;
            string sError = string.Empty;
            try
            {
                if (objdbmlOffenceRow != null)
                {
                    if (!objdbmlOffenceRow.PaymentDate.HasValue)
                    {
                        sError = sError + "Select Date \n";
                    }
                    // A null or zero amount fails the check, but a negative amount passes.
                    if (!objdbmlOffenceRow.PaymentAmount.HasValue || objdbmlOffenceRow.PaymentAmount == 0)
                    {
                        sError = sError + "Select  Amount \n";
                    }
                    if (sError != null && sError != "")
                    {
                        blnResult = false;
                        Common.commonStatic.MessageBoxInformation(sError);
                    }
                }
            }
            catch (Exception ex)
            {
                blnResult = false;
                Common.commonStatic.MessageBoxInformation(ex.Message);
            }
            return blnResult;
        }
        #endregion

        #region Events

        /// <summary>
        /// Opens the fields and enables only save and cancel. It then copies the current row into a
        /// fresh object so Cancel has something to restore. Print receipt stays off while editing.
        /// </summary>
        private void BtnEdit_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                IsEdit = true;
                EnabledControl = true;
                EnableDisableInspectionButtonControl(false, true, true);
                // A new object on each edit, so Cancel restores the values from this edit and not
                // from an earlier one.
                objGlobaldbmlOffenceRow = new dbmlOffence();
                GeneralColl<dbmlOffence>.CopyObject(objdbmlOffenceRow, objGlobaldbmlOffenceRow);
                dtPayment.Focus();
                IsEnablebtnPrintReceipt = false;
            }
            catch (Exception ex)
            {
                commonStatic.MessageBoxError(ex.Message.ToString());
            }
        }

        /// <summary>
        /// The order of steps is: validation, the receipt check with the service, user
        /// confirmation, stamping the row and workflow entry, and then the service call. Each step
        /// that fails stops the save and shows a message. The fields stay open, so the user can
        /// retry or cancel.
        /// </summary>
        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (CheckValidate() == true)
                {
                    // Called before the confirmation prompt. A null result throws and is reported
                    // by the catch.
                    returndbmlStatus returndbmlStstus = AgentMaster.WMCheckDuplicateReceiptFromWMJumpingStartReceiptNo();
                    if (returndbmlStstus.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                    {
                        if (objdbmlOffenceRow != null)
                        {
                            // If the user answers No, nothing changes and the control stays in
                            // edit mode.
                            if (commonStatic.MessageBoxConfirmation("Do You Want to Save") == MessageBoxResult.Yes)
                            {
                                returndbmlOffence objreturndbmlOffence = new returndbmlOffence();
                                ObservableCollection<dbmlOffence> objGetdbmlOffence = new ObservableCollection<dbmlOffence>();

                                // This assigns the same collection passed in through LoadData, not
                                // a copy. The field changes below therefore also appear in the
                                // caller's collection.
                                ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityViewNew = objdbmlWorkFlowActivityView;
                                // Each FirstOrDefault call returns the same first element, so
                                // every one of these lines stamps that single entry as an edit
                                // activity. The entry gets zero ids and the current office and
                                // user.
                                objdbmlWorkFlowActivityViewNew.FirstOrDefault().WorkFlowActivityId = 0;
                                objdbmlWorkFlowActivityViewNew.FirstOrDefault().AuditId = 0;
                                objdbmlWorkFlowActivityViewNew.FirstOrDefault().OfficeId = SecurityInfoClient.OfficeId;
                                objdbmlWorkFlowActivityViewNew.FirstOrDefault().ActivityPropId = CommonHardCodeFunctions.GetEditActivityId();
                                objdbmlWorkFlowActivityViewNew.FirstOrDefault().Active = true;
                                objdbmlWorkFlowActivityViewNew.FirstOrDefault().UserId = SecurityInfoClient.UserId;
                                objreturndbmlOffence.objdbmlWorkFlowActivityView = objdbmlWorkFlowActivityViewNew;

                                // Audit and document fields are overwritten on every save with the
                                // current user, the office, and the time. CreateDate and CreateId
                                // keep the values the offence was created with, and Date the one
                                // the user entered.
                                objdbmlOffenceRow.OfficeId = SecurityInfoClient.OfficeId;
                                objdbmlOffenceRow.BPId = intBPId;
                                objdbmlOffenceRow.DocumentDate = DocDateNew;
                                objdbmlOffenceRow.DocumentNo = intDocumentId;
                                objdbmlOffenceRow.CreateDate = objdbmlOffenceRow.CreateDate ?? DateTime.Now;
                                objdbmlOffenceRow.UpdateDate = DateTime.Now;
                                objdbmlOffenceRow.CreateId = objdbmlOffenceRow.CreateId ?? SecurityInfoClient.UserId;
                                objdbmlOffenceRow.UpdateId = SecurityInfoClient.UserId;

                                // The service takes a collection, so the single row is wrapped in
                                // one.
                                objGetdbmlOffence.Add(objdbmlOffenceRow);
                                objreturndbmlOffence.objdbmlOffence = objGetdbmlOffence;



                                // On success, the server returns the saved rows. The first one
                                // supplies the receipt number.
                                returndbmlOffence returnNewdbmlOffence = AgentMaster.OffenceEditForPayment(objreturndbmlOffence);
                                if (returnNewdbmlOffence != null && returnNewdbmlOffence.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                                {
                                    // Copying the server-assigned receipt number back lets the
                                    // print action use it. Print receipt is enabled again here.
                                    objdbmlOffenceRow.PaymentReceiptNo = returnNewdbmlOffence.objdbmlOffence.FirstOrDefault().PaymentReceiptNo;
                                    EnabledControl = false;
                                    IsEdit = false;
                                    EnableDisableInspectionButtonControl(true, false, false);
                                    IsEnablebtnPrintReceipt = true;

                                    Common.commonStatic.MessageBoxInformation("Data Saved Successfully!");
                                }
                                else
                                {
                                    // Handles both a null reply and a status other than success.
                                    // Save and Cancel stay enabled so the user can try again.
                                    Common.commonStatic.MessageBoxError(returnNewdbmlOffence != null ? returnNewdbmlOffence.objdbmlStatus.Status : "No result from the server.");
                                    return;
                                }


                            }
                        }
                    }
                    else if (returndbmlStstus.objdbmlStatus.StatusId == (int)EnumStatus.RecordExistAlreadyCannotBeAdded)
                    {
                        Common.commonStatic.MessageBoxInformation("Please Close Ending Receipt No.");
                        EnabledControl = true;
                        return;
                    }
                    else
                    {
                        Common.commonStatic.MessageBoxError(returndbmlStstus.objdbmlStatus.Status);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                commonStatic.MessageBoxError(ex.Message.ToString());
            }
        }

        /// <summary>
        /// Closes the fields and restores the idle button state. It copies the snapshot's values
        /// into the existing row object instead of replacing it. That way the row the caller passed
        /// to LoadData receives the restored values. The row property's setter does not run, so no
        /// change notification is raised for the row itself.
        /// </summary>
        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                IsEdit = false;
                EnabledControl = false;
                EnableDisableInspectionButtonControl(true, false, false);
                GeneralColl<dbmlOffence>.CopyObject(objGlobaldbmlOffenceRow, objdbmlOffenceRow);

            }
            catch (Exception ex)
            {
                commonStatic.MessageBoxError(ex.Message.ToString());
            }
        }
        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null check skips raising the event when nothing has subscribed.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

        }
        #endregion

        #region Commands


        /// <summary>
        /// Each assignment raises its own notification. The code uses three combinations: (true,
        /// false, false) when idle, (false, true, true) while editing, and (false, false, false)
        /// when editing is disallowed.
        /// </summary>
        void EnableDisableInspectionButtonControl(bool blnEditPayment, bool blnSavePayment, bool blnCancelPayment)
        {
            IsEnabledBtnEditPayment = blnEditPayment;
            IsEnabledBtnSavePayment = blnSavePayment;
            IsEnabledBtnCancelPayment = blnCancelPayment;
        }

        #region KeyDown

        /// <summary>
        /// Enter is marked handled before it reaches the focused control, and focus moves to the
        /// next element. This lets the user step through the payment fields with Enter.
        /// </summary>
        private void Grid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            UIElement originalSource = e.OriginalSource as UIElement;
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                originalSource.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }
        #endregion
        #endregion
    }
}

/*
 * Backs an editable grid of temporary receipt records. It loads the list through a WCF agent, lets
 * the user add or edit rows inline, and saves, updates or deletes them through the same agent. The
 * constructor calls OnLoad, which builds the commands and starts the first asynchronous GetAll.
 * Each completion handler replaces the bound list with the one the service returns when its status
 * is Success, otherwise shows the status text, and clears isBusy in a finally block. Add and Edit
 * open the grid for editing; the grid's row-validation command then checks required fields, stamps
 * audit values and asks before saving. Navigating in sets BusinessProcessId, which validation
 * stamps onto each row it saves, and builds the view title.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Common;
using Common.SmartePDSService;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using GalaSoft.MvvmLight.Command;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;
using WnMModule.Services;
using WnMModule.Views;
using WnMModule;
using Common.ServiceAgent.MasterWCFAgent;
using Common.CustomControls;

namespace WnMModule.ViewModels
{
    /// <summary>
    /// Implements Prism's confirm-navigation and navigation-aware interfaces, so the region manager
    /// can ask this view model before leaving the view and passes it parameters on arrival.
    /// </summary>
    public class TemporaryReceiptViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// Raised by ConfirmNavigationRequest when ConfirmNavigation is true. The view shows the
        /// Confirmation, and the user's answer goes to Prism's continuation callback.
        /// </summary>
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;
        /// <summary>
        /// Set once by oncmdReportViewerLoad from the loaded control, and used by oncmdPrint to
        /// configure and show the report.
        /// </summary>
        ucReportViewerView objucReportViewerView;
        /// <summary>
        /// The focused receipt. Edit, Delete and Print return without acting when it is null, and
        /// the duplicate check excludes its Id.
        /// </summary>
        private dbmlWMTempReceipt _objdbmlWMTempReceiptRow;
        private int _businessProcessId;
        private bool _confirmNavigation;
        /// <summary>
        /// Add sets blnAdd and Edit sets blnEdit, each clearing the other. Both are reset when the
        /// focus moves to a row with a different Id.
        /// </summary>
        private bool blnAdd = false;
        private bool blnEdit = false;
        /// <summary>
        /// All service calls go through this agent. Each call takes the handler that runs when its
        /// asynchronous result arrives.
        /// </summary>
        MasterWCFagent Agent = new MasterWCFagent();

        /// <summary>
        /// Completed service calls never change this collection's items; they assign a new instance
        /// through the property below.
        /// </summary>
        private ObservableCollection<dbmlWMTempReceipt> _objdbmlWMTempReceiptList = new ObservableCollection<dbmlWMTempReceipt>();
        public ObservableCollection<dbmlWMTempReceipt> objdbmlWMTempReceiptList
        {
            get
            {
                return _objdbmlWMTempReceiptList;
            }
            set
            {
                _objdbmlWMTempReceiptList = value;
                // The grid sees each newly assigned collection only through this notification.
                RaisePropertyChanged("objdbmlWMTempReceiptList");
            }
        }

        public dbmlWMTempReceipt objdbmlWMTempReceiptRow
        {
            get { return _objdbmlWMTempReceiptRow; }
            set
            {
                _objdbmlWMTempReceiptRow = value;
                RaisePropertyChanged("objdbmlWMTempReceiptRow");
            }
        }

        /// <summary>
        /// Edit stores the grid's focused row handle here at the moment editing starts.
        /// </summary>
        public int intRowHandle
        {
            get { return _intRowHandle; }
            set { _intRowHandle = value; }
        }
        int _intRowHandle = 0;

        /// <summary>
        /// The Add and Edit commands replace this with the grid passed to them. Until then,
        /// SetFocusedGridColumn and the Enter key handling use this separately created control.
        /// </summary>
        DevExpress.Xpf.Grid.GridControl _PropgrdWMTempReceipt = new GridControl();

        private DevExpress.Xpf.Grid.GridControl propGrdWMTempReceipt
        {
            get { return _PropgrdWMTempReceipt; }
            set { _PropgrdWMTempReceipt = value; }
        }

        /// <summary>
        /// True while an add or edit is open. Add and Edit set it; a completed validation or a
        /// focus move to a row with another Id clears it.
        /// </summary>
        bool _AllowGridEditWMTempReceipt = false;
        public bool AllowGridEditWMTempReceipt
        {
            get { return _AllowGridEditWMTempReceipt; }
            set
            {
                _AllowGridEditWMTempReceipt = value;
                RaisePropertyChanged("AllowGridEditWMTempReceipt");
            }
        }

        // Business Process Route ID
        public int BusinessProcessId
        {
            get { return _businessProcessId; }
            set
            {
                _businessProcessId = value;
                base.RaisePropertyChanged(() => this.BusinessProcessId);
            }
        }

        /// <summary>
        /// Set before service calls and cleared in each completion handler's finally block, so it
        /// returns to false after success, a status error or an exception.
        /// </summary>
        bool _isBusy = false;
        public bool isBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                RaisePropertyChanged("isBusy");
            }
        }

        /// <summary>
        /// Built in OnNavigatedTo, from the navigation parameters and then from the matched
        /// business process.
        /// </summary>
        string _ViewTitle = "";
        public string ViewTitle
        {
            get { return _ViewTitle; }
            set
            {
                _ViewTitle = value;
                RaisePropertyChanged("ViewTitle");
            }
        }

        //-----------------------------------
        // Command
        //-----------------------------------

        public ICommand cmdAddWMTempReceipt { get; private set; }
        public ICommand cmdEditWMTempReceipt { get; private set; }
        public ICommand cmdDeleteWMTempReceipt { get; private set; }
        public ICommand cmdRefreshWMTempReceipt { get; private set; }
        public ICommand cmdPrint { get; private set; }
        /// <summary>
        /// These three take DevExpress and WPF event arguments, so the view must forward the grid's
        /// row-validation, focused-row-change and preview-key-down events to them.
        /// </summary>
        public RelayCommand<GridRowValidationEventArgs> cmdValidateRowWMTempReceipt { get; private set; }
        public RelayCommand<FocusedRowChangedEventArgs> cmdFocusedRowChangedWMTempReceipt { get; private set; }
        public RelayCommand<KeyEventArgs> cmdPreviewKeyDownWMTempReceipt { get; private set; }

        #region Method

        /// <summary>
        /// Looks up the column by field name on whichever grid Add or Edit last passed in, makes it
        /// current and opens its editor.
        /// </summary>
        private void SetFocusedGridColumn(string strColumnFieldName)
        {
            propGrdWMTempReceipt.CurrentColumn = propGrdWMTempReceipt.Columns[strColumnFieldName];
            propGrdWMTempReceipt.View.ShowEditor();
        }

        /// <summary>
        /// Compares ReceiptNo case-insensitively, through ToUpper, against every listed row whose
        /// Id differs from the focused row's. For example, with "ab12" stored under Id 3 and the
        /// focused row at Id 5, the input "AB12" shows the message and returns true; with the
        /// focused row at Id 3, that row is excluded and the result is false. The focused row and
        /// each ReceiptNo are dereferenced, so they must be non-null.
        /// </summary>
        private bool ReceiptNoDuplicacy(string strRecptNo)
        {
            bool blnDuplicate = false;
            var duplicateReceipts = new ObservableCollection<dbmlWMTempReceipt>(objdbmlWMTempReceiptList.Where(t => t.ReceiptNo.ToUpper() == strRecptNo.ToUpper() && t.Id != objdbmlWMTempReceiptRow.Id));
            if (duplicateReceipts != null && duplicateReceipts.Count > 0)
            {
                commonStatic.MessageBoxInformation("Duplicate \"Receipt No.\". not Allowed.");
                SetFocusedGridColumn("IFSCCode");
                blnDuplicate = true;
            }
            return blnDuplicate;
        }
        /// <summary>
        /// Runs from the constructor, so every command exists before a binding reads it; the
        /// command setters raise no change notification. isBusy is set before the load starts and
        /// stays true until WMTempReceiptGetAllCompleted clears it.
        /// </summary>
        private void OnLoad()
        {
            isBusy = true;
            cmdAddWMTempReceipt = new WpfRichText.Ex.Commands.DelegateCommand<object>(oncmdAddWMTempReceipt);
            cmdEditWMTempReceipt = new WpfRichText.Ex.Commands.DelegateCommand<object>(oncmdEditWMTempReceipt);
            cmdDeleteWMTempReceipt = new WpfRichText.Ex.Commands.DelegateCommand<object>(oncmdDeleteWMTempReceipt);
            cmdRefreshWMTempReceipt = new WpfRichText.Ex.Commands.DelegateCommand<object>(oncmdRefreshWMTempReceipt);
            cmdValidateRowWMTempReceipt = new RelayCommand<GridRowValidationEventArgs>(oncmdValidateRowWMTempReceipt);
            cmdFocusedRowChangedWMTempReceipt = new RelayCommand<FocusedRowChangedEventArgs>(oncmdFocusedRowChangedWMTempReceipt);
            cmdPrint = new WpfRichText.Ex.Commands.DelegateCommand<object>(oncmdPrint);
            cmdPreviewKeyDownWMTempReceipt = new RelayCommand<KeyEventArgs>(oncmdPreviewKeyDownWMTempReceipt);
            // Asynchronous; the list arrives in WMTempReceiptGetAllCompleted.
            Agent.WMTempReceiptGetAll(WMTempReceiptGetAllCompleted);
            cmdReportViewerLoad = new RelayCommand<RoutedEventArgs>(oncmdReportViewerLoad);
        }
        #endregion
        /// <summary>
        /// Constructor.
        /// </summary>
        public TemporaryReceiptViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            // An exception while building the commands or starting the load is shown through
            // ExceptionHandleClass rather than thrown, so construction still completes.
            try
            {
                this.navigationInteractionRequest = new InteractionRequest<Confirmation>();
                Agent = new MasterWCFagent();
                OnLoad();
            }
            catch (Exception exc)
            {
                // The reflected type and method name passed here are those of the enclosing
                // method, so the message names where the failure happened. Every handler below
                // uses the same call.
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exc.Message.ToString());
            }
        }

        #region Command Method

        /// <summary>
        /// The parameter must be the GridControl itself. The cast throws for any other non-null
        /// type, and the catch below reports it. The grid is kept in propGrdWMTempReceipt so that
        /// Enter handling and SetFocusedGridColumn act on it.
        /// </summary>
        void oncmdAddWMTempReceipt(object obj)
        {
            try
            {
                if (obj == null) return;
                GridControl grdWMTempReceipt = (GridControl)obj;
                propGrdWMTempReceipt = grdWMTempReceipt;
                // Focusing the new-item row is what makes row validation later see a negative
                // RowHandle and take the insert branch.
                grdWMTempReceipt.View.FocusedRowHandle = GridControl.NewItemRowHandle;
                AllowGridEditWMTempReceipt = true;
                grdWMTempReceipt.CurrentColumn = grdWMTempReceipt.Columns["ReceiptDate"];
                grdWMTempReceipt.View.ShowEditor();
                blnAdd = true; blnEdit = false;
            }
            catch (Exception exc)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exc.Message.ToString());
            }
        }

        /// <summary>
        /// Needs both the grid and a focused row. Editing opens in ReceiptDate. Because the row's
        /// handle is non-negative, the later save goes through validation's update branch.
        /// </summary>
        void oncmdEditWMTempReceipt(object obj)
        {
            try
            {
                if (obj == null) return;
                if (objdbmlWMTempReceiptRow == null) return;


                GridControl grdWMTempReceipt = (GridControl)obj;
                propGrdWMTempReceipt = grdWMTempReceipt;
                this.intRowHandle = propGrdWMTempReceipt.View.FocusedRowHandle;
                AllowGridEditWMTempReceipt = true;
                grdWMTempReceipt.CurrentColumn = grdWMTempReceipt.Columns["ReceiptDate"];
                grdWMTempReceipt.View.ShowEditor();
                blnAdd = false; blnEdit = true;

            }
            catch (Exception exc)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exc.Message.ToString());
            }
        }

        void oncmdDeleteWMTempReceipt(object obj)
        {
            if (obj == null) return;
            if (objdbmlWMTempReceiptRow == null) return;
            // The service is called only on Yes. WMTempReceiptDeleteCompleted then rebinds the
            // list from the result.
            if (commonStatic.MessageBoxConfirmation("Do you want to Delete?") == MessageBoxResult.Yes)
            {
                Agent.WMTempReceiptDelete(objdbmlWMTempReceiptRow.Id, WMTempReceiptDeleteCompleted);
            }
        }
        /// <summary>
        /// Reloads the whole list; the completion handler replaces the bound collection.
        /// </summary>
        void oncmdRefreshWMTempReceipt(object obj)
        {
            try
            {
                Agent.WMTempReceiptGetAll(WMTempReceiptGetAllCompleted);

            }
            catch (Exception exc)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exc.Message.ToString());
            }
        }

        /// <summary>
        /// Checks the required fields in order: ReceiptDate null, ReceiptNo null, then AplicantName
        /// null or empty. The first failure marks the row invalid, shows a message and returns
        /// before editing is switched off, so the grid stays in edit mode. ReceiptNo is checked
        /// only for null, so an empty string passes.
        /// </summary>
        void oncmdValidateRowWMTempReceipt(GridRowValidationEventArgs obj)
        {
            try
            {
                if (obj != null)
                {
                    // Row is the edited receipt object bound to the grid row.
                    dbmlWMTempReceipt _drowv = (dbmlWMTempReceipt)obj.Row;

                    if (_drowv != null)
                    {
                        if (_drowv.ReceiptDate == null)
                        {
                            obj.IsValid = false;
                            commonStatic.MessageBoxInformation("Please enter \"Receipt Date\".");
                            return;
                        }

                        if (_drowv.ReceiptNo == null)
                        {
                            obj.IsValid = false;
                            commonStatic.MessageBoxInformation("Please enter \"Receipt No.\".");
                            return;

                        }

                        if (string.IsNullOrEmpty(_drowv.AplicantName))
                        {
                            obj.IsValid = false;
                            commonStatic.MessageBoxInformation("Please enter \"Applicant Name\".");
                            return;

                        }
                        // The creator is stamped on an insert only (the new-item row's handle is
                        // negative, as below); the other stamps on every save.
                        _drowv.CreateId = obj.RowHandle < 0 ? SecurityInfoClient.UserId : _drowv.CreateId;
                        _drowv.CreateDate = obj.RowHandle < 0 ? DateTime.Now : _drowv.CreateDate;
                        // Date, OfficeId and BPId are overwritten on every save. BPId comes from
                        // the navigation parameter, so it is 0 until OnNavigatedTo sets it.
                        _drowv.Date = DateTime.Now;
                        _drowv.OfficeId = SecurityInfoClient.OfficeId;
                        _drowv.BPId = this.BusinessProcessId;

                        // A negative handle is the new-item row, so it is inserted; any other
                        // handle is an existing row, so it is updated. Every branch sets isBusy,
                        // and the completion handler it starts clears it.
                        if (obj.RowHandle < 0)
                        {
                            if (commonStatic.MessageBoxConfirmation("Do you want to Save?") == MessageBoxResult.Yes)
                            {
                                isBusy = true;
                                Agent.WMTempReceiptInsert(_drowv, WMTempReceiptInsertCompleted);
                            }
                            else
                            {
                                // Declining reloads from the service. This replaces the collection
                                // that holds the edited object, so the grid shows the stored
                                // values again.
                                isBusy = true;
                                Agent.WMTempReceiptGetAll(WMTempReceiptGetAllCompleted);
                            }

                        }
                        else
                        {
                            if (commonStatic.MessageBoxConfirmation("Do you want to Update?") == MessageBoxResult.Yes)
                            {
                                isBusy = true;
                                Agent.WMTempReceiptEdit(_drowv, WMTempReceiptEditCompleted);
                            }
                            else
                            {
                                isBusy = true;
                                Agent.WMTempReceiptGetAll(WMTempReceiptGetAllCompleted);
                            }
                        }

                    }
                }

                // Reached after either answer, and also when the arguments or the row are null.
                // Only the required-field failures skip it.
                this.AllowGridEditWMTempReceipt = false;
            }
            catch (Exception exc)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exc.Message.ToString());
            }
        }

        /// <summary>
        /// A null row counts as Id 0. Moving from Id 4 to Id 7 closes editing and clears both
        /// modes. Moving from no row to a row whose Id is 0 changes nothing, because both sides
        /// give 0.
        /// </summary>
        void oncmdFocusedRowChangedWMTempReceipt(FocusedRowChangedEventArgs obj)
        {
            try
            {
                int oldRowId = 0;
                int newRowId = 0;
                dbmlWMTempReceipt objNewRow = (dbmlWMTempReceipt)obj.NewRow;
                dbmlWMTempReceipt objOldRow = (dbmlWMTempReceipt)obj.OldRow;

                if (objNewRow != null) newRowId = objNewRow.Id;
                if (objOldRow != null) oldRowId = objOldRow.Id;

                if (oldRowId != newRowId)
                {
                    this.AllowGridEditWMTempReceipt = false;
                    blnAdd = false; blnEdit = false;
                }

            }
            catch (Exception exc)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exc.Message.ToString());
            }
        }

        void oncmdPreviewKeyDownWMTempReceipt(KeyEventArgs obj)
        {
            try
            {
                if (obj.Key == Key.Escape)
                {
                }
                // Pressing Enter in the Remark column of the last visible row or of the new-item
                // row commits the edit. That raises row validation, which saves the row.
                if (obj.Key == Key.Return)
                {
                    // The check compares FocusedRowHandle with VisibleRowCount - 1, treating the
                    // handle as a visible index. With 5 visible rows, Enter on handle 4 commits.
                    if (propGrdWMTempReceipt != null && propGrdWMTempReceipt.View != null)
                    {
                        if (propGrdWMTempReceipt.CurrentColumn == propGrdWMTempReceipt.Columns["Remark"])
                        {
                            if (propGrdWMTempReceipt.View.FocusedRowHandle == propGrdWMTempReceipt.VisibleRowCount - 1 || propGrdWMTempReceipt.View.FocusedRowHandle == GridControl.NewItemRowHandle)
                            {
                                propGrdWMTempReceipt.View.CommitEditing(true, true);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exc.Message.ToString());
            }
        }

        /// <summary>
        /// Needs a non-null parameter and a focused row. It passes the report name and the row's Id
        /// to the viewer, which must already have been captured by oncmdReportViewerLoad.
        /// </summary>
        void oncmdPrint(object obj)
        {
            if (obj == null) { return; }
            if (objdbmlWMTempReceiptRow != null)
            {
                objucReportViewerView.ReportSetting("rptWMTempReceipt", objdbmlWMTempReceiptRow.Id);
                objucReportViewerView.ShowHandlerDialog();
            }
        }
        #endregion
        #region Event Handler

        /// <summary>
        /// e.Result carries a status and a list. If reading it throws, the catch reports the
        /// exception and finally still clears isBusy.
        /// </summary>
        void WMTempReceiptGetAllCompleted(object sender, WMTempReceiptGetAllCompletedEventArgs e)
        {
            try
            {
                //  Only if the service successfully completed
                returndbmlWMTempReceipt rtobj = e.Result;
                if (rtobj.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                {
                    objdbmlWMTempReceiptList = rtobj.objdbmlWMTempReceipt;
                }
                else
                {
                    commonStatic.MessageBoxError(rtobj.objdbmlStatus.Status);
                }
            }
            catch (Exception exc)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exc.Message.ToString());
            }
            finally
            {
                isBusy = false;
            }
        }
        /// <summary>
        /// Same shape as the GetAll handler: on Success, the list returned with the insert replaces
        /// the bound collection, so no separate reload is needed.
        /// </summary>
        void WMTempReceiptInsertCompleted(object sender, WMTempReceiptInsertCompletedEventArgs e)
        {
            try
            {
                //  Only if the service successfully completed
                returndbmlWMTempReceipt rtobj = e.Result;
                if (rtobj.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                {
                    objdbmlWMTempReceiptList = rtobj.objdbmlWMTempReceipt;
                }
                else
                {
                    commonStatic.MessageBoxError(rtobj.objdbmlStatus.Status);
                }
            }
            catch (Exception exc)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exc.Message.ToString());
            }
            finally
            {
                isBusy = false;
            }
        }
        /// <summary>
        /// On Success, the list returned with the update replaces the bound collection; otherwise
        /// the status text is shown.
        /// </summary>
        void WMTempReceiptEditCompleted(object sender, WMTempReceiptEditCompletedEventArgs e)
        {
            try
            {
                //  Only if the service successfully completed
                returndbmlWMTempReceipt rtobj = e.Result;
                if (rtobj.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                {
                    objdbmlWMTempReceiptList = rtobj.objdbmlWMTempReceipt;
                }
                else
                {
                    commonStatic.MessageBoxError(rtobj.objdbmlStatus.Status);
                }
            }
            catch (Exception exc)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exc.Message.ToString());
            }
            finally
            {
                isBusy = false;
            }
        }
        /// <summary>
        /// On Success, the list returned after the delete replaces the collection, and the removed
        /// row leaves the grid this way.
        /// </summary>
        void WMTempReceiptDeleteCompleted(object sender, WMTempReceiptDeleteCompletedEventArgs e)
        {
            try
            {
                //  Only if the service successfully completed
                returndbmlWMTempReceipt rtobj = e.Result;
                if (rtobj.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                {
                    objdbmlWMTempReceiptList = rtobj.objdbmlWMTempReceipt;
                }
                else
                {
                    commonStatic.MessageBoxError(rtobj.objdbmlStatus.Status);
                }
            }
            catch (Exception exc)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, exc.Message.ToString());
            }
            finally
            {
                isBusy = false;
            }
        }

        #endregion

        #region Print

        // Report Viewer Loaded Method
        public RelayCommand<RoutedEventArgs> cmdReportViewerLoad { get; private set; }
        /// <summary>
        /// Keeps only the first loaded viewer; later Loaded events are ignored once the field is
        /// set. OriginalSource must be a ucReportViewerView, or the cast throws.
        /// </summary>
        void oncmdReportViewerLoad(RoutedEventArgs obj)
        {

            if (obj != null && objucReportViewerView == null)
            {
                objucReportViewerView = (ucReportViewerView)obj.OriginalSource;
            }

        }

        #endregion

        #region navigation

        /// <summary>
        /// Exposed so the view can bind a trigger that displays the Confirmation raised below.
        /// </summary>
        public IInteractionRequest NavigationInteractionRequest
        {
            get { return this.navigationInteractionRequest; }
        }

        /// <summary>
        /// While false, leaving the view proceeds without a prompt.
        /// </summary>
        public bool ConfirmNavigation
        {
            get { return _confirmNavigation; }
            set
            {
                _confirmNavigation = value;
                base.RaisePropertyChanged(() => this.ConfirmNavigation);
            }
        }

        /// <summary>
        /// Prism calls this before navigating away. Passing true to the callback lets navigation
        /// continue. When a prompt is raised, the user's Confirmed answer decides.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // If not confirming navigation return true
            if (!this.ConfirmNavigation)
            {
                continuationCallback(true);
            }
            else
            {
                this.navigationInteractionRequest.Raise(
                    new Confirmation { Content = "Proceed with navigation?", Title = "Confirm Navigation" },
                    c => { continuationCallback(c.Confirmed); });
            }

        }

        /// <summary>
        /// Returning true lets Prism reuse this instance for every navigation request to the view
        /// instead of creating a new one.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {

        }

        /// <summary>
        /// Acts only when a BusinessProcessId parameter is present. TryParse leaves 0 for text that
        /// is not a number.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            string id = navigationContext.Parameters["BusinessProcessId"];
            if (!String.IsNullOrEmpty(id))
            {
                int businessProcessId = 0;
                int.TryParse(id, out businessProcessId);
                this.BusinessProcessId = businessProcessId;
                // The business process is matched by Id in the shared list. Its fields are read
                // below, so a match must exist.
                base.CurrentItem = commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));
                // This parameter-built title, the two names joined by two spaces, is overwritten
                // by one of the four branches below.
                ViewTitle = Convert.ToString(navigationContext.Parameters["ViewTitleHin"]) + "  " + Convert.ToString(navigationContext.Parameters["ViewTitleEng"]);

                // Precedence: both titles give "ViewTitleHindi / ViewTitle", one alone is used as
                // is, and neither falls back to BusinessProcessName. For example, an empty
                // ViewTitleHindi and a ViewTitle of "Receipts" give "Receipts".
                if (!String.IsNullOrEmpty(CurrentItem.ViewTitleHindi) && !String.IsNullOrEmpty(CurrentItem.ViewTitle))
                {
                    ViewTitle = Convert.ToString(CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(CurrentItem.ViewTitle);
                }
                else if (!String.IsNullOrEmpty(CurrentItem.ViewTitleHindi))
                {
                    ViewTitle = Convert.ToString(CurrentItem.ViewTitleHindi);
                }
                else if (!String.IsNullOrEmpty(CurrentItem.ViewTitle))
                {
                    ViewTitle = Convert.ToString(CurrentItem.ViewTitle);
                }
                else
                {
                    ViewTitle = CurrentItem.BusinessProcessName;
                }
                // Bindings to CurrentItem are notified here, after ViewTitle has already been set.
                this.RaisePropertyChanged("CurrentItem");
            }
        }

        #endregion

    }
}

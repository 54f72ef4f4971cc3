/*
 * Drives a form for issuing and maintaining duplicate license records. Add opens an active-record
 * search window, and a double-click there asks the service for that record's header details. The
 * callback prefills a new draft with them and puts the form in add mode. Search opens a second
 * window of saved duplicates, and a pick reloads one record for editing, deleting or printing.
 * Every path shares the current record in rowdbmlWMDuplicateLicense, the IsAddOperation and
 * IsEditOperation flags, and the button flags set through ButtonEnableDisable. The child windows
 * and report viewer are only usable after their load commands have captured them, and printing
 * picks a report from the record's referenced business process id.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Editors;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using WpfRichText.Ex.Commands;
using WnMModule.Services;
using WnMModule.ChildWindow;
using Common;
using Common.SmartePDSService;
using Common.ServiceAgent.MasterWCFAgent;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Common.CustomControls;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Win32;

namespace WnMModule.ViewModels
{
    /// <summary>
    /// Bound as the data context of the duplicate license view and taking part in region
    /// navigation, so the region manager can ask it before leaving and pass it the business process
    /// id when arriving.
    /// </summary>
    public class DuplicateLicenseViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        #region Declaration

        private bool blnAdd = false;
        private bool blnEdit = false;
        /// <summary>
        /// Proxy used for every service call in this class, both the synchronous insert, edit and
        /// delete calls and the asynchronous get calls that report back through the completed
        /// handlers at the end of the class.
        /// </summary>
        MasterWCFagent Agent = new MasterWCFagent();

        /// <summary>
        /// Raised by ConfirmNavigationRequest when a leave confirmation is needed, and exposed
        /// read-only through NavigationInteractionRequest so the view can show the prompt.
        /// </summary>
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;
        /// <summary>
        /// These three references stay null until the matching load command has run with the
        /// control as the event's original source. The show, hide and print methods dereference
        /// them directly, so the view must raise those load events before any of those commands are
        /// used.
        /// </summary>
        private cwActiveDuplicateSearch objcwActiveDuplicateSearch;
        private cwDuplicateSearch objcwDuplicateSearch;
        private ucReportViewerView objucReportViewerView;

        private int _businessProcessId;

        #region "Security Info"

        /// <summary>
        /// These flags drive the enabled state of the toolbar buttons. Their initial values matter
        /// only until OnLoad, which calls ButtonEnableDisable and overwrites all but IsCloseEnable.
        /// </summary>
        private bool _IsAddEnable = true;
        public bool IsAddEnable
        {
            get
            {
                return _IsAddEnable;
            }
            set
            {
                _IsAddEnable = value;
                RaisePropertyChanged("IsAddEnable");
            }
        }

        private bool _IsEditEnable = false;
        public bool IsEditEnable
        {
            get
            {
                return _IsEditEnable;
            }
            set
            {
                _IsEditEnable = value;
                RaisePropertyChanged("IsEditEnable");
            }
        }

        private bool _IsSearchEnable = true;
        public bool IsSearchEnable
        {
            get
            {
                return _IsSearchEnable;
            }
            set
            {
                _IsSearchEnable = value;
                RaisePropertyChanged("IsSearchEnable");
            }
        }

        private bool _IsCloseEnable = true;
        public bool IsCloseEnable
        {
            get
            {
                return _IsCloseEnable;
            }
            set
            {
                _IsCloseEnable = value;
                RaisePropertyChanged("IsCloseEnable");
            }
        }

        private bool _IsDeleteEnable = true;
        public bool IsDeleteEnable
        {
            get
            {
                return _IsDeleteEnable;
            }
            set
            {
                _IsDeleteEnable = value;
                RaisePropertyChanged("IsDeleteEnable");
            }
        }

        private bool _IsSaveEnable = true;
        public bool IsSaveEnable
        {
            get
            {
                return _IsSaveEnable;
            }
            set
            {
                _IsSaveEnable = value;
                RaisePropertyChanged("IsSaveEnable");
            }
        }

        private bool _IsCancelEnable = true;
        public bool IsCancelEnable
        {
            get
            {
                return _IsCancelEnable;
            }
            set
            {
                _IsCancelEnable = value;
                RaisePropertyChanged("IsCancelEnable");
            }
        }

        private bool _IsPrintLicense = true;
        public bool IsPrintLicense
        {
            get
            {
                return _IsPrintLicense;
            }
            set
            {
                _IsPrintLicense = value;
                RaisePropertyChanged("IsPrintLicense");
            }
        }

        private bool _IsPrintReceipt = true;
        public bool IsPrintReceipt
        {
            get
            {
                return _IsPrintReceipt;
            }
            set
            {
                _IsPrintReceipt = value;
                RaisePropertyChanged("IsPrintReceipt");
            }
        }

        /// <summary>
        /// Read once from the session settings when the view model is built, so a later change in
        /// SecurityInfoClient is not seen unless the setter is called.
        /// </summary>
        private string _dateFormat = SecurityInfoClient.DateFormat;
        #endregion

        public string dateFormat
        {
            get { return _dateFormat; }
            set
            {
                _dateFormat = value;
                RaisePropertyChanged("dateFormat");
            }
        }

        /// <summary>
        /// Mode flag without change notification, read by oncmdSave and oncmdCancel to decide
        /// between the insert and update paths. It is set to true only by the header lookup
        /// callback, once a draft has been prefilled.
        /// </summary>
        private bool _IsAddOperation = false;
        public bool IsAddOperation
        {
            get
            {
                return _IsAddOperation;
            }
            set
            {
                _IsAddOperation = value;
            }
        }

        /// <summary>
        /// Set by oncmdEdit. oncmdSave sends the record to the update call only while this is true
        /// and IsAddOperation is false.
        /// </summary>
        private bool _IsEditOperation = false;
        public bool IsEditOperation
        {
            get
            {
                return _IsEditOperation;
            }
            set
            {
                _IsEditOperation = value;
            }
        }

        /// <summary>
        /// True while a draft or an edit is open, so the input fields accept changes. Save success,
        /// delete, cancel and a reload from the service set it back to false.
        /// </summary>
        private bool _EnableControl = false;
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

        private int _intRowHandle = 0;
        public int intRowHandle
        {
            get
            {
                return _intRowHandle;
            }
            set
            {
                _intRowHandle = value;
            }
        }

        private bool _AllowGridEditWMTempReceipt = false;
        public bool AllowGridEditWMTempReceipt
        {
            get
            {
                return _AllowGridEditWMTempReceipt;
            }
            set
            {
                _AllowGridEditWMTempReceipt = value;
                RaisePropertyChanged("AllowGridEditWMTempReceipt");
            }
        }

        /// <summary>
        /// Taken from the navigation parameter in OnNavigatedTo, then copied into BPId of every
        /// draft the header callback builds. A draft gets 0 if navigation supplied no usable id.
        /// </summary>
        public int BusinessProcessId
        {
            get { return _businessProcessId; }
            set
            {
                _businessProcessId = value;
                this.RaisePropertyChanged(() => BusinessProcessId);
            }
        }

        /// <summary>
        /// Busy indicator for the view. Handlers set it before a service call and clear it in their
        /// finally blocks.
        /// </summary>
        private bool _isBusy = false;
        public bool isBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                _isBusy = value;
                RaisePropertyChanged("isBusy");
            }
        }

        private string _ViewTitle = "";
        public string ViewTitle
        {
            get
            {
                return _ViewTitle;
            }
            set
            {
                _ViewTitle = value;
                RaisePropertyChanged("ViewTitle");
            }
        }

        #region "Global"

        private ObservableCollection<dbmlWMDuplicateLicense> _objdbmlWMDuplicateLicenseList = new ObservableCollection<dbmlWMDuplicateLicense>();
        public ObservableCollection<dbmlWMDuplicateLicense> objdbmlWMDuplicateLicenseList
        {
            set
            {
                _objdbmlWMDuplicateLicenseList = value;
                RaisePropertyChanged("objdbmlWMDuplicateLicenseList");
            }
            get
            {
                return _objdbmlWMDuplicateLicenseList;
            }
        }

        /// <summary>
        /// The record the form is bound to. Most paths assign a new instance rather than editing
        /// fields in place, so the property change notification tells the view to rebind the whole
        /// form.
        /// </summary>
        private dbmlWMDuplicateLicense _rowdbmlWMDuplicateLicense = new dbmlWMDuplicateLicense();
        public dbmlWMDuplicateLicense rowdbmlWMDuplicateLicense
        {
            get
            {
                return _rowdbmlWMDuplicateLicense;
            }
            set
            {
                _rowdbmlWMDuplicateLicense = value;
                RaisePropertyChanged("rowdbmlWMDuplicateLicense");
            }
        }

        /// <summary>
        /// Holds the header rows returned by the active-record lookup. The setter raises no change
        /// notification, so the view is not told when the callback replaces the list.
        /// </summary>
        private ObservableCollection<dbmlWMHeaderForDuplicateLicenseView> _objdbmlWMHeaderForDuplicateLicenseViewList = new ObservableCollection<dbmlWMHeaderForDuplicateLicenseView>();
        public ObservableCollection<dbmlWMHeaderForDuplicateLicenseView> objdbmlWMHeaderForDuplicateLicenseViewList
        {
            set
            {
                _objdbmlWMHeaderForDuplicateLicenseViewList = value;
            }
            get
            {
                return _objdbmlWMHeaderForDuplicateLicenseViewList;
            }
        }

        /// <summary>
        /// First header row from the lookup. The callback copies its reference, applicant and
        /// receipt fields into the new draft.
        /// </summary>
        private dbmlWMHeaderForDuplicateLicenseView _rowdbmlWMHeaderForDuplicateLicenseView = new dbmlWMHeaderForDuplicateLicenseView();
        public dbmlWMHeaderForDuplicateLicenseView rowdbmlWMHeaderForDuplicateLicenseView
        {
            get
            {
                return _rowdbmlWMHeaderForDuplicateLicenseView;
            }
            set
            {
                _rowdbmlWMHeaderForDuplicateLicenseView = value;
                RaisePropertyChanged("rowdbmlWMHeaderForDuplicateLicenseView");
            }
        }
        #endregion
        #endregion

        public DuplicateLicenseViewModel(IDataService dataService,
                   IEventAggregator eventAggregator,
                   IRegionManager regionManager)
        {
            // Errors during setup go to the message box handler instead of being thrown, so the
            // view model is still created even if command wiring fails.
            try
            {
                navigationInteractionRequest = new InteractionRequest<Confirmation>();
                Agent = new MasterWCFagent();
                OnLoad();
            }
            catch (Exception ex)
            {
                // Same reporting pattern as the other handlers: the assembly, class and method
                // name and the exception text go to a shared message box handler.
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }


        /// <summary>
        /// Creates every command the view binds to. Button and grid commands take an object
        /// parameter. The load commands use RoutedEventArgs so they can capture the raised control
        /// from OriginalSource. It finishes by putting the toolbar into its idle state.
        /// </summary>
        private void OnLoad()
        {
            cmdAdd = new DelegateCommand<object>(oncmdAdd);
            cmdEdit = new DelegateCommand<object>(oncmdEdit);
            cmdSave = new DelegateCommand<object>(oncmdSave);
            cmdDelete = new DelegateCommand<object>(oncmdDelete);

            cmdSearch = new DelegateCommand<object>(oncmdSearch);
            cmdCancel = new DelegateCommand<object>(oncmdCancel);
            cmdPrintReceipt = new DelegateCommand<object>(oncmdPrintReceipt);
            cmdPrintLicense = new DelegateCommand<object>(oncmdPrintLicense);
            cmdMouseDoubleClickActiveSearch = new DelegateCommand<object>(oncmdMouseDoubleClickActiveSearch);
            cmdMouseDoubleClick = new DelegateCommand<object>(oncmdMouseDoubleClick);
            cmdGDLoadSearchDP = new RelayCommand<RoutedEventArgs>(oncmdGDLoadSearchDP);
            cmdGDLoadSearch = new RelayCommand<RoutedEventArgs>(oncmdGDLoadSearch);
            cmdReportViewerLoad = new RelayCommand<RoutedEventArgs>(oncmdReportViewerLoad);
            // Arguments follow the order add, edit, delete, search, save, cancel, print license,
            // print receipt. Here only Add and Search are enabled, which is the idle state also
            // restored after delete and after cancelling an add.
            ButtonEnableDisable(true, false, false, true, false, false, false, false);
        }

        /// <summary>
        /// Checks the four fields a save needs and gathers every missing one into one message
        /// instead of stopping at the first. For example, a record with no receipt date and no
        /// amount shows two lines, "enter Receipt Date." then "enter Receipt Amount.", and returns
        /// false.
        /// </summary>
        private bool CheckValidate()
        {
            bool blnValid = true;
            string strError = string.Empty;
            try
            {
                if (!rowdbmlWMDuplicateLicense.DLReceiptDate.HasValue)
                {
                    strError += "enter Receipt Date.\n";
                }
                if (!rowdbmlWMDuplicateLicense.DLAmount.HasValue)
                {
                    strError += "enter Receipt Amount.\n";
                }
                if (!rowdbmlWMDuplicateLicense.DocumentDate.HasValue)
                {
                    strError += "enter Document Date\n";
                }
                // Only a null Remark is rejected here. An empty string set by the bound text box
                // passes this check.
                if (rowdbmlWMDuplicateLicense.Remark == null )
                {
                    strError += "enter Reason\n";
                }
                // Any text added above means at least one field is missing, so the combined list
                // is shown and the save is blocked.
                if ((strError != null) && (strError != ""))
                {
                    blnValid = false;
                    commonStatic.MessageBoxInformation(strError);
                }
            }
            catch (Exception ex)
            {
                // An exception while checking is treated as a failed validation, so oncmdSave
                // never sends a record whose check did not finish.
                blnValid = false;
                commonStatic.MessageBoxInformation(ex.Message);
            }
            return blnValid;
        }

        /// <summary>
        /// Sets the eight toolbar flags in one call so each mode change leaves them consistent.
        /// IsCloseEnable is not part of it and keeps whatever value it has.
        /// </summary>
        private void ButtonEnableDisable(bool blnAdd, bool blnEdit, bool blnDelete,
                                         bool blnSearch, bool blnSave, bool blnCancel,
                                         bool blnPrintLicense, bool blnPrintRceipt)
        {
            IsAddEnable = blnAdd;
            IsEditEnable = blnEdit;
            IsDeleteEnable = blnDelete;
            IsSearchEnable = blnSearch;
            IsCancelEnable = blnCancel;
            IsSaveEnable = blnSave;
            IsPrintLicense = blnPrintLicense;
            IsPrintReceipt = blnPrintRceipt;
        }

        /// <summary>
        /// Resets the form by binding a fresh, empty record instead of clearing fields one by one.
        /// </summary>
        private void ClearAll()
        {
            rowdbmlWMDuplicateLicense = new dbmlWMDuplicateLicense();
        }
        #region "Command"

        /// <summary>
        /// Command properties have private setters, so only OnLoad assigns them, and the view must
        /// bind to them after construction.
        /// </summary>
        public ICommand cmdAdd { get; private set; }
        public ICommand cmdEdit { get; private set; }
        public ICommand cmdDelete { get; private set; }
        public ICommand cmdSave { get; private set; }
        public ICommand cmdSearch { get; private set; }
        public ICommand cmdCancel { get; private set; }
        public ICommand cmdClose { get; private set; }
        public ICommand CloseCommand { get; private set; }
        public ICommand cmdPrintReceipt { get; private set; }
        public ICommand cmdPrintLicense { get; private set; }
        public RelayCommand<RoutedEventArgs> cmdGDLoadSearch { get; private set; }
        public RelayCommand<RoutedEventArgs> cmdGDLoadSearchDP { get; private set; }
        public ICommand cmdMouseDoubleClickActiveSearch { get; private set; }
        public ICommand cmdMouseDoubleClick { get; private set; }
        public RelayCommand<RoutedEventArgs> cmdReportViewerLoad { get; private set; }
        #endregion

        /// <summary>
        /// Captures the report viewer the first time its load event fires. Later loads are ignored
        /// because of the null check, and a source that is not a ucReportViewerView makes the cast
        /// throw InvalidCastException.
        /// </summary>
        private void oncmdReportViewerLoad(RoutedEventArgs obj)
        {
            if ((obj != null) && (objucReportViewerView == null))
            {
                objucReportViewerView = (ucReportViewerView)obj.OriginalSource;
            }
        }

        /// <summary>
        /// Captures the active-record search window on its first load so oncmdAdd and the
        /// double-click handler can show and hide it.
        /// </summary>
        private void oncmdGDLoadSearch(RoutedEventArgs obj)
        {
            if ((obj != null) && (objcwActiveDuplicateSearch == null))
            {
                objcwActiveDuplicateSearch = (cwActiveDuplicateSearch)obj.OriginalSource;
            }
        }

        /// <summary>
        /// Shows or hides the captured active search window. It needs oncmdGDLoadSearch to have run
        /// first, or the call dereferences null.
        /// </summary>
        void ShowActiveSearchWindow(bool blnShow)
        {
            if (blnShow)
            {
                objcwActiveDuplicateSearch.ShowHandlerDialog();
            }
            else
            {
                objcwActiveDuplicateSearch.HideHandlerDialog();
            }
        }

        /// <summary>
        /// Handles a double-click in the active-record search. It goes on only when the sender's
        /// runtime type name is exactly GridControl, the grid is grdActiveWnMSearch, and the
        /// focused row has a handle of zero or more and a non-null WMHeaderId. The selected row is
        /// read from the window's own grid field, not the passed grid.
        /// </summary>
        private void oncmdMouseDoubleClickActiveSearch(object obj)
        {
            try
            {
                if (obj != null)
                {
                    GridControl grid = obj as GridControl;
                    Type type = obj.GetType();
                    if (type.Name == "GridControl")
                    {
                        if (grid.Name == "grdActiveWnMSearch")
                        {
                            if ((grid.View.FocusedRowHandle >= 0) && (grid.GetFocusedRowCellValue("WMHeaderId") != null))
                            {
                                object row = grid.GetFocusedRow();
                                // The direct cast throws InvalidCastException if the focused row
                                // is not a dbmlWMHeaderSearchView, and the catch block then hides
                                // the window and reports the error.
                                dbmlWMHeaderSearchView objAWmS = (dbmlWMHeaderSearchView)objcwActiveDuplicateSearch.grdActiveWnMSearch.GetFocusedRow();
                                if (objAWmS != null)
                                {
                                    isBusy = true;
                                    // Starts an asynchronous lookup of the header details. The
                                    // draft is built later in
                                    // WMHeaderForDuplicateLicenseViewGetByRefWMIdCompleted, so
                                    // nothing on the form changes before this method returns.
                                    Agent.WMHeaderForDuplicateLicenseViewGetByRefWMId(objAWmS.WMHeaderId, WMHeaderForDuplicateLicenseViewGetByRefWMIdCompleted);
                                }
                            }
                            else
                            {
                                // Double-clicking a header row or empty area gives no valid
                                // focused row, so the window stays open and the early return skips
                                // the hide below.
                                ShowActiveSearchWindow(true);
                                return;
                            }
                        }
                    }
                }
                // Reached after a successful pick, and also when the sender is not the expected
                // grid, so in both cases the search window closes.
                ShowActiveSearchWindow(false);
            }
            catch (Exception ex)
            {
                // The window is hidden before the error is reported, so a failed pick does not
                // leave the dialog over the form.
                ShowActiveSearchWindow(false);
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
                isBusy = false;
            }
        }

        /// <summary>
        /// Captures the saved-duplicates search window on its first load. oncmdSearch and
        /// oncmdMouseDoubleClick depend on this reference.
        /// </summary>
        private void oncmdGDLoadSearchDP(RoutedEventArgs obj)
        {
            if ((obj != null) && (objcwDuplicateSearch == null))
            {
                objcwDuplicateSearch = (cwDuplicateSearch)obj.OriginalSource;
            }
        }
        /// <summary>
        /// Shows or hides the saved-duplicates search window. It needs oncmdGDLoadSearchDP to have
        /// run first.
        /// </summary>
        void ShowSearchWindow(bool blnShow)
        {
            if (blnShow)
            {
                objcwDuplicateSearch.ShowHandlerDialog();
            }
            else
            {
                objcwDuplicateSearch.HideHandlerDialog();
            }
        }

        /// <summary>
        /// Handles a double-click in the saved-duplicates search. It uses the same guards as the
        /// active search, but the grid must be grdDPSearch and the focused row must have a non-null
        /// DLId.
        /// </summary>
        private void oncmdMouseDoubleClick(object obj)
        {
            try
            {
                if (obj != null)
                {
                    GridControl grid = obj as GridControl;
                    Type type = obj.GetType();
                    if (type.Name == "GridControl")
                    {
                        if (grid.Name == "grdDPSearch")
                        {
                            if ((grid.View.FocusedRowHandle >= 0)
                                && (grid.GetFocusedRowCellValue("DLId") != null))
                            {
                                object row = grid.GetFocusedRow();
                                dbmlWMDuplicateLicense objdr = (dbmlWMDuplicateLicense)objcwDuplicateSearch.grdDPSearch.GetFocusedRow();
                                if (objdr != null)
                                {
                                    isBusy = true;
                                    // Asynchronous fetch of the full saved record by DLId.
                                    // WMDuplicateLicenseGetByIdCompleted binds it to the form when
                                    // the reply arrives.
                                    Agent.WMDuplicateLicenseGetById(objdr.DLId, WMDuplicateLicenseGetByIdCompleted);
                                    // View mode is set right away, without waiting for the fetch:
                                    // Add, Edit, Delete, Search and both print buttons on, Save
                                    // and Cancel off.
                                    ButtonEnableDisable(true, true, true, true, false, false, true, true);
                                }
                            }
                            else
                            {
                                // No valid row is focused, so the window stays open for another
                                // pick.
                                ShowSearchWindow(true);
                                return;
                            }
                        }
                    }
                }
                ShowSearchWindow(false);
            }
            catch (Exception ex)
            {
                ShowSearchWindow(false);
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
                isBusy = false;
            }
        }

        #region "Methods"

        /// <summary>
        /// Only opens the active-record search. Add mode itself starts in the header lookup
        /// callback, after the user has picked a record.
        /// </summary>
        private void oncmdAdd(object obj)
        {
            try
            {
                ShowActiveSearchWindow(true);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Puts the loaded record into edit mode. Only Save and Cancel stay enabled, the inputs
        /// unlock, and the mode flags route the next save to the update call.
        /// </summary>
        private void oncmdEdit(object obj)
        {
            try
            {
                ButtonEnableDisable(false, false, false, false, true, true, false, false);
                EnableControl = true;
                IsEditOperation = true;
                IsAddOperation = false;
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Validates the form, asks for confirmation, then sends the current record to the insert
        /// or update call according to the mode flags. When neither flag is set, a valid form is
        /// not sent anywhere.
        /// </summary>
        private void oncmdSave(object obj)
        {
            try
            {
                if (CheckValidate())
                {
                    // Both save calls take a wrapper holding a collection, so the single current
                    // record is put in a one-item list before it is sent.
                    returndbmlWMDuplicateLicense objReturnObj = new returndbmlWMDuplicateLicense();
                    objReturnObj.objdbmlWMDuplicateLicense = new ObservableCollection<dbmlWMDuplicateLicense>();
                    if (IsAddOperation == true)
                    {
                        if (commonStatic.MessageBoxConfirmation("Do you want to Save") == MessageBoxResult.Yes)
                        {
                            isBusy = true;
                            objReturnObj.objdbmlWMDuplicateLicense.Add(rowdbmlWMDuplicateLicense);
                            // Synchronous insert. The reply carries a status and the stored
                            // record, and is read right here instead of in a callback.
                            returndbmlWMDuplicateLicense returnObj = Agent.WMDuplicateLicenseInsert(objReturnObj);
                            // A save counts as done only when the returned status id equals the
                            // Success value. Any other status shows the service's status text as
                            // an error.
                            if (returnObj.objdbmlStatus.StatusId == (int)EnumStatus.Success && returnObj.objdbmlStatus.StatusId != null)
                            {
                                IsAddEnable = IsEditEnable = false;
                                EnableControl = false;
                                // The form is rebound to the first record the service returned, so
                                // later Edit, Delete and print commands act on the stored copy and
                                // not on the local draft.
                                rowdbmlWMDuplicateLicense = returnObj.objdbmlWMDuplicateLicense.FirstOrDefault();
                                // After a successful insert the form goes to view mode with
                                // printing enabled. This overrides the Add and Edit flags cleared
                                // two lines above.
                                ButtonEnableDisable(true, true, true, true, false, false, true, true);
                                commonStatic.MessageBoxInformation("Data Saved Successfully!");
                            }
                            else
                            {
                                commonStatic.MessageBoxError(returnObj.objdbmlStatus.Status);
                            }
                        }
                    }
                    else if (IsEditOperation == true)
                    {
                        if (commonStatic.MessageBoxConfirmation("Do you want Update") == MessageBoxResult.Yes)
                        {
                            isBusy = true;
                            objReturnObj.objdbmlWMDuplicateLicense.Add(rowdbmlWMDuplicateLicense);
                            // Synchronous update of the edited record, checked against the same
                            // Success status as the insert.
                            returndbmlWMDuplicateLicense returnObj = Agent.WMDuplicateLicenseEdit(objReturnObj);

                            if (returnObj != null && returnObj.objdbmlStatus.StatusId == (int)EnumStatus.Success && returnObj.objdbmlStatus.StatusId != null)
                            {
                                ButtonEnableDisable(true, true, true, true, false, false, true, true);
                                EnableControl = false;
                                commonStatic.MessageBoxInformation("Data Saved Successfully!");
                            }
                            else
                            {
                                isBusy = false;
                                commonStatic.MessageBoxError(returnObj.objdbmlStatus.Status);
                            }
                        }
                        else
                        {
                            // Declining the update reloads the record by its DLId, so the unsaved
                            // changes on the form are thrown away.
                            if (rowdbmlWMDuplicateLicense != null)
                            {
                                isBusy = true;
                                Agent.WMDuplicateLicenseGetById(rowdbmlWMDuplicateLicense.DLId, WMDuplicateLicenseGetByIdCompleted);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
                isBusy = false;
            }
        }

        /// <summary>
        /// Opens the saved-duplicates search. The record is loaded only when the user double-clicks
        /// a row in it.
        /// </summary>
        private void oncmdSearch(object obj)
        {
            ShowSearchWindow(true);
        }

        /// <summary>
        /// Deletes the current record by its DLId after confirmation. On success the form gets a
        /// blank record and the toolbar returns to the idle Add and Search state.
        /// </summary>
        private void oncmdDelete(object obj)
        {
            try
            {
                if (rowdbmlWMDuplicateLicense != null)
                {
                    if (commonStatic.MessageBoxConfirmation("Do you want to Delete") == MessageBoxResult.Yes)
                    {
                        isBusy = true;
                        returndbmlStatus returnObj = Agent.WMDuplicateLicenseDelete(rowdbmlWMDuplicateLicense.DLId);
                        // Success is judged by the same Success status comparison as the save
                        // paths. Any other status shows the service's message and leaves the form
                        // as it was.
                        if (returnObj.objdbmlStatus.StatusId == (int)EnumStatus.Success && returnObj.objdbmlStatus.StatusId != null)
                        {
                            EnableControl = false;
                            rowdbmlWMDuplicateLicense = new dbmlWMDuplicateLicense();
                            ButtonEnableDisable(true, false, false, true, false, false, false, false);
                            commonStatic.MessageBoxInformation("Delete Successfully!");
                        }
                        else
                        {
                            commonStatic.MessageBoxError(returnObj.objdbmlStatus.Status);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
                isBusy = false;
            }
        }
        
        /// <summary>
        /// Leaves add or edit mode. An add drops the draft and returns to idle. An edit returns to
        /// view mode and reloads the stored record, so local changes are lost.
        /// </summary>
        private void oncmdCancel(object obj)
        {
            try
            {
                if (IsAddOperation == true)
                {
                    // Both flags are cleared here, so the edit branch below cannot also run after
                    // an add is cancelled.
                    IsAddOperation = false;
                    IsEditOperation = false;
                    EnableControl = false;
                    ButtonEnableDisable(true, false, false, true, false, false, false, false);
                    rowdbmlWMDuplicateLicense = new dbmlWMDuplicateLicense();
                }
                if (IsEditOperation == true)
                {
                    IsAddOperation = false;
                    IsEditOperation = false;
                    EnableControl = false;
                    ButtonEnableDisable(true, true, true, true, false, false, true, true);

                    // Reload is asynchronous. The fetched record replaces the edited one when
                    // WMDuplicateLicenseGetByIdCompleted runs.
                    if (rowdbmlWMDuplicateLicense != null)
                    {
                        isBusy = true;
                        Agent.WMDuplicateLicenseGetById(rowdbmlWMDuplicateLicense.DLId, WMDuplicateLicenseGetByIdCompleted);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
                isBusy = false;
            }
        }

        /// <summary>
        /// The receipt report is keyed by the duplicate record's own DLId, while the license
        /// reports below are keyed by RefId, the original record the duplicate refers to.
        /// </summary>
        private void oncmdPrintReceipt(object obj)
        {
            if(rowdbmlWMDuplicateLicense !=null)
            {
                objucReportViewerView.ReportSetting("rptWMPaymentRceiptForDuplicateLicense", rowdbmlWMDuplicateLicense.DLId);
                objucReportViewerView.ShowHandlerDialog();
            }
        }

        /// <summary>
        /// Picks a license report from the referenced business process id that the header callback
        /// copied into RefBPId, then opens it for the original record's RefId. Renewal and
        /// alteration codes for the same kind of instrument share a report. An id with no matching
        /// case prints nothing and shows no message.
        /// </summary>
        private void oncmdPrintLicense(object obj)
        {
            try
            {
                if (rowdbmlWMDuplicateLicense != null)
                {
                    switch (rowdbmlWMDuplicateLicense.RefBPId)
                    {
                        // These renewal and alteration codes for weights, measures, balances,
                        // tapes and similar items all use the general weights and measures license
                        // report.
                        case (int)FormCode.WeightandMeasuresRenewalBpId: // Weights and Measures Services
                        case (int)EnumValueMaping.FormCodeforAlteration.OthersFormBPIdforAlt:
                        case (int)FormCode.CaratWeightRenewalBpId:
                        case (int)FormCode.CylinderKnobRenewalBpId:
                        case (int)FormCode.SheetMetalRenewalBpId:
                        case (int)FormCode.IronHexagonalRenewalBpId:
                        case (int)FormCode.ClothMeterRenewalBpId:
                        case (int)FormCode.BeamScalesRenewalBpId:
                        case (int)FormCode.BeamScalesDiaRenewalBpId:
                        case (int)FormCode.PegMeasuresRenewalBpId:
                        case (int)FormCode.CounterScaleRenewalBpId:
                        case (int)FormCode.SpringBalancesRenewalBpId:
                        case (int)FormCode.SteelTapeRenewalBpId:
                        case (int)EnumValueMaping.FormCodeforAlteration.CaratWeightFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.CylinderKnobFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.SheetMetalFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.IronHexagonalFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.ClothMeterFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.BeamScalesFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.BeamScalesDiaFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.PegMeasuresFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.CounterScaleFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.SpringBalancesFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.SteelTapeFormBPIdforAlt:
                            // ReportSetting is given the report name and record id before the
                            // viewer opens, so the dialog shows the chosen report.
                            objucReportViewerView.ReportSetting("rptWeightandMeasuresLicense", rowdbmlWMDuplicateLicense.RefId);
                            objucReportViewerView.ShowHandlerDialog();
                            break;
                        // For example, a RefBPId equal to FormCode.ConicalLitersRenewalBpId or its
                        // alteration code lands here and prints the conical and cylindrical
                        // license for RefId.
                        case (int)FormCode.ConicalLitersRenewalBpId: // Conical and Cylidrical
                        case (int)EnumValueMaping.FormCodeforAlteration.ConicalLitersFormBPIdforAlt:
                            objucReportViewerView.ReportSetting("rptWMConicalAndCylidricalLicense", rowdbmlWMDuplicateLicense.RefId);
                            objucReportViewerView.ShowHandlerDialog();
                            break;
                        // Electronic, automatic, non-automatic, self-indicating and platform
                        // balance codes, both renewal and alteration, share the electronic
                        // instrument license report.
                        case (int)FormCode.ElectronicInstrumentRenewalBpId: // Electronic Instrument License
                        case (int)EnumValueMaping.FormCodeforAlteration.ElectronicInstrumentFormBPIdforAlt:
                        case (int)FormCode.NonAutomaticWtInstrumentBpId:
                        case (int)FormCode.SelfSemiIndicatingInstrumentBpId:
                        case (int)FormCode.AutomaticWtInstrumentBpId:
                        case (int)FormCode.PlatformBalanceRenewalBpId:
                        case (int)FormCode.PlatformBalanceProRenewalBpId:
                        case (int)EnumValueMaping.FormCodeforAlteration.NonAutomaticWtInstrumentFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.SelfSemiIndicatingInstrumentFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.AutomaticWtInstrumentFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.PlatformBalanceFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.PlatformBalanceProFormBPIdforAlt:
                            objucReportViewerView.ReportSetting("rptWMElectronicInstrumetLicense", rowdbmlWMDuplicateLicense.RefId);
                            objucReportViewerView.ShowHandlerDialog();
                            break;
                        case (int)FormCode.ElectronicBalanceRenewalBpId: // Weigh Bridge License
                        case (int)EnumValueMaping.FormCodeforAlteration.ElectronicBalanceFormBPIdforAlt:
                            objucReportViewerView.ReportSetting("rptWMWeighBridgeLicense", rowdbmlWMDuplicateLicense.RefId);
                            objucReportViewerView.ShowHandlerDialog();
                            break;
                        // Flow meter, dispensing unit, bullet tank and storage tank codes print
                        // the flow meter license report.
                        case (int)FormCode.FlowMeterRenewalBpId: // Flow Meter License
                        case (int)EnumValueMaping.FormCodeforAlteration.FlowMeterFormBPIdforAlt:
                        case (int)FormCode.DispendingUnitRenewalBpId:
                        case (int)FormCode.BulletTankRenewalBpId:
                        case (int)FormCode.StorageTankRenewalBpId:
                        case (int)EnumValueMaping.FormCodeforAlteration.DispendingUnitFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.BulletTankFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.StorageTankFormBPIdforAlt:
                            objucReportViewerView.ReportSetting("rptWMFlowMeterLicense", rowdbmlWMDuplicateLicense.RefId);
                            objucReportViewerView.ShowHandlerDialog();
                            break;
                        case (int)FormCode.VolumeFilterRenewalBpId: // Act for Volume Filter
                        case (int)EnumValueMaping.FormCodeforAlteration.VolumeFilterFormBPIdforAlt:
                            objucReportViewerView.ReportSetting("rptWMVolumeFilterLicense", rowdbmlWMDuplicateLicense.RefId);
                            objucReportViewerView.ShowHandlerDialog();
                            break;
                        case (int)FormCode.PetrolPumpRenewalBpId: // Petrol Pump
                        case (int)EnumValueMaping.FormCodeforAlteration.PetrolPumpFormBPIdforAlt:
                            objucReportViewerView.ReportSetting("rptWMPetrolPupmLicense", rowdbmlWMDuplicateLicense.RefId);
                            objucReportViewerView.ShowHandlerDialog();
                            break;
                        case (int)FormCode.TankLorryRenewalBpId: // Tank Lorry
                        case (int)EnumValueMaping.FormCodeforAlteration.TankLorryFormBPIdforAlt:
                            objucReportViewerView.ReportSetting("rptWMTankLorryLicense", rowdbmlWMDuplicateLicense.RefId);
                            objucReportViewerView.ShowHandlerDialog();
                            break;
                        case (int)FormCode.AutoTaxiMeterRenewalBpId: // Auto Rickshaw Or Taxi
                        case (int)EnumValueMaping.FormCodeforAlteration.AutoTaxiMeterFormBPIdforAlt:
                            objucReportViewerView.ReportSetting("rptWMAutoandTaxiLicense", rowdbmlWMDuplicateLicense.RefId);
                            objucReportViewerView.ShowHandlerDialog();
                            break;
                        case (int)FormCode.ProvenMeasuresRenewalBpId: //Standard Or Primary Measures
                        case (int)EnumValueMaping.FormCodeforAlteration.ProvenMeasuresFormBPIdforAlt:
                            objucReportViewerView.ReportSetting("rptWMProvenMeasuresLicense", rowdbmlWMDuplicateLicense.RefId);
                            objucReportViewerView.ShowHandlerDialog();
                            break;
                        // These cases, like the ones above, pair one renewal code with its
                        // alteration code and a report of their own.
                        case (int)FormCode.DiscontinueTotalMachineBpId:
                        case (int)EnumValueMaping.FormCodeforAlteration.DiscontinueTotalMachineFormBPIdforAlt:
                            objucReportViewerView.ReportSetting("rptWMDiscontinuoustotalizingMachineLicense", rowdbmlWMDuplicateLicense.RefId);
                            objucReportViewerView.ShowHandlerDialog();
                            break;
                        case (int)FormCode.LengthMeasuresRenewalBpId:
                        case (int)EnumValueMaping.FormCodeforAlteration.LengthMeasuresFormBPIdforAlt:
                            objucReportViewerView.ReportSetting("rptWMLengthMeasuresLicense", rowdbmlWMDuplicateLicense.RefId);
                            objucReportViewerView.ShowHandlerDialog();
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Print errors, including a null report viewer, show only the exception text in an
                // error box and skip the shared exception handler.
                commonStatic.MessageBoxError(ex.Message.ToString());
            }
        }
        #endregion

        #region INavigation Interaction

        /// <summary>
        /// Gets the <see cref="InteractionRequest" /> that is used to trigger
        /// a navigation confirmation.
        /// </summary>
        public IInteractionRequest NavigationInteractionRequest
        {
            // Exposed as the read-only interface so the view can bind a trigger to the
            // confirmation prompt but cannot replace the request.
            get { return navigationInteractionRequest; }
        }

        /// <summary>
        /// Defaults to false, so navigation away proceeds without a prompt unless the property is
        /// set to true.
        /// </summary>
        private bool _confirmNavigation;
        /// <summary>
        /// Gets or sets whether it is al right to navigate away from the current
        /// page.
        /// </summary>
        public bool ConfirmNavigation
        {
            get { return _confirmNavigation; }
            set
            {
                _confirmNavigation = value;
                this.RaisePropertyChanged(() => ConfirmNavigation);
            }
        }

        /// <summary>
        /// Method to determine whether it is al right to navigate away from the
        /// current page.
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        /// <param name="continuationCallback">The callback method to execute.</param>
        public void ConfirmNavigationRequest(
            NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // Don't navigate if we don't need to confirm from the user
            if (!ConfirmNavigation)
            {
                // No confirmation is needed, so the region manager is told to continue right away.
                continuationCallback(true);
                return;
            }
            // Shows the prompt and passes the user's choice to the callback. Navigation waits
            // until the prompt is answered.
            navigationInteractionRequest.Raise(
                new Confirmation
                {
                    Content = "Proceed with navigation?",
                    Title = "Confirm Navigation"
                },
                context => continuationCallback(context.Confirmed));
        }
        #endregion

        #region Navigation

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true makes the region manager reuse this instance for every request to
            // this view, instead of creating a new one.
            return true;
        }

        /// <summary>
        /// Nothing is saved or released on leaving, so the form state stays as it was if the same
        /// instance is navigated to again.
        /// </summary>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Reads the business process id from the navigation parameters. With no id, none of
            // the title or id setup below runs.
            string id = navigationContext.Parameters["BusinessProcessId"];
            if (!String.IsNullOrEmpty(id))
            {
                int Id;
                // TryParse sets Id to 0 when the text is not a number, and that 0 is then stored
                // as BusinessProcessId.
                Int32.TryParse(id, out Id);
                BusinessProcessId = Id;

                CurrentItem = commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));
                // This title from the navigation parameters is overwritten right below by the
                // matched item's titles.
                ViewTitle = Convert.ToString(navigationContext.Parameters["ViewTitleHin"]) + "  " + Convert.ToString(navigationContext.Parameters["ViewTitleEng"]);
                // Title rules: both titles present gives "Hindi / English". Otherwise the one that
                // is present is used, and with neither the business process name is used. For
                // example, an empty Hindi title and an English title of "Duplicate" give
                // "Duplicate".
                if (!String.IsNullOrEmpty(CurrentItem.ViewTitleHindi) && !String.IsNullOrEmpty(CurrentItem.ViewTitle))
                {
                    ViewTitle = Convert.ToString(CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(CurrentItem.ViewTitle);
                }
                else
                {
                    ViewTitle = !String.IsNullOrEmpty(CurrentItem.ViewTitleHindi) ? Convert.ToString(CurrentItem.ViewTitleHindi) : !String.IsNullOrEmpty(CurrentItem.ViewTitle) ? Convert.ToString(CurrentItem.ViewTitle) : CurrentItem.BusinessProcessName;
                }
                // CurrentItem is assigned through its field-style setter above, so it is announced
                // here for the bound controls.
                RaisePropertyChanged("CurrentItem");
            }

        }
        #endregion
        #region WCFevents

        /// <summary>
        /// Reply to the active-record lookup. With a Success status and at least one header row, it
        /// builds a new draft from the first row and switches to add mode. An empty result leaves
        /// the form unchanged and shows nothing.
        /// </summary>
        private void WMHeaderForDuplicateLicenseViewGetByRefWMIdCompleted(object sender, WMHeaderForDuplicateLicenseViewGetByRefWMIdCompletedEventArgs e)
        {
            try
            {
                isBusy = true;

                var returnObj = e.Result;
                if (returnObj != null && returnObj.objdbmlStatus.StatusId == (int)EnumStatus.Success && returnObj.objdbmlStatus.StatusId != null)
                {
                    // The whole returned list replaces the old one, but only its first row feeds
                    // the draft.
                    objdbmlWMHeaderForDuplicateLicenseViewList = returnObj.objreturndbmlWMHeaderForDuplicateLicenseView;
                    if (objdbmlWMHeaderForDuplicateLicenseViewList != null && objdbmlWMHeaderForDuplicateLicenseViewList.Count > 0)
                    {
                        ClearAll();
                        rowdbmlWMHeaderForDuplicateLicenseView = objdbmlWMHeaderForDuplicateLicenseViewList.FirstOrDefault();

                        rowdbmlWMDuplicateLicense = new dbmlWMDuplicateLicense();
                        // A new draft starts with DLId 0. The saved record returned by the insert
                        // call replaces it in oncmdSave.
                        rowdbmlWMDuplicateLicense.DLId = 0;

                        // Document date and the create and update stamps use the local clock at
                        // the moment the reply arrives, not the time of the original pick.
                        rowdbmlWMDuplicateLicense.DocumentDate = DateTime.Now;

                        // Office comes from the logged-in session and BPId from the navigation id,
                        // so a draft always belongs to this screen's process and the user's
                        // office.
                        rowdbmlWMDuplicateLicense.OfficeId = SecurityInfoClient.OfficeId;
                        rowdbmlWMDuplicateLicense.BPId = BusinessProcessId;

                        rowdbmlWMDuplicateLicense.RefId = rowdbmlWMHeaderForDuplicateLicenseView.RefWMId;
                        rowdbmlWMDuplicateLicense.RefApplicationdate = rowdbmlWMHeaderForDuplicateLicenseView.ApplicationDate;

                        // RefBPId is kept so oncmdPrintLicense can later choose the matching
                        // license report for this reference.
                        rowdbmlWMDuplicateLicense.RefBPId = rowdbmlWMHeaderForDuplicateLicenseView.RefBPId;
                        rowdbmlWMDuplicateLicense.RefBPName = rowdbmlWMHeaderForDuplicateLicenseView.RefBPName;
                        rowdbmlWMDuplicateLicense.RefAckNo = Convert.ToString(rowdbmlWMHeaderForDuplicateLicenseView.RefAckNo);

                        rowdbmlWMDuplicateLicense.ApplicantName = rowdbmlWMHeaderForDuplicateLicenseView.ApplicantName;
                        rowdbmlWMDuplicateLicense.FirmName = rowdbmlWMHeaderForDuplicateLicenseView.FirmName;

                        rowdbmlWMDuplicateLicense.RefLicenseNo = Convert.ToString(rowdbmlWMHeaderForDuplicateLicenseView.RefLicenseNo);
                        rowdbmlWMDuplicateLicense.RefLicenseIssuedate = rowdbmlWMHeaderForDuplicateLicenseView.RefRefLicenseIssuedate;
                        rowdbmlWMDuplicateLicense.RefLicenseValiditydate = rowdbmlWMHeaderForDuplicateLicenseView.RefLicenseValiditydate;

                        rowdbmlWMDuplicateLicense.RefReceiptDate = rowdbmlWMHeaderForDuplicateLicenseView.RefReceiptDate;
                        rowdbmlWMDuplicateLicense.RefReceiptNo = rowdbmlWMHeaderForDuplicateLicenseView.RefReceiptNo;
                        rowdbmlWMDuplicateLicense.RefReceiptAmount = rowdbmlWMHeaderForDuplicateLicenseView.RefReceiptAmount;

                        rowdbmlWMDuplicateLicense.MobileNo = rowdbmlWMHeaderForDuplicateLicenseView.MobileNo;
                        rowdbmlWMDuplicateLicense.RefRegiNo = rowdbmlWMHeaderForDuplicateLicenseView.RefRegiNo;

                        rowdbmlWMDuplicateLicense.CreateDate = DateTime.Now;
                        rowdbmlWMDuplicateLicense.CreateId = SecurityInfoClient.UserId;
                        rowdbmlWMDuplicateLicense.UpdateId = SecurityInfoClient.UserId;
                        rowdbmlWMDuplicateLicense.UpdateDate = DateTime.Now;

                        EnableControl = true;
                        IsAddOperation = true;
                        IsEditEnable = false;
                        // Add mode: only Save and Cancel are enabled until the draft is saved or
                        // cancelled.
                        ButtonEnableDisable(false, false, false, false, true, true, false, false);
                    }
                }
                else
                {
                    commonStatic.MessageBoxError(returnObj.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
                isBusy = false;
            }
        }
        
        /// <summary>
        /// Reply to a fetch by DLId from the search pick, a declined update or a cancelled edit. On
        /// Success it binds the first returned record and locks the inputs. Button states are left
        /// as the caller set them.
        /// </summary>
        private void WMDuplicateLicenseGetByIdCompleted(object sender, WMDuplicateLicenseGetByIdCompletedEventArgs e)
        {
            try
            {
                isBusy = true;
                var returnObj = e.Result;
                if (returnObj != null && returnObj.objdbmlStatus.StatusId == (int)EnumStatus.Success && returnObj.objdbmlStatus.StatusId != null)
                {
                    // FirstOrDefault gives null when the reply holds no record, so the form is
                    // then bound to null.
                    rowdbmlWMDuplicateLicense = returnObj.objdbmlWMDuplicateLicense.FirstOrDefault();
                    EnableControl = false;
                }
                else
                {
                    commonStatic.MessageBoxError(returnObj.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
                isBusy = false;
            }
        }
    
        #endregion
    }
}

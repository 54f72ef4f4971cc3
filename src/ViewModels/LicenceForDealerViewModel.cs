/*
 * Runs a dealer licence application screen. It creates, edits and deletes dealer records with an
 * applicant address and a managing-director address, and it moves each record through the business
 * process's chain of workflow steps with accept, release, submit and change-status actions.
 * Navigation sets the business process id and an optional dealer id, and then InitializeCommands
 * builds the commands. As the view's child controls load, their load commands hand the controls
 * over. Once the attachment and applicant-address controls are both held, the workflow steps are
 * requested and any navigated dealer is loaded. A dealer opened for display passes through
 * DealerGetByDealerIdCompleted into SetSearchedDocument, and workflow replies come back through
 * WorkFlowActivityInsertCompleted or WorkFlowActivityEditCompleted, which read strSubmitOperation
 * and recompute rights; the current dealer, activity row, step list and rights live in fields
 * shared by these callbacks, so their order matters.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using System.Windows;

using Microsoft.Practices.Prism.Regions;

using WnMModule.Services;
using Common;
using Common.CustomControls;
using System.Windows.Input;
using Common.SmartePDSService;
using System.Collections.ObjectModel;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using System.Data.Services.Client;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;

#endregion

namespace WnMModule.ViewModels
{
    /// <summary>
    /// Implements Prism's IConfirmNavigationRequest. Prism therefore calls IsNavigationTarget,
    /// OnNavigatedTo and OnNavigatedFrom on it, and asks ConfirmNavigationRequest before the region
    /// leaves this view.
    /// </summary>
    public class LicenceForDealerViewModel : VMbase, IConfirmNavigationRequest
    {
        /// <summary>
        /// Server time from GetServerDate. It holds default(DateTime) until the first asynchronous
        /// reply reaches GetServerDateCompleted. It stamps the application, create and update dates
        /// and the SMS log times.
        /// </summary>
        DateTime objServerDateTime;
        /// <summary>
        /// Agent handles the dealer, step, rights, employee and SMS calls; some of its calls take a
        /// completion callback and others return their result directly. AgentCommon is used here
        /// for the workflow-activity inserts and the accept edit.
        /// </summary>
        Common.ServiceAgent.MasterWCFAgent.MasterWCFagent Agent = new Common.ServiceAgent.MasterWCFAgent.MasterWCFagent();
        Common.ServiceAgent.CommonWCFAgent.CommonWCFAgent AgentCommon = new Common.ServiceAgent.CommonWCFAgent.CommonWCFAgent();
        /// <summary>
        /// Id of the dealer now shown. It is set after an insert, in SetSearchedDocument and before
        /// a delete. EditSaveFunction reloads by it after saving, and the SMS lookup uses it as the
        /// document id.
        /// </summary>
        private int intPKDealerId = 0;
        /// <summary>
        /// Dealer id passed as DocId in navigation. oncmducAttachment requests it once the needed
        /// child controls are held and then sets it back to 0, so each navigation loads it at most
        /// once.
        /// </summary>
        private int intNavPKDealerId = 0;
        /// <summary>
        /// Tells WorkFlowActivityInsertCompleted which request finished: "submit", "changestatus"
        /// or "release". The accept path sets "accept", but its reply goes to
        /// WorkFlowActivityEditCompleted. It must be set before the service call, because the reply
        /// reads it later.
        /// </summary>
        private string strSubmitOperation = string.Empty;

        /// <summary>
        /// True until the address controls' lookup data has been loaded through SetSearchedDocument
        /// or the registration-number lookup. AddSettings loads that data on each add without
        /// looking at this flag.
        /// </summary>
        private bool IsLoadPreData = true;
        /// <summary>
        /// Add and edit modes of the header. oncmdSave picks insert or edit from them, oncmdCancel
        /// picks what to undo, and SetValueDocument zeroes ids only in add mode. The shown paths
        /// never set both flags true at once.
        /// </summary>
        private bool IsAddHeader = false;
        private bool IsEditHeader = false;

        /// <summary>
        /// Raised by ConfirmNavigationRequest to ask the user before leaving, but only while
        /// ConfirmNavigation is true.
        /// </summary>
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;
        private bool _confirmNavigation;

        /// <summary>
        /// Child windows are handed over by their load commands the first time they load. Each
        /// stays null until then, so the methods that show or hide them assume the view has loaded.
        /// </summary>
        Common.CustomControls.ucSubmitWindow objucSubmitWindow;
        Common.CustomControls.ucChangeStatusWindow objucChangeStatusWindow;
        WnMModule.ChildWindow.cwDealerSearchView objcwDealerSearchView;
        WnMModule.ChildWindow.cwActiveDealerSearchView objcwActiveDealerSearchView;
        Common.CustomControls.ucReportViewerView objucReportViewerView;

        /// <summary>
        /// Shared child controls that the form reads from and writes to. objucButtonControl
        /// switches the toolbar buttons by named action strings such as "add", "save" or
        /// "Pendingsearch". All of these are null until oncmducButtonControl, oncmducWorkFlow or
        /// oncmducAttachment captures them.
        /// </summary>
        Common.CustomControls.ucButtonControl objucButtonControl = null;
        Common.CustomControls.ucWorkFlow objucWorkFlow = null;
        Common.CustomControls.ucAttachment objucAttachment = null;
        Common.CustomControls.ucPresentAddress objucApplicantAddress = null;
        Common.CustomControls.ucPresentAddress objucMDAddress = null;
        Common.CustomControls.ucTrack objucTrack = null;
        /// <summary>
        /// Last dealer reply kept whole: dealer row, addresses and workflow activity rows. Delete,
        /// the track tab and the reload in WorkFlowGetByBPIdCompleted take the dealer id from here,
        /// not from rowDealer.
        /// </summary>
        Common.SmartePDSService.returndbmlDealer objreturndbmlDealer = null;
        /// <summary>
        /// SMS template reply, held between SMSLogGetByBPIdDocIdSMSNoCompleted and SMSInsert, which
        /// turns it into the log request.
        /// </summary>
        Common.SmartePDSService.returndbmlSMS objreturndbmlSMS = null;
        Common.SmartePDSService.returndbmlEmployee returndbmlEmployee = null;

        #region Properties

        /// <summary>
        /// Business process id parsed in OnNavigatedTo. It selects the steps, rights, element ids,
        /// documents, visibility and the add path in oncmdAdd, and it is 0 until navigation.
        /// </summary>
        public int intBusinessProcessId = 0;
        /// <summary>
        /// Sequence of the current step. oncmdSubmit sets it before ActionId so that BindWorkFlow
        /// can pick the neighbouring steps from it.
        /// </summary>
        int intWFSequence;
        int intWFTypeId;
        dbmlDealer _rowDealer;
        /// <summary>
        /// Dealer row bound to the form. SetSearchedDocument replaces it with the server's own row
        /// object, while the add and clear paths give it a new empty row.
        /// </summary>
        public dbmlDealer rowDealer
        {
            get { return _rowDealer; }
            set { _rowDealer = value; RaisePropertyChanged("rowDealer"); }
        }

        dbmlDealer _rowGlobalDealer;
        /// <summary>
        /// Copy of rowDealer taken when a record is shown and again when inspection or licence
        /// editing starts. The cancel commands copy it back; no change notification is raised
        /// because it is never bound.
        /// </summary>
        public dbmlDealer rowGlobalDealer
        {
            get { return _rowGlobalDealer; }
            set { _rowGlobalDealer = value; }
        }
        dbmlAddress _objApplicantAddressRowTemp = new dbmlAddress();
        /// <summary>
        /// Copies of the two addresses as loaded. The edit-cancel path writes them back into the
        /// address controls.
        /// </summary>
        public dbmlAddress objApplicantAddressRowTemp
        {
            get { return _objApplicantAddressRowTemp; }
            set { _objApplicantAddressRowTemp = value; }
        }
        dbmlAddress _objMDAddressRowTemp = new dbmlAddress();
        public dbmlAddress objMDAddressRowTemp
        {
            get { return _objMDAddressRowTemp; }
            set { _objMDAddressRowTemp = value; }
        }

        
        ObservableCollection<dbmlDocumentTypeDocumentTypeLinkView> _objdbmlDocumentTypeLinkGetByBusinessProcessIdList;
        public ObservableCollection<dbmlDocumentTypeDocumentTypeLinkView> objdbmlDocumentTypeLinkGetByBusinessProcessIdList
        {
            get { return _objdbmlDocumentTypeLinkGetByBusinessProcessIdList; }
            set { _objdbmlDocumentTypeLinkGetByBusinessProcessIdList = value; RaisePropertyChanged("objdbmlDocumentTypeLinkGetByBusinessProcessIdList"); }
        }
        ObservableCollection<dbmlDocument> _objdbmlDocument;
        public ObservableCollection<dbmlDocument> objdbmlDocument
        {
            get { return _objdbmlDocument; }
            set { _objdbmlDocument = value; }
        }
        /// <summary>
        /// Workflow steps of this business process, each with a Sequence and a step type in
        /// PropertyId. It is null before the first child-control load and empty until
        /// WorkFlowGetByBPIdCompleted fills it.
        /// </summary>
        ObservableCollection<dbmlWorkFlow> _objdbmlWorkFlow;
        public ObservableCollection<dbmlWorkFlow> objdbmlWorkFlow
        {
            get { return _objdbmlWorkFlow; }
            set { _objdbmlWorkFlow = value; }
        }
        /// <summary>
        /// Activity rows of the current dealer. The code reads the first row: its WorkFlowId names
        /// the current step, StatusPropertyId its state, and UserId its holder, where 0 means
        /// nobody holds it.
        /// </summary>
        ObservableCollection<dbmlWorkFlowActivityView> _objdbmlWorkFlowActivityView;
        public ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView
        {
            get { return _objdbmlWorkFlowActivityView; }
            set { _objdbmlWorkFlowActivityView = value; }
        }
        /// <summary>
        /// Element rights of the signed-in user for the current step. An element id present here
        /// unlocks the matching part of the form: header, attachments, inspection, or licence and
        /// bank details.
        /// </summary>
        ObservableCollection<dbmlBPWFElementLinkView> _objdbmlBPWFElementLinkView;
        public ObservableCollection<dbmlBPWFElementLinkView> objdbmlBPWFElementLinkView
        {
            get { return _objdbmlBPWFElementLinkView; }
            set { _objdbmlBPWFElementLinkView = value; }
        }

        /// <summary>
        /// Rights for the entry step, kept apart so that IsRightsForAdd judges adding a new dealer
        /// even while another dealer's step rights are loaded. It starts empty, so adding is
        /// refused until WorkFlowGetByBPIdCompleted has run.
        /// </summary>
        ObservableCollection<dbmlBPWFElementLinkView> _objdbmlBPWFElementLinkViewForAdd = new ObservableCollection<dbmlBPWFElementLinkView>();
        public ObservableCollection<dbmlBPWFElementLinkView> objdbmlBPWFElementLinkViewForAdd
        {
            get { return _objdbmlBPWFElementLinkViewForAdd; }
            set { _objdbmlBPWFElementLinkViewForAdd = value; }
        }
        ObservableCollection<dbmlWorkFlow> _dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>();
        /// <summary>
        /// Steps offered as targets in the submit window, rebuilt by BindWorkFlow each time the
        /// action changes.
        /// </summary>
        public ObservableCollection<dbmlWorkFlow> dbmlLstWorkFlow
        {
            get { return _dbmlLstWorkFlow; }
            set { _dbmlLstWorkFlow = value; RaisePropertyChanged("dbmlLstWorkFlow"); }
        }

        List<ActivityStatus> _lstActivityStatus = new List<ActivityStatus>();
        /// <summary>
        /// Actions offered in the submit or change-status window. oncmdSubmit picks the list by
        /// step type and oncmdChangeStatus uses the hold list.
        /// </summary>
        public List<ActivityStatus> lstActivityStatus
        {
            get { return _lstActivityStatus; }
            set { _lstActivityStatus = value; RaisePropertyChanged("lstActivityStatus"); }
        }
        ObservableCollection<dbmlUser> _objdbmlUserList;
        public ObservableCollection<dbmlUser> objdbmlUserList
        {
            get { return _objdbmlUserList; }
            set { _objdbmlUserList = value; RaisePropertyChanged("objdbmlUserList"); }
        }

        int _TabControlMainIndex = 0;
        /// <summary>
        /// Selected main tab. The code uses 0 for the header, 2 for inspection and 3 for payment
        /// and licence.
        /// </summary>
        public int TabControlMainIndex
        {
            get { return _TabControlMainIndex; }
            set { _TabControlMainIndex = value; RaisePropertyChanged("TabControlMainIndex"); }
        }
        /// <summary>
        /// Builds a new list on each read from CommonHardCodeFunctions.
        /// </summary>
        public List<YesNo> objYesNoList
        {
            get { return CommonHardCodeFunctions.GetYesNoList(); }
        }
        Visibility _IsVisiblegrpLicenseNo;
        public Visibility IsVisiblegrpLicenseNo
        {
            get { return _IsVisiblegrpLicenseNo; }
            set { _IsVisiblegrpLicenseNo = value; RaisePropertyChanged("IsVisiblegrpLicenseNo"); }
        }
        Visibility _IsVisiblegrpAddress;
        public Visibility IsVisiblegrpAddress
        {
            get { return _IsVisiblegrpAddress; }
            set { _IsVisiblegrpAddress = value; RaisePropertyChanged("IsVisiblegrpAddress"); }
        }
        Visibility _IsVisiblePoint9;
        public Visibility IsVisiblePoint9
        {
            get { return _IsVisiblePoint9; }
            set { _IsVisiblePoint9 = value; RaisePropertyChanged("IsVisiblePoint9"); }
        }
        #region Common Properties
        string _ViewTitle = "";
        public string ViewTitle
        {
            get { return _ViewTitle; }
            set { _ViewTitle = value; RaisePropertyChanged("ViewTitle"); }
        }

        /// <summary>
        /// Taken from SecurityInfoClient when the view model is created.
        /// </summary>
        string _dateFormat = SecurityInfoClient.DateFormat;
        public string dateFormat
        {
            get { return _dateFormat; }
            set { _dateFormat = value; RaisePropertyChanged("dateFormat"); }
        }

        /// <summary>
        /// Editable state of the header fields. Only the add and edit paths set it true.
        /// </summary>
        bool _EnableControl = false;
        public bool EnableControl
        {
            get { return _EnableControl; }
            set { _EnableControl = value; RaisePropertyChanged("EnableControl"); }
        }

        /// <summary>
        /// The registration number can be edited only while adding. After an insert it is locked,
        /// so a saved header keeps its number.
        /// </summary>
        bool _EnableControlRegNo = false;
        public bool EnableControlRegNo
        {
            get { return _EnableControlRegNo; }
            set { _EnableControlRegNo = value; RaisePropertyChanged("EnableControlRegNo"); }
        }
        /// <summary>
        /// Busy indicator for the view. It is set before long calls and cleared in the completed
        /// handlers and on their error paths.
        /// </summary>
        bool _isBusy = false;
        public bool isBusy
        {
            get { return _isBusy; }
            set { _isBusy = value; RaisePropertyChanged("isBusy"); }
        }

        #endregion
        #region Submit Window Property
        int? _ActionId;
        /// <summary>
        /// Action chosen in the submit window. Its setter runs BindWorkFlow, so each change of
        /// action rebuilds the target list at once, and intWFSequence must already hold the current
        /// step's sequence.
        /// </summary>
        public int? ActionId
        {
            get { return _ActionId; }
            set { _ActionId = value; RaisePropertyChanged("ActionId"); BindWorkFlow(); }
        }
        int? _WorkFlowId;
        /// <summary>
        /// Target step for a submit. Null means none is chosen, which oncmdSubmitDoc refuses for a
        /// revert.
        /// </summary>
        public int? WorkFlowId
        {
            get { return _WorkFlowId; }
            set { _WorkFlowId = value; RaisePropertyChanged("WorkFlowId"); }
        }

        string _Remark = string.Empty;
        public string Remark
        {
            get { return _Remark; }
            set { _Remark = value; RaisePropertyChanged("Remark"); }
        }

        /// <summary>
        /// Whether the user may pick the target step. BindWorkFlow allows it only for revert, where
        /// several earlier steps can be chosen.
        /// </summary>
        bool _EnabledWF = false;
        public bool EnabledWF
        {
            get { return _EnabledWF; }
            set { _EnabledWF = value; RaisePropertyChanged("EnabledWF"); }
        }

        /// <summary>
        /// Status and remark of the change-status window. A null or 0 status leaves the row's
        /// status as it was, so only the remark and the activity change are recorded.
        /// </summary>
        int? _HoldActionId;
        public int? HoldActionId
        {
            get { return _HoldActionId; }
            set { _HoldActionId = value; RaisePropertyChanged("HoldActionId"); }
        }

        string _HoldRemark = string.Empty;
        public string HoldRemark
        {
            get { return _HoldRemark; }
            set { _HoldRemark = value; RaisePropertyChanged("HoldRemark"); }
        }
        #endregion

        /// <summary>
        /// Check state of the copy-address box. The add-cancel path clears it.
        /// </summary>
        bool _CopyAddessChecked = false;
        public bool CopyAddessChecked
        {
            get { return _CopyAddessChecked; }
            set { _CopyAddessChecked = value; RaisePropertyChanged("CopyAddessChecked"); }
        }

        /// <summary>
        /// Enables the copy-address box in add and edit modes only.
        /// </summary>
        bool _IsEnabledCopyAddressess = false;
        public bool IsEnabledCopyAddressess
        {
            get { return _IsEnabledCopyAddressess; }
            set { _IsEnabledCopyAddressess = value; RaisePropertyChanged("IsEnabledCopyAddressess"); }
        }
        #endregion

        #region Costructor

        /// <summary>
        /// The parameters are not kept. The constructor only sets the busy flag and the navigation
        /// request, so every command stays null until OnNavigatedTo calls InitializeCommands, which
        /// also clears isBusy.
        /// </summary>
        public LicenceForDealerViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            try
            {
                isBusy = true;
                navigationInteractionRequest = new InteractionRequest<Confirmation>();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                                           System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                           System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #endregion

        #region Commands
        public RelayCommand<RoutedEventArgs> cmdGDLoadSearch { get; private set; }
        /// <summary>
        /// Keeps the dealer search window the first time it loads and gives it the business process
        /// id, so its list is limited to this process.
        /// </summary>
        void oncmdGDLoadSearch(RoutedEventArgs obj)
        {
            if (obj != null)
            {
                if (objcwDealerSearchView == null)
                {
                    objcwDealerSearchView = (WnMModule.ChildWindow.cwDealerSearchView)obj.OriginalSource;
                    objcwDealerSearchView.BPId = intBusinessProcessId;
                }
            }
        }
        public ICommand cmdMouseDoubleClickSearch { get; private set; }
        /// <summary>
        /// Before showing the window, this sets the process id again and reloads the list through
        /// DealerGetByBPId, so each opening shows current rows.
        /// </summary>
        void ShowSearchWindow(bool blnShow)
        {
            try
            {
                if (blnShow)
                {
                    objcwDealerSearchView.BPId = intBusinessProcessId;
                    objcwDealerSearchView.DealerGetByBPId();
                    objcwDealerSearchView.ShowHandlerDialog();
                }
                else
                {
                    objcwDealerSearchView.HideHandlerDialog();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                                     System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                     System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Handles a double click in either search grid. Rows arrive wrapped in DevExpress
        /// thread-safe proxies, so the edmxDealerView is taken from OriginalRow. grdDealer opens
        /// the dealer for viewing through DealerGetByDealerIdCompleted. grdActiveDealer uses the
        /// dealer as the base of a new application through ActiveDealerGetByDealerIdCompleted.
        /// </summary>
        private void oncmdMouseDoubleClickSearch(object obj)
        {
            try
            {
                if (obj != null)
                {
                    if (obj is GridControl)
                    {
                        GridControl grdSearch = obj as GridControl;

                        if (grdSearch.Name == "grdDealer")
                        {
                            // A negative handle means no data row has focus, so nothing is loaded.
                            if (grdSearch.View.FocusedRowHandle >= 0)
                            {
                                if (grdSearch.GetFocusedRowCellValue("DealerId") != null)
                                {
                                    var row = grdSearch.GetFocusedRow();
                                    var res = (row as DevExpress.Data.Async.Helpers.ReadonlyThreadSafeProxyForObjectFromAnotherThread).OriginalRow as Common.WCFDataServiceRefrence.edmxDealerView;
                                    int iDealerId = res.DealerId;
                                    Agent.DealerGetByDealerId(iDealerId, DealerGetByDealerIdCompleted);
                                }
                            }
                        }
                        if (grdSearch.Name == "grdActiveDealer")
                        {
                            if (grdSearch.View.FocusedRowHandle >= 0)
                            {
                                if (grdSearch.GetFocusedRowCellValue("DealerId") != null)
                                {
                                    var row = grdSearch.GetFocusedRow();
                                    var res = (row as DevExpress.Data.Async.Helpers.ReadonlyThreadSafeProxyForObjectFromAnotherThread).OriginalRow as Common.WCFDataServiceRefrence.edmxDealerView;
                                    int iDealerId = res.DealerId;
                                    Agent.DealerGetByDealerId(iDealerId, ActiveDealerGetByDealerIdCompleted);
                                }
                                ShowSearchWindow(false);
                            }
                        }
                    }
                }
                // Both windows are hidden on every path after the checks, including no grid,
                // another grid or no focused row; the catch hides them too.
                ShowSearchWindow(false);
                ActiveShowSearchWindow(false);
            }
            catch (Exception ex)
            {
                ShowSearchWindow(false);
                ActiveShowSearchWindow(false);
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                                     System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                     System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        public RelayCommand<RoutedEventArgs> cmdGDActiveLoadSearch { get; private set; }
        /// <summary>
        /// Keeps the active-dealer search window the first time it loads, in the same way as
        /// oncmdGDLoadSearch.
        /// </summary>
        void oncmdGDActiveLoadSearch(RoutedEventArgs obj)
        {
            if (obj != null)
            {
                if (objcwActiveDealerSearchView == null)
                {
                    objcwActiveDealerSearchView = (WnMModule.ChildWindow.cwActiveDealerSearchView)obj.OriginalSource;
                    objcwActiveDealerSearchView.BPId = intBusinessProcessId;
                }
            }
        }
        /// <summary>
        /// Calls DealerForRenewal to load the window's list before showing it. Hiding only closes
        /// the window.
        /// </summary>
        void ActiveShowSearchWindow(bool blnShow)
        {
            try
            {
                if (blnShow)
                {
                    objcwActiveDealerSearchView.DealerForRenewal();
                    objcwActiveDealerSearchView.ShowHandlerDialog();
                }
                else
                {
                    objcwActiveDealerSearchView.HideHandlerDialog();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                                     System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                     System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// RelayCommand for ReportViewerWindow Load
        /// </summary>
        public RelayCommand<RoutedEventArgs> cmdReportViewerLoad { get; private set; }
        /// <summary>
        /// Keeps the report viewer on first load. The three print commands use it and assume it has
        /// loaded.
        /// </summary>
        void oncmdReportViewerLoad(RoutedEventArgs obj)
        {
            if (obj != null)
            {
                if (objucReportViewerView == null)
                {
                    objucReportViewerView = (Common.CustomControls.ucReportViewerView)obj.OriginalSource;
                }
            }
        }
                
        public ICommand cmdAdd { get; private set; }
        public ICommand cmdEdit { get; private set; }
        public ICommand cmdDelete { get; private set; }
        public ICommand cmdSave { get; private set; }
        public ICommand cmdSearch { get; private set; }
        public ICommand cmdCancel { get; private set; }
        public ICommand cmdAccept { get; private set; }
        public ICommand cmdChangeStatus { get; private set; }
        public ICommand cmdSubmit { get; private set; }
        public ICommand cmdClose { get; private set; }
        public ICommand CloseCommand { get; private set; }

        /// <summary>
        /// For business process 1057, adding starts from an existing dealer: the active-dealer
        /// search opens and the chosen row is copied in later by
        /// ActiveDealerGetByDealerIdCompleted. Any other process gets a blank form from
        /// AddSettings. Both paths need the entry-step header right from IsRightsForAdd, but the
        /// tab goes back to 0 even without it.
        /// </summary>
        private void oncmdAdd(object obj)
        {
            try
            {
                if (intBusinessProcessId == 1057)
                {
                    if (IsRightsForAdd())
                        ActiveShowSearchWindow(true);
                }
                else
                {
                    if (IsRightsForAdd())
                        AddSettings();
                }
                TabControlMainIndex = 0;
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                                     System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                     System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Editing needs the header element right for the current step. On a step of the inspection
        /// type the header stays read-only. On other steps the form enters edit mode and sends
        /// "ApplicantName" to Messenger recipients registered with this class name as token.
        /// </summary>
        private void oncmdEdit(object obj)
        {
            try
            {
                bool blnIsFinalWorkFlow = false;
                // The current step is taken from the first activity row and looked up in
                // objdbmlWorkFlow to read its type.
                if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetDealerHeaderElementId(intBusinessProcessId)).ToList().Count > 0)
                {
                    Common.SmartePDSService.dbmlWorkFlow lstRow = objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault();
                    if (lstRow.PropertyId == CommonHardCodeFunctions.GetInspectionWorkFlowTypeId())
                    {
                        blnIsFinalWorkFlow = true;
                    }
                    if (blnIsFinalWorkFlow)
                    {
                    }
                    else
                    {
                        objucButtonControl.EnableDisableActions("edit");
                        IsAddHeader = false;
                        IsEditHeader = true;
                        EnableControl = true;
                        IsEnabledCopyAddressess = true;
                        objucApplicantAddress.EnabledControl = true;
                        objucMDAddress.EnabledControl = true;
                        Messenger.Default.Send("ApplicantName", "LicenceForDealerViewModel");
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                                     System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                     System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Deletes the dealer held in objreturndbmlDealer after the user answers yes. The delete
        /// call returns its status directly; on success the buttons take their after-delete state
        /// and the form is cleared, and on failure the server's message is shown.
        /// </summary>
        private void oncmdDelete(object obj)
        {
            try
            {
                if (commonStatic.MessageBoxConfirmation("Do you want to Delete.") == MessageBoxResult.Yes)
                {
                    isBusy = true;
                    intPKDealerId = objreturndbmlDealer.objdbmlDealer.FirstOrDefault().DealerId;
                    returndbmlStatus objdbmlStatus = Agent.DealerDelete(intPKDealerId);
                    if (objdbmlStatus.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                    {
                        objucButtonControl.EnableDisableActions("delete");
                        ClearAll();
                        isBusy = false;
                        commonStatic.MessageBoxInformation("Delete Successfully!");
                    }
                    else
                    {
                        isBusy = false;
                        commonStatic.MessageBoxError(objdbmlStatus.objdbmlStatus.Status);
                    }
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                                     System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                     System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Runs CheckValidate, then asks for confirmation. In add mode it inserts the dealer with
        /// its two addresses and, on success, reloads the new record by the returned key, so the
        /// form shows the server's copy and its workflow row; isBusy stays set until that reload
        /// ends. In edit mode EditSaveFunction does the work. With neither mode set, nothing is
        /// saved.
        /// </summary>
        private void oncmdSave(object obj)
        {
            try
            {
                if (CheckValidate())
                {
                    // These locals hide the fields of the same names. The field
                    // objreturndbmlDealer changes only when the reload reply arrives.
                    returndbmlDealer objreturndbmlDealer = new returndbmlDealer();
                    ObservableCollection<dbmlDealer> objdbmlDealer = new ObservableCollection<dbmlDealer>();
                    ObservableCollection<dbmlAddress> objdbmlAddress = new ObservableCollection<dbmlAddress>();
                    ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView = new ObservableCollection<dbmlWorkFlowActivityView>();

                    #region Save
                    if (commonStatic.MessageBoxConfirmation("Do You Want to Save") == MessageBoxResult.Yes)
                    {
                        if (IsAddHeader == true)
                        {
                            // A missing registration number is sent as 0.
                            if (rowDealer.ApplicantRegNo == null)
                            {
                                rowDealer.ApplicantRegNo = 0;
                            }
                            isBusy = true;
                            SetValueDocument(CommonHardCodeFunctions.GetOpenStatus());

                            // Address order in the request is applicant first and managing
                            // director second. SetValueDocument has already stamped each with its
                            // own address type.
                            objdbmlDealer.Add(rowDealer);
                            objdbmlAddress.Add(objucApplicantAddress.objdbmlAddressRow);
                            objdbmlAddress.Add(objucMDAddress.objdbmlAddressRow);

                            objreturndbmlDealer.objdbmlDealer = objdbmlDealer;
                            objreturndbmlDealer.objdbmlAddress = objdbmlAddress;

                            returndbmlDealer objdbmlDealerDetail = Agent.DealerInsert(objreturndbmlDealer);
                            if (objdbmlDealerDetail.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                            {
                                // Both modes are left before the reload, so a second click on save
                                // cannot insert the same dealer again.
                                IsAddHeader = IsEditHeader = false;
                                EnableControlRegNo = false;
                                objucButtonControl.EnableDisableActions("save");
                                commonStatic.MessageBoxInformation("Data Saved Successfully!");
                                intPKDealerId = objdbmlDealerDetail.objPKTable.PKTableId;
                                Agent.DealerGetByDealerId(intPKDealerId, DealerGetByDealerIdCompleted);
                            }
                            else
                            {
                                isBusy = false;
                                Common.commonStatic.MessageBoxError(objdbmlDealerDetail.objdbmlStatus.Status);
                            }

                        }
                        else if (IsEditHeader == true)
                        {
                            EditSaveFunction();
                        }

                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                                     System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                     System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// In add mode, cancel clears and locks the form. In edit mode it locks the form and copies
        /// the snapshots back: rowGlobalDealer into rowDealer and the two saved addresses into the
        /// address controls, so unsaved edits are dropped. The add block clears IsEditHeader, so at
        /// most one block runs.
        /// </summary>
        private void oncmdCancel(object obj)
        {
            try
            {
                if (IsAddHeader == true)
                {
                    ClearAll();
                    objucButtonControl.EnableDisableActions("addcancel");
                    EnablebtnbtnPrintAck = false;

                    IsAddHeader = false;
                    IsEditHeader = false;
                    EnableControl = false;
                    EnableControlRegNo = false;

                    IsEnabledCopyAddressess = false;
                    objucApplicantAddress.EnabledControl = false;
                    objucMDAddress.EnabledControl = false;
                    CopyAddessChecked = false;
                }
                if (IsEditHeader == true)
                {
                    objucButtonControl.EnableDisableActions("editcancel");
                    IsAddHeader = false;
                    IsEditHeader = false;

                    IsAddHeader = false;
                    IsEditHeader = false;
                    EnableControl = false;

                    objucApplicantAddress.EnabledControl = false;
                    objucMDAddress.EnabledControl = false;
                    objucApplicantAddress.blnIsSearchedAddress = true;
                    objucMDAddress.blnIsSearchedAddress = true;

                    IsEnabledCopyAddressess = false;

                    GeneralColl<dbmlDealer>.CopyObject(rowGlobalDealer, rowDealer);
                    GeneralColl<dbmlAddress>.CopyObject(objApplicantAddressRowTemp, objucApplicantAddress.objdbmlAddressRow);
                    GeneralColl<dbmlAddress>.CopyObject(objMDAddressRowTemp, objucMDAddress.objdbmlAddressRow);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                                     System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                     System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Opens the dealer search window, which reloads its list first.
        /// </summary>
        private void oncmdSearch(object obj)
        {
            try
            {
                ShowSearchWindow(true);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                                    System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                    System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Works on two copies of the current activity row. A pending or revert-pending row held by
        /// nobody is accepted: one copy becomes Open, active and assigned to the signed-in user,
        /// and is sent as an edit that keeps its WorkFlowActivityId. An Open row held by the
        /// signed-in user is released as two new rows. In any other state nothing happens.
        /// </summary>
        private void oncmdAccept(object obj)
        {
            try
            {
                ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityViewtemp = new ObservableCollection<dbmlWorkFlowActivityView>();
                dbmlWorkFlowActivityView objdbmlWorkFlowActivityViewPendingToOpen = new dbmlWorkFlowActivityView();
                dbmlWorkFlowActivityView objdbmlWorkFlowActivityViewOpen = new dbmlWorkFlowActivityView();

                GeneralColl<dbmlWorkFlowActivityView>.CopyObject(objdbmlWorkFlowActivityView.FirstOrDefault(), objdbmlWorkFlowActivityViewPendingToOpen);
                GeneralColl<dbmlWorkFlowActivityView>.CopyObject(objdbmlWorkFlowActivityView.FirstOrDefault(), objdbmlWorkFlowActivityViewOpen);

                if ((objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetPendingStatus() ||
                    objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetRevertPendingStatus())
                    && objdbmlWorkFlowActivityView.FirstOrDefault().UserId == 0)
                {
                    if (commonStatic.MessageBoxConfirmation("Do You Want to Accept?") == MessageBoxResult.Yes)
                    {
                        strSubmitOperation = "accept";
                        objdbmlWorkFlowActivityViewPendingToOpen.OfficeId = SecurityInfoClient.OfficeId;
                        objdbmlWorkFlowActivityViewPendingToOpen.ActivityPropId = CommonHardCodeFunctions.GetAcceptActivityId();
                        objdbmlWorkFlowActivityViewPendingToOpen.StatusPropertyId = CommonHardCodeFunctions.GetOpenStatus();
                        objdbmlWorkFlowActivityViewPendingToOpen.Active = true;
                        objdbmlWorkFlowActivityViewPendingToOpen.UserId = SecurityInfoClient.UserId;

                        objdbmlWorkFlowActivityViewtemp.Add(objdbmlWorkFlowActivityViewPendingToOpen);
                        AgentCommon.WorkFlowActivityEdit(objdbmlWorkFlowActivityViewtemp, WorkFlowActivityEditCompleted);
                    }
                }
                else if (objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetOpenStatus()
                    && objdbmlWorkFlowActivityView.FirstOrDefault().UserId == SecurityInfoClient.UserId)
                {
                    if (commonStatic.MessageBoxConfirmation("Do You Want to Release?") == MessageBoxResult.Yes)
                    {
                        strSubmitOperation = "release";
                        // Ids of 0, as on the other insert paths in this class, send these copies
                        // as new rows. The release row is inactive, and the row after it reopens
                        // the same step as pending with UserId 0, so anyone with rights can accept
                        // it.
                        objdbmlWorkFlowActivityViewPendingToOpen.WorkFlowActivityId = 0;
                        objdbmlWorkFlowActivityViewPendingToOpen.AuditId = 0;
                        objdbmlWorkFlowActivityViewPendingToOpen.OfficeId = SecurityInfoClient.OfficeId;
                        objdbmlWorkFlowActivityViewPendingToOpen.ActivityPropId = CommonHardCodeFunctions.GetReleaseActivityId();
                        objdbmlWorkFlowActivityViewPendingToOpen.StatusPropertyId = CommonHardCodeFunctions.GetReleaseStatus();
                        objdbmlWorkFlowActivityViewPendingToOpen.Active = false;
                        objdbmlWorkFlowActivityViewPendingToOpen.UserId = SecurityInfoClient.UserId;

                        objdbmlWorkFlowActivityViewOpen.WorkFlowActivityId = 0;
                        objdbmlWorkFlowActivityViewOpen.AuditId = 0;
                        objdbmlWorkFlowActivityViewOpen.OfficeId = SecurityInfoClient.OfficeId;
                        objdbmlWorkFlowActivityViewOpen.ActivityPropId = CommonHardCodeFunctions.GetPendingActivityId();
                        objdbmlWorkFlowActivityViewOpen.StatusPropertyId = CommonHardCodeFunctions.GetPendingStatus();
                        objdbmlWorkFlowActivityViewOpen.Active = true;
                        objdbmlWorkFlowActivityViewOpen.UserId = 0;

                        objdbmlWorkFlowActivityViewtemp.Add(objdbmlWorkFlowActivityViewPendingToOpen);
                        objdbmlWorkFlowActivityViewtemp.Add(objdbmlWorkFlowActivityViewOpen);
                        AgentCommon.WorkFlowActivityInsert(objdbmlWorkFlowActivityViewtemp, WorkFlowActivityInsertCompleted);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                                     System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                     System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Opens the change-status window with the hold action list and an empty choice and remark.
        /// oncmdDocStatusChange then does the work.
        /// </summary>
        private void oncmdChangeStatus(object obj)
        {
            try
            {
                lstActivityStatus = CommonHardCodeFunctions.GetActivityStatusListHold();
                HoldActionId = null;
                HoldRemark = null;
                ShowChangeStatusWindow(true);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                                     System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                     System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Prepares the submit window. It reads the current step's sequence and type and refuses
        /// while that step's inspection or payment section is still being edited. It then picks the
        /// action list by step type, clears the target and remark, and sets ActionId to the first
        /// action.
        /// </summary>
        private void oncmdSubmit(object obj)
        {
            try
            {
                intWFSequence = objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault().Sequence.Value;
                // A local variable, separate from the intWFTypeId field that
                // CheckSubmitDocValidate sets.
                int intWFTypeId = objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault().PropertyId.Value;

                if (intWFTypeId == CommonHardCodeFunctions.GetInspectionWorkFlowTypeId())
                {
                    if (EnableControlInspection == true)
                    {
                        commonStatic.MessageBoxInformation("Inspection details is in edit mode.");
                        return;
                    }
                }
                if (intWFTypeId == CommonHardCodeFunctions.GetBankDetailWorkFlowTypeId())
                {
                    if (EnableControlLicense == true)
                    {
                        commonStatic.MessageBoxInformation("Payment and License details is in edit mode.");
                        return;
                    }
                }

                if (intWFTypeId == CommonHardCodeFunctions.GetCreateWorkFlowTypeId())
                {
                    lstActivityStatus = CommonHardCodeFunctions.GetActivityStatusListCreate();
                }
                else if (intWFTypeId == CommonHardCodeFunctions.GetApproveWorkTypeFlowId())
                {
                    lstActivityStatus = CommonHardCodeFunctions.GetActivityStatusListApprove();
                }
                else
                {
                    lstActivityStatus = CommonHardCodeFunctions.GetActivityStatusList();
                }
                WorkFlowId = null;
                Remark = null;

                // ActionId is set last because its setter runs BindWorkFlow with the sequence read
                // above. An empty action list throws here, and the catch reports it.
                ActionId = lstActivityStatus.FirstOrDefault().StatusId;
                ShowSubmitWindow(true);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                                     System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                     System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void oncmdClose(object obj)
        {
            try
            {
                objucButtonControl.EnableDisableActions("close");
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                                     System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                     System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        public ICommand cmdSubmitDoc { get; private set; }
        /// <summary>
        /// Shows or hides the submit window captured by oncmducAttachment.
        /// </summary>
        void ShowSubmitWindow(bool blnShow)
        {
            try
            {
                if (blnShow)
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
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                                     System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                     System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Sends the chosen action as new activity rows. A revert needs a target step, and revert
        /// or reject need a remark; only a null remark is refused here, so an empty string passes.
        /// Reject, or any non-revert action on the last step, adds one active row on the current
        /// step with the chosen status. Other actions add a closing row and a pending row on the
        /// target step.
        /// </summary>
        private void oncmdSubmitDoc(object obj)
        {
            try
            {
                if (ActionId != null && ActionId != 0)
                {
                    // CheckSubmitDocValidate also starts the SMS lookup for the creation step.
                    // That call runs asynchronously alongside the insert below.
                    if (CheckSubmitDocValidate())
                    {
                        if (ActionId == CommonHardCodeFunctions.GetRevertStatus() && (WorkFlowId == null ||
                                WorkFlowId == 0))
                        {
                            commonStatic.MessageBoxInformation("Select WorkFlow");
                        }
                        else
                        {

                            if (ActionId == CommonHardCodeFunctions.GetRevertStatus()
                                || ActionId == CommonHardCodeFunctions.GetRejectStatus())
                            {
                                if (Remark == null)
                                {
                                    commonStatic.MessageBoxInformation("enter Remark");
                                    return;
                                }
                            }
                            ObservableCollection<Common.SmartePDSService.dbmlWorkFlowActivityView> objdbmlWorkFlowActivityViewTemp = new ObservableCollection<Common.SmartePDSService.dbmlWorkFlowActivityView>();
                            Common.SmartePDSService.dbmlWorkFlowActivityView objdbmlWorkFlowActivityViewTemp1 = new Common.SmartePDSService.dbmlWorkFlowActivityView();
                            Common.SmartePDSService.dbmlWorkFlowActivityView objdbmlWorkFlowActivityViewTemp2 = new Common.SmartePDSService.dbmlWorkFlowActivityView();

                            Common.GeneralColl<Common.SmartePDSService.dbmlWorkFlowActivityView>.CopyObject(objdbmlWorkFlowActivityView.FirstOrDefault(), objdbmlWorkFlowActivityViewTemp1);
                            Common.GeneralColl<Common.SmartePDSService.dbmlWorkFlowActivityView>.CopyObject(objdbmlWorkFlowActivityView.FirstOrDefault(), objdbmlWorkFlowActivityViewTemp2);

                            // Example with steps of Sequence 1, 2 and 3. Forward from step 2 takes
                            // the two-row branch with step 3 as target. Approve at step 3 takes
                            // the one-row branch. Revert from step 3 to step 1 takes the two-row
                            // branch, because revert is excluded from this condition.
                            if ((ActionId == CommonHardCodeFunctions.GetRejectStatus()
                                || objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId
                                    == objdbmlWorkFlow.Where(itm => itm.Sequence == objdbmlWorkFlow.Max(seq => seq.Sequence)).FirstOrDefault().WorkFlowId)
                                && ActionId != CommonHardCodeFunctions.GetRevertStatus())
                            {
                                objdbmlWorkFlowActivityViewTemp1.WorkFlowActivityId = 0;
                                objdbmlWorkFlowActivityViewTemp1.AuditId = 0;
                                objdbmlWorkFlowActivityViewTemp1.OfficeId = SecurityInfoClient.OfficeId;
                                objdbmlWorkFlowActivityViewTemp1.ActivityPropId = CommonHardCodeFunctions.GetSubmitActivityId();
                                objdbmlWorkFlowActivityViewTemp1.StatusPropertyId = ActionId.Value;
                                objdbmlWorkFlowActivityViewTemp1.Active = true;
                                objdbmlWorkFlowActivityViewTemp1.UserId = SecurityInfoClient.UserId;
                                objdbmlWorkFlowActivityViewTemp1.Remark = Remark;

                                objdbmlWorkFlowActivityViewTemp.Add(objdbmlWorkFlowActivityViewTemp1);
                            }
                            else
                            {
                                objdbmlWorkFlowActivityViewTemp1.WorkFlowActivityId = 0;
                                objdbmlWorkFlowActivityViewTemp1.AuditId = 0;
                                objdbmlWorkFlowActivityViewTemp1.OfficeId = Common.SecurityInfoClient.OfficeId;
                                objdbmlWorkFlowActivityViewTemp1.ActivityPropId = CommonHardCodeFunctions.GetSubmitActivityId();
                                // The closing row records the chosen target in StatusWorkflowId
                                // and is inactive. The second row opens the target step.
                                objdbmlWorkFlowActivityViewTemp1.StatusWorkflowId = WorkFlowId;
                                objdbmlWorkFlowActivityViewTemp1.StatusPropertyId = ActionId.Value;
                                objdbmlWorkFlowActivityViewTemp1.Active = false;
                                objdbmlWorkFlowActivityViewTemp1.UserId = Common.SecurityInfoClient.UserId;
                                objdbmlWorkFlowActivityViewTemp1.Remark = Remark;

                                objdbmlWorkFlowActivityViewTemp2.WorkFlowActivityId = 0;
                                objdbmlWorkFlowActivityViewTemp2.AuditId = 0;
                                objdbmlWorkFlowActivityViewTemp2.OfficeId = SecurityInfoClient.OfficeId;
                                objdbmlWorkFlowActivityViewTemp2.ActivityPropId = CommonHardCodeFunctions.GetPendingActivityId();
                                objdbmlWorkFlowActivityViewTemp2.WorkFlowId = WorkFlowId.Value;
                                objdbmlWorkFlowActivityViewTemp2.StatusWorkflowId = WorkFlowId;
                                // A revert opens the earlier step as revert-pending, and the other
                                // actions open it as pending. That is the same pair of states
                                // oncmdAccept accepts.
                                if (ActionId == CommonHardCodeFunctions.GetRevertStatus())
                                {
                                    objdbmlWorkFlowActivityViewTemp2.StatusPropertyId = CommonHardCodeFunctions.GetRevertPendingStatus();
                                }
                                else
                                {
                                    objdbmlWorkFlowActivityViewTemp2.StatusPropertyId = CommonHardCodeFunctions.GetPendingStatus();
                                }
                                objdbmlWorkFlowActivityViewTemp2.Active = true;
                                // The new row is held by nobody and remembers the submitting user
                                // in PriorUserId.
                                objdbmlWorkFlowActivityViewTemp2.PriorUserId = SecurityInfoClient.UserId;
                                objdbmlWorkFlowActivityViewTemp2.UserId = 0;
                                objdbmlWorkFlowActivityViewTemp2.Remark = Remark;

                                objdbmlWorkFlowActivityViewTemp.Add(objdbmlWorkFlowActivityViewTemp1);
                                objdbmlWorkFlowActivityViewTemp.Add(objdbmlWorkFlowActivityViewTemp2);
                            }

                            // Set before the insert so that WorkFlowActivityInsertCompleted hides
                            // the submit window and reports a submission.
                            strSubmitOperation = "submit";

                            AgentCommon.WorkFlowActivityInsert(objdbmlWorkFlowActivityViewTemp, WorkFlowActivityInsertCompleted);
                        }
                    }
                }
                else
                {
                    commonStatic.MessageBoxInformation("Select Action");
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                                     System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                     System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        public ICommand cmdDocStatusChange { get; private set; }
        /// <summary>
        /// Shows or hides the change-status window captured by oncmducAttachment.
        /// </summary>
        void ShowChangeStatusWindow(bool blnShow)
        {
            try
            {
                if (blnShow)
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
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                                     System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                     System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// A remark that is null or only spaces is refused. The first row of the shared activity
        /// collection is changed in place, not copied, and the whole collection is then sent as an
        /// insert. Its status is replaced only when a non-zero HoldActionId was chosen.
        /// </summary>
        private void oncmdDocStatusChange(object obj)
        {
            try
            {
                if (HoldRemark != null && HoldRemark.Trim() != "")
                {

                    ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityViewTemp = objdbmlWorkFlowActivityView;
                    objdbmlWorkFlowActivityViewTemp.FirstOrDefault().WorkFlowActivityId = 0;
                    objdbmlWorkFlowActivityViewTemp.FirstOrDefault().AuditId = 0;
                    objdbmlWorkFlowActivityViewTemp.FirstOrDefault().OfficeId = SecurityInfoClient.OfficeId;
                    objdbmlWorkFlowActivityViewTemp.FirstOrDefault().ActivityPropId = CommonHardCodeFunctions.GetChangeStatusActivityId();
                    if (HoldActionId != null && HoldActionId != 0)
                        objdbmlWorkFlowActivityViewTemp.FirstOrDefault().StatusPropertyId = HoldActionId.Value;
                    objdbmlWorkFlowActivityViewTemp.FirstOrDefault().Active = true;
                    objdbmlWorkFlowActivityViewTemp.FirstOrDefault().UserId = SecurityInfoClient.UserId;
                    objdbmlWorkFlowActivityViewTemp.FirstOrDefault().Remark = HoldRemark;

                    strSubmitOperation = "changestatus";
                    AgentCommon.WorkFlowActivityInsert(objdbmlWorkFlowActivityViewTemp, WorkFlowActivityInsertCompleted);

                }
                else
                {
                    commonStatic.MessageBoxInformation("Remark Required");
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                                     System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                     System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region Copy Present To Permanent
        /// <summary>
        /// Visibility of the copy-address check box. InitializeCommands hides it for every process
        /// other than 1056.
        /// </summary>
        Visibility _IsvisiblespCheckBox;
        public Visibility IsvisiblespCheckBox
        {
            get { return _IsvisiblespCheckBox; }
            set { _IsvisiblespCheckBox = value; RaisePropertyChanged("IsvisiblespCheckBox"); }
        }
        public ICommand cmdCheckedPresentToPermanent { get; private set; }
        /// <summary>
        /// The event's original source must be the CheckEdit. When checked, the applicant address
        /// is copied over the managing-director row, and that row's AddressId and AddressTypePropId
        /// are then put back, so a save still updates the same row with its own type.
        /// </summary>
        private void oncmdCheckedPresentToPermanent(object obj)
        {
            try
            {
                if (obj != null)
                {
                    if (((CheckEdit)((RoutedEventArgs)obj).OriginalSource).IsChecked.Value == true)
                    {
                        int iAddressId = objucMDAddress.objdbmlAddressRow.AddressId;
                        int iAddressTypeId = objucMDAddress.objdbmlAddressRow.AddressTypePropId;

                        GeneralColl<dbmlAddress>.CopyObject(objucApplicantAddress.objdbmlAddressRow, objucMDAddress.objdbmlAddressRow);


                        objucMDAddress.objdbmlAddressRow.AddressId = iAddressId;
                        objucMDAddress.objdbmlAddressRow.AddressTypePropId = iAddressTypeId;
                    }
                    else
                    {
                        // Unchecking gives an empty row in the signed-in user's state.
                        objucMDAddress.objdbmlAddressRow = new dbmlAddress { StateId = SecurityInfoClient.StateId, StateHindi = SecurityInfoClient.StateHindi, State = SecurityInfoClient.StateEnglish };
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                                     System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                     System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region RelayCommands

        /// <summary>
        /// RelayCommands for Button Control Loaded
        /// </summary>
        public RelayCommand<object> cmducButtonControl { get; private set; }
        /// <summary>
        /// Keeps the toolbar control on first load and sets its page-load state with step 0, before
        /// any step is known. WorkFlowGetByBPIdCompleted later sets it again for the entry step.
        /// </summary>
        void oncmducButtonControl(object obj)
        {
            if (obj != null)
            {
                if (objucButtonControl == null)
                {
                    objucButtonControl = (ucButtonControl)obj;
                    objucButtonControl.EnableDisableActionsPageLoad(intBusinessProcessId,0);
                }
            }
        }
        /// <summary>
        /// RelayCommands for WorkFlow Control Loaded
        /// </summary>
        public RelayCommand<object> cmducWorkFlow { get; private set; }
        /// <summary>
        /// Keeps the workflow display control on first load and points it at the process's steps.
        /// </summary>
        void oncmducWorkFlow(object obj)
        {
            if (obj != null)
            {
                if (objucWorkFlow == null)
                {
                    objucWorkFlow = (ucWorkFlow)obj;
                    objucWorkFlow.SetWorkFlowByBPId(intBusinessProcessId);
                }
            }
        }
        /// <summary>
        /// RelayCommands for Attachment Control Loaded
        /// </summary>
        public RelayCommand<object> cmducAttachment { get; private set; }
        /// <summary>
        /// One load command shared by several child controls. Each control is recognised by type,
        /// and the two address controls also by Name; each is kept the first time it is seen. After
        /// each load, the check below runs until both the attachment and applicant-address controls
        /// are held.
        /// </summary>
        void oncmducAttachment(object obj)
        {
            try
            {
                if (obj != null)
                {
                    if (obj is ucAttachment)
                    {
                        if (objucAttachment == null)
                        {
                            objucAttachment = (ucAttachment)obj;
                            // The attachment control loads the document types for the process as
                            // soon as it is captured.
                            objucAttachment.LoadDocuments(intBusinessProcessId);
                        }
                    }

                    if (obj is ucTrack)
                    {
                        if (objucTrack == null)
                        {
                            objucTrack = (ucTrack)obj;
                        }
                    }
                    if (obj is ucPresentAddress)
                    {
                        if (((ucPresentAddress)obj).Name == "ucApplicantAddress")
                        {
                            if (objucApplicantAddress == null)
                            {
                                objucApplicantAddress = (ucPresentAddress)obj;
                            }
                        }
                        if (((ucPresentAddress)obj).Name == "ucMDAddress")
                        {
                            if (objucMDAddress == null)
                            {
                                objucMDAddress = (ucPresentAddress)obj;
                            }
                        }
                    }
                    if (obj is ucSubmitWindow)
                    {
                        if (objucSubmitWindow == null)
                        {
                            objucSubmitWindow = (ucSubmitWindow)obj;
                        }
                    }
                    if (obj is ucChangeStatusWindow)
                    {
                        if (objucChangeStatusWindow == null)
                        {
                            objucChangeStatusWindow = (ucChangeStatusWindow)obj;
                        }
                    }
                    if (objucAttachment != null && objucApplicantAddress != null && objucAttachment != null)
                    {
                        // The empty collection is set before the request so that later control
                        // loads see a non-null list and do not request it again. Until the reply
                        // arrives, step lookups in it find nothing.
                        if (objdbmlWorkFlow == null)
                        {
                            objdbmlWorkFlow = new ObservableCollection<dbmlWorkFlow>();
                            Agent.WorkFlowGetByBPId(intBusinessProcessId, WorkFlowGetByBPIdCompleted);
                        }

                        if (intNavPKDealerId > 0)
                        {
                            isBusy = true;
                            Agent.DealerGetByDealerId(intNavPKDealerId, DealerGetByDealerIdCompleted);
                            // Set back to 0 right after the request so that later control loads do
                            // not fetch the same dealer again.
                            intNavPKDealerId = 0;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                                     System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                     System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        public ICommand cmdGetData { get; private set; }
        /// <summary>
        /// Looks up an existing registration by ApplicantRegNo.
        /// DealerManufecturerRepairerViewGetByApplicantRegNoCompleted fills the form from it, and
        /// an empty number asks the user to enter one.
        /// </summary>
        void oncmdGetData(object obj)
        {
            try
            {
                if (rowDealer != null)
                {
                    if (rowDealer.ApplicantRegNo != null)
                    {
                        Agent.DealerManufecturerRepairerViewGetByApplicantRegNo(Convert.ToInt32(rowDealer.ApplicantRegNo),
                                                                DealerManufecturerRepairerViewGetByApplicantRegNoCompleted);
                    }
                    else
                        commonStatic.MessageBoxInformation("Please enter Registration No.");
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                                     System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                     System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        public RelayCommand<object> cmdRCTabItemChanged { get; private set; }
        /// <summary>
        /// The track tab loads its data only when it is selected and a dealer with at least one row
        /// has been loaded. Other tabs need no action here.
        /// </summary>
        void oncmdRCTabItemChanged(object obj)
        {
            if (obj != null)
            {
                if (obj is DXTabControl)
                {
                    DXTabControl dxTabControl = obj as DXTabControl;
                    DXTabItem dxTabItem = (DXTabItem)dxTabControl.SelectedItem;

                    if (dxTabItem.Name == "dxTabItmTrack")
                    {
                        if (objreturndbmlDealer != null)
                        {
                            if (objreturndbmlDealer.objdbmlDealer != null)
                            {
                                if (objreturndbmlDealer.objdbmlDealer.Count > 0)
                                {
                                    objucTrack.LoadData(intBusinessProcessId, objreturndbmlDealer.objdbmlDealer.FirstOrDefault().DealerId);
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Application Methods

        /// <summary>
        /// Called from OnNavigatedTo. It requests the server time and sets section visibility by
        /// process: 1056 hides the licence-number group, and any other process hides the address
        /// group, point 9 and the copy-address check box. It then starts a new rowGlobalDealer
        /// snapshot, builds the commands and starts the inspector query. A repeat navigation into
        /// this instance runs it again and replaces the commands.
        /// </summary>
        public void InitializeCommands()
        {
            try
            {
                Agent.GetServerDate(GetServerDateCompleted);

                if (intBusinessProcessId == 1056)
                {
                    IsVisiblegrpLicenseNo = Visibility.Collapsed;
                }
                else
                {
                    IsVisiblegrpAddress = Visibility.Collapsed;
                    IsVisiblePoint9 = Visibility.Collapsed;
                    IsvisiblespCheckBox = Visibility.Collapsed;
                }
                rowGlobalDealer = new dbmlDealer();

                #region Commands
                cmdGetPrintAck = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(oncmdGetPrintAck);
                cmdAdd = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(oncmdAdd);
                cmdEdit = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(oncmdEdit);
                cmdDelete = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(oncmdDelete);
                cmdSave = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(oncmdSave);
                cmdSearch = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(oncmdSearch);
                cmdCancel = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(oncmdCancel);
                cmdClose = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(oncmdClose);
                cmdAccept = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(oncmdAccept);

                cmdChangeStatus = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(oncmdChangeStatus);
                cmdSubmit = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(oncmdSubmit);
                cmdClose = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(oncmdClose);
                cmdGetData = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(oncmdGetData);
                cmducButtonControl = new RelayCommand<object>(oncmducButtonControl);
                cmducWorkFlow = new RelayCommand<object>(oncmducWorkFlow);
                cmducAttachment = new RelayCommand<object>(oncmducAttachment);

                cmdMouseDoubleClickSearch = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(oncmdMouseDoubleClickSearch);
                cmdGDLoadSearch = new RelayCommand<RoutedEventArgs>(oncmdGDLoadSearch);
                cmdGDActiveLoadSearch = new RelayCommand<RoutedEventArgs>(oncmdGDActiveLoadSearch);


                cmdDocStatusChange = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(oncmdDocStatusChange);


                cmdSubmitDoc = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(oncmdSubmitDoc);
                cmdRCTabItemChanged = new RelayCommand<object>(oncmdRCTabItemChanged);

                cmdEditInspection = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(oncmdEditInspection);
                cmdSaveInspection = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(oncmdSaveInspection);
                cmdCancelInspection = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(oncmdCancelInspection);
                // Builds the inspector lookup query at once, so the lookup has data before any
                // inspection edit.
                EmployeeGetByDesignationId();
                cmdRefreshInspectorlookup = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(oncmdRefreshInspectorlookup);

                cmdEditLicense = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(oncmdEditLicense);
                cmdSaveLicense = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(oncmdSaveLicense);
                cmdCancelLicense = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(oncmdCancelLicense);
                cmdPrintLicense = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(oncmdPrintLicense);
                cmdPrintReceipt = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(oncmdPrintReceipt);
                cmdReportViewerLoad = new RelayCommand<RoutedEventArgs>(oncmdReportViewerLoad);

                cmdLostFocus = new RelayCommand<RoutedEventArgs>(oncmdLostFocus);
                #endregion

                cmdCheckedPresentToPermanent = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(oncmdCheckedPresentToPermanent);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                                     System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                     System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Puts the form into add mode. It clears the form, loads the address lookups, unlocks the
        /// header, addresses and copy-address option, locks attachments, inspection and payment,
        /// and sets both addresses to the signed-in user's state.
        /// ActiveDealerGetByDealerIdCompleted calls it first and then fills the new rows.
        /// </summary>
        private void AddSettings()
        {
            try
            {
                ClearAll();
                objucButtonControl.EnableDisableActions("add");

                LoadPreRequiredData();
                IsAddHeader = true;
                IsEditHeader = false;
                EnableControlRegNo = true;
                EnablebtnbtnPrintAck = false;
                IsEnableInspectionMain = false;
                IsEnablePaymentMain = false;
                EnableControl = true;


                objucApplicantAddress.EnabledControl = true;
                objucMDAddress.EnabledControl = true;
                objucApplicantAddress.objdbmlAddressRow.StateId = SecurityInfoClient.StateId;
                objucApplicantAddress.objdbmlAddressRow.StateHindi = SecurityInfoClient.StateHindi;
                objucApplicantAddress.objdbmlAddressRow.State = SecurityInfoClient.StateEnglish;
                objucApplicantAddress.blnIsSearchedAddress = false;

                objucMDAddress.objdbmlAddressRow.StateId = SecurityInfoClient.StateId;
                objucMDAddress.objdbmlAddressRow.StateHindi = SecurityInfoClient.StateHindi;
                objucMDAddress.objdbmlAddressRow.State = SecurityInfoClient.StateEnglish;
                objucMDAddress.blnIsSearchedAddress = false;

                objucAttachment.EnabledControl = false;

                IsEnabledCopyAddressess = true;
                objucWorkFlow.SetWorkFlowByBPId(intBusinessProcessId);
                // objServerDateTime keeps its default value until GetServerDateCompleted has run.
                rowDealer.ApplicationDate = objServerDateTime;
                Messenger.Default.Send("ApplicantName", "LicenceForDealerViewModel");
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                                     System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                     System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Saves the loaded dealer in place; header, inspection and licence saves all come through
        /// here. It stamps the rows through SetValueDocument, attaches the first activity row
        /// recast as a new edit-activity row by the signed-in user, and calls DealerEdit, which
        /// returns its status directly. On success each section goes back to read-only with its
        /// edit button on, and the reload resets the rest.
        /// </summary>
        private void EditSaveFunction()
        {
            try
            {
                isBusy = true;

                returndbmlDealer objreturndbmlDealer = new returndbmlDealer();
                ObservableCollection<dbmlDealer> objdbmlDealer = new ObservableCollection<dbmlDealer>();
                ObservableCollection<dbmlAddress> objdbmlAddress = new ObservableCollection<dbmlAddress>();
                ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView = new ObservableCollection<dbmlWorkFlowActivityView>();

                SetValueDocument(CommonHardCodeFunctions.GetOpenStatus());

                objdbmlDealer.Add(rowDealer);
                objdbmlAddress.Add(objucApplicantAddress.objdbmlAddressRow);
                objdbmlAddress.Add(objucMDAddress.objdbmlAddressRow);

                objreturndbmlDealer.objdbmlDealer = objdbmlDealer;
                objreturndbmlDealer.objdbmlAddress = objdbmlAddress;

                // This points at the shared activity collection, so the first row of the field
                // itself is altered, not a copy of it.
                objdbmlWorkFlowActivityView = this.objdbmlWorkFlowActivityView;
                objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowActivityId = 0;
                objdbmlWorkFlowActivityView.FirstOrDefault().AuditId = 0;
                objdbmlWorkFlowActivityView.FirstOrDefault().OfficeId = SecurityInfoClient.OfficeId;
                objdbmlWorkFlowActivityView.FirstOrDefault().ActivityPropId = CommonHardCodeFunctions.GetEditActivityId();
                objdbmlWorkFlowActivityView.FirstOrDefault().Active = true;
                objdbmlWorkFlowActivityView.FirstOrDefault().UserId = SecurityInfoClient.UserId;

                objreturndbmlDealer.objdbmlWorkFlowActivityView = objdbmlWorkFlowActivityView;

                returndbmlDealer objreturnDealer = Agent.DealerEdit(objreturndbmlDealer);
                if (objreturnDealer != null && objreturnDealer.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                {
                    objucButtonControl.EnableDisableActions("save");
                    EnableControl = false;
                    EnableControlInspection = false;
                    EnableControlLicense = false;


                    objucApplicantAddress.EnabledControl = false;
                    objucMDAddress.EnabledControl = false;
                    EnableDisableInspectionButtonControl(true, false, false);
                    EnableDisableLicenseButtonControl(true, false, false);
                    IsEnabledBtnPrintLicense = true;
                    IsEnabledBtnPrinReceipt = true;
                    isBusy = false;
                    Common.commonStatic.MessageBoxInformation("Data Saved Successfully!");
                    // Reloads the saved dealer, so the screen shows its current workflow rows.
                    Agent.DealerGetByDealerId(intPKDealerId, DealerGetByDealerIdCompleted);

                }
                else
                {
                    isBusy = false;
                    Common.commonStatic.MessageBoxError(objreturnDealer.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                                     System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                     System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// True when the entry-step rights hold the dealer header element for this process. The
        /// list starts empty, so the result is false until WorkFlowGetByBPIdCompleted has run.
        /// </summary>
        private bool IsRightsForAdd()
        {
            bool IsRights = false;
            if (objdbmlBPWFElementLinkViewForAdd != null &&
                    objdbmlBPWFElementLinkViewForAdd.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetDealerHeaderElementId(intBusinessProcessId)).ToList().Count > 0)
            {
                IsRights = true;
            }
            return IsRights;
        }

        /// <summary>
        /// Gives the form and both address controls new empty rows and empties attachments and
        /// tracking. All four child controls must be loaded; a missing one throws, the catch
        /// reports it, and the steps after it are not done.
        /// </summary>
        private void ClearAll()
        {
            try
            {
                rowDealer = new dbmlDealer();
                objucApplicantAddress.objdbmlAddressRow = new dbmlAddress();
                objucMDAddress.objdbmlAddressRow = new dbmlAddress();
                objucAttachment.ClearDocuments();
                objucTrack.DSQueryTrack = null;
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                                     System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                     System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Loads the two address controls' own lookup data.
        /// </summary>
        private void LoadPreRequiredData()
        {
            objucApplicantAddress.LoadData();
            objucMDAddress.LoadData();
        }

        /// <summary>
        /// Builds the target-step list for the chosen action. Forward or approve on the last step
        /// offers only the current step. Otherwise, forward or approve offers the step one sequence
        /// higher, revert offers every earlier step for the user to choose, and reject offers the
        /// current sequence. Example with sequences 1 to 3 and intWFSequence 2: forward offers 3,
        /// revert offers 1, reject offers 2.
        /// </summary>
        private void BindWorkFlow()
        {
            EnabledWF = false;
            // Without a chosen action or loaded steps, the list and target keep their previous
            // values and only EnabledWF is reset.
            if (_ActionId.HasValue && objdbmlWorkFlow != null && objdbmlWorkFlow.Count > 0)
            {
                if ((_ActionId == CommonHardCodeFunctions.GetForwardStatus() || _ActionId == CommonHardCodeFunctions.GetApproveStatus())
                    && objdbmlWorkFlowActivityView != null
                    && objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId ==
                        objdbmlWorkFlow.Where(itm => itm.Sequence == objdbmlWorkFlow.Max(seq => seq.Sequence)).FirstOrDefault().WorkFlowId)
                {
                    dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>(objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId));
                    WorkFlowId = objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId;
                }
                else
                {
                    if (_ActionId == CommonHardCodeFunctions.GetForwardStatus() || _ActionId == CommonHardCodeFunctions.GetApproveStatus())
                    {
                        dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>(objdbmlWorkFlow.Where(itm => itm.Sequence == intWFSequence + 1));
                        // With no step one sequence higher, the list is empty and WorkFlowId keeps
                        // the null that oncmdSubmit gave it.
                        if (dbmlLstWorkFlow.Count > 0)
                            WorkFlowId = dbmlLstWorkFlow.FirstOrDefault().WorkFlowId;
                    }
                    if (_ActionId == CommonHardCodeFunctions.GetRevertStatus())
                    {
                        dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>(objdbmlWorkFlow.Where(itm => itm.Sequence < intWFSequence));
                        EnabledWF = true;
                        WorkFlowId = null;
                    }
                    if (_ActionId == CommonHardCodeFunctions.GetRejectStatus())
                    {
                        dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>(objdbmlWorkFlow.Where(itm => itm.Sequence == intWFSequence));
                        if (dbmlLstWorkFlow.Count > 0)
                            WorkFlowId = dbmlLstWorkFlow.FirstOrDefault().WorkFlowId;
                    }
                }
            }
        }

        /// <summary>
        /// Fills the form from objreturndbmlDealer and decides what the user may do. It copies the
        /// dealer into rowDealer, snapshots it for cancel, and then binds rowDealer to the server
        /// row itself. It picks the two addresses by type and snapshots them, and it points the
        /// workflow, attachment and track controls at the dealer. The holder, status and type of
        /// the current step, with the element rights, decide the buttons, editable sections and
        /// tab.
        /// </summary>
        private void SetSearchedDocument()
        {
            try
            {
                ClearAll();
                // The address lookups load on the first display only. Later displays reuse them.
                if (IsLoadPreData == true)
                {
                    LoadPreRequiredData();
                    IsLoadPreData = false;
                }
                TabControlMainIndex = 0;
                IsAddHeader = false;
                IsEditHeader = false;
                EnablebtnbtnPrintAck = true;
                IsEnableInspectionMain = false;
                IsEnablePaymentMain = false;
                // A dealer whose status equals the final-step value opens with the payment section
                // and both prints on, and with licence editing off.
                if (objreturndbmlDealer.objdbmlDealer.FirstOrDefault().StatusPropertyId
                    == CommonHardCodeFunctions.GetFinalWorkFlowTypeId())
                {
                    IsEnablePaymentMain = true;
                    IsEnabledBtnPrintLicense = true;
                    IsEnabledBtnPrinReceipt = true;
                    IsEnabledBtnEditLicense = false;
                }
                EnableControl = false;

                objucApplicantAddress.EnabledControl = false;
                objucMDAddress.EnabledControl = false;
                objucApplicantAddress.blnIsSearchedAddress = true;
                objucMDAddress.blnIsSearchedAddress = true;

                GeneralColl<dbmlDealer>.CopyObject(objreturndbmlDealer.objdbmlDealer.FirstOrDefault(), rowDealer);

                // rowGlobalDealer is the cancel snapshot. rowDealer is then replaced by the server
                // row on the next line, so later edits go to that object.
                GeneralColl<dbmlDealer>.CopyObject(rowDealer, rowGlobalDealer);

                intPKDealerId = objreturndbmlDealer.objdbmlDealer.FirstOrDefault().DealerId;
                rowDealer = objreturndbmlDealer.objdbmlDealer.FirstOrDefault();

                // Addresses are picked by type: the present-address type for the applicant control
                // and the FPS type for the managing-director control.
                objucApplicantAddress.objdbmlAddressRow = objreturndbmlDealer.objdbmlAddress.Where(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetPresentAddressTypeId()).FirstOrDefault();
                objucMDAddress.objdbmlAddressRow = objreturndbmlDealer.objdbmlAddress.Where(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetFPSAddressTypeId()).FirstOrDefault();

                objucApplicantAddress.objdbmlAddressRow = objucApplicantAddress.objdbmlAddressRow;
                objucMDAddress.objdbmlAddressRow = objucMDAddress.objdbmlAddressRow;

                GeneralColl<dbmlAddress>.CopyObject(objucApplicantAddress.objdbmlAddressRow, objApplicantAddressRowTemp);
                GeneralColl<dbmlAddress>.CopyObject(objucMDAddress.objdbmlAddressRow, objMDAddressRowTemp);

                // A dealer without one of the types gets an empty row, so the control still has a
                // row to bind.
                if (objucApplicantAddress.objdbmlAddressRow == null)
                {
                    objucApplicantAddress.objdbmlAddressRow = new dbmlAddress();
                }
                if (objucMDAddress.objdbmlAddressRow == null)
                {
                    objucMDAddress.objdbmlAddressRow = new dbmlAddress();
                }


                objdbmlWorkFlowActivityView = objreturndbmlDealer.objdbmlWorkFlowActivityView;
                // The workflow control gets the step, status and holder of the first activity row
                // to show where the dealer stands.
                objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(intBusinessProcessId, intPKDealerId, objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId
                                                        , objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId, objdbmlWorkFlowActivityView.FirstOrDefault().UserId);

                objucAttachment.DocId = intPKDealerId;
                objucAttachment.GetDocumentsByBPIdDocId(intBusinessProcessId, intPKDealerId);

                objdbmlWorkFlowActivityView = objreturndbmlDealer.objdbmlWorkFlowActivityView;

                objucTrack.DSQueryTrack = null;
                // The current step, looked up from the activity row. It is null while the steps
                // have not arrived, and then the held-by-current-user branch below is skipped.
                dbmlWorkFlow objdbmlWorkFlow;
                objdbmlWorkFlow = this.objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault();
                // Held by the signed-in user: Open unlocks what the step type and rights allow and
                // sets the accept-state buttons, Hold allows only a status change, and any other
                // status gets the submit-state buttons. Held by nobody gives the pending buttons;
                // held by someone else gives the other-user set.
                if (objdbmlWorkFlow != null && objdbmlWorkFlowActivityView.FirstOrDefault().UserId == SecurityInfoClient.UserId)
                {
                    if (objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetOpenStatus())
                    {
                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetDealerAttachmentElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            objucAttachment.EnabledControl = true;
                        }

                        // An inspection step with the inspection right opens the inspection
                        // section for editing on tab 2.
                        if (objdbmlWorkFlow.PropertyId == CommonHardCodeFunctions.GetInspectionWorkFlowTypeId() &&
                            objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetDealerInspectionElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            IsEnableInspectionMain = true;
                            EnableDisableInspectionButtonControl(true, false, false);
                            TabControlMainIndex = 2;
                        }

                        // A bank-detail step with the licence and bank right opens the payment
                        // section on tab 3.
                        if (objdbmlWorkFlow.PropertyId == CommonHardCodeFunctions.GetBankDetailWorkFlowTypeId() &&
                            objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetDealerLicenseAndBankDetailElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            IsEnablePaymentMain = true;
                            EnableDisableLicenseButtonControl(true, false, false);
                            TabControlMainIndex = 3;
                            // The print buttons need both a licence number and an issue date.
                            if (rowDealer.LicenseNo != null && rowDealer.LicenseIssueDate != null)
                            {
                                IsEnabledBtnPrintLicense = true;
                                IsEnabledBtnPrinReceipt = true;
                            }
                        }
                        // On the final step the payment section is shown with all licence buttons
                        // off and both prints on.
                        if (objdbmlWorkFlow.PropertyId == CommonHardCodeFunctions.GetFinalWorkFlowTypeId())
                        {
                            IsEnablePaymentMain = true;
                            EnableDisableLicenseButtonControl(false, false, false);
                            TabControlMainIndex = 3;
                            IsEnabledBtnPrintLicense = true;
                            IsEnabledBtnPrinReceipt = true;
                        }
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

                // IsBaseEdit on the button control overrides the rights above. True opens
                // attachments and the current step's section, and false closes them. Either way
                // the tab moves to that step's section.
                if (objucButtonControl.IsBaseEdit == true)
                {
                    objucAttachment.EnabledControl = true;
                    if (objdbmlWorkFlow != null && objdbmlWorkFlow.PropertyId == CommonHardCodeFunctions.GetInspectionWorkFlowTypeId())
                    {
                        IsEnableInspectionMain = true;
                        TabControlMainIndex = 2;
                    }
                    if (objdbmlWorkFlow != null && objdbmlWorkFlow.PropertyId == CommonHardCodeFunctions.GetBankDetailWorkFlowTypeId())
                    {
                        IsEnablePaymentMain = true;
                        TabControlMainIndex = 3;
                    }
                }
                else
                {
                    objucAttachment.EnabledControl = false;
                    if (objdbmlWorkFlow != null && objdbmlWorkFlow.PropertyId == CommonHardCodeFunctions.GetInspectionWorkFlowTypeId())
                    {
                        IsEnableInspectionMain = false;
                        TabControlMainIndex = 2;
                    }
                    if (objdbmlWorkFlow != null && objdbmlWorkFlow.PropertyId == CommonHardCodeFunctions.GetBankDetailWorkFlowTypeId())
                    {
                        IsEnablePaymentMain = false;
                        TabControlMainIndex = 3;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                                     System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                     System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Recomputes access after accept, release, submit or a status change, once the activity
        /// rows and element rights hold the new state. It first closes attachments, sections and
        /// print buttons and returns to tab 0. It then applies the same holder, status and rights
        /// rules as SetSearchedDocument, without the final-step case. In IsBaseEdit mode it also
        /// switches on the section edit buttons.
        /// </summary>
        private void SetRightsAfterChangeStatus()
        {
            try
            {
                dbmlWorkFlow objdbmlWorkFlow;
                objdbmlWorkFlow = this.objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault();

                objucAttachment.EnabledControl = false;

                IsEnableInspectionMain = false;
                IsEnablePaymentMain = false;
                TabControlMainIndex = 0;
                IsEnabledBtnPrintLicense = false;
                IsEnabledBtnPrinReceipt = false;
                if (objdbmlWorkFlowActivityView.FirstOrDefault().UserId == SecurityInfoClient.UserId)
                {
                    if (objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetOpenStatus())
                    {
                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetDealerAttachmentElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            objucAttachment.EnabledControl = true;
                        }

                        if (objdbmlWorkFlow.PropertyId == CommonHardCodeFunctions.GetInspectionWorkFlowTypeId() &&
                            objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetDealerInspectionElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            IsEnableInspectionMain = true;
                            EnableDisableInspectionButtonControl(true, false, false);
                            TabControlMainIndex = 2;
                        }

                        if (objdbmlWorkFlow.PropertyId == CommonHardCodeFunctions.GetBankDetailWorkFlowTypeId() &&
                            objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetDealerLicenseAndBankDetailElementId(intBusinessProcessId)).ToList().Count > 0)
                        {
                            IsEnablePaymentMain = true;
                            EnableDisableLicenseButtonControl(true, false, false);
                            TabControlMainIndex = 3;
                            if (rowDealer.LicenseNo != null && rowDealer.LicenseIssueDate != null)
                            {
                                IsEnabledBtnPrintLicense = true;
                                IsEnabledBtnPrinReceipt = true;
                            }
                        }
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

                if (objucButtonControl.IsBaseEdit == true)
                {
                    objucAttachment.EnabledControl = true;
                    if (objdbmlWorkFlow.PropertyId == CommonHardCodeFunctions.GetInspectionWorkFlowTypeId())
                    {
                        IsEnableInspectionMain = true;
                        EnableDisableInspectionButtonControl(true, false, false);
                        TabControlMainIndex = 2;
                    }
                    if (objdbmlWorkFlow.PropertyId == CommonHardCodeFunctions.GetBankDetailWorkFlowTypeId())
                    {
                        IsEnablePaymentMain = true;
                        EnableDisableLicenseButtonControl(true, false, false);
                        TabControlMainIndex = 3;
                        if (rowDealer.LicenseNo != null && rowDealer.LicenseIssueDate != null)
                        {
                            IsEnabledBtnPrintLicense = true;
                            IsEnabledBtnPrinReceipt = true;
                        }
                    }
                }
                else
                {
                    objucAttachment.EnabledControl = false;
                    if (objdbmlWorkFlow.PropertyId == CommonHardCodeFunctions.GetInspectionWorkFlowTypeId())
                    {
                        IsEnableInspectionMain = false;
                        TabControlMainIndex = 2;
                    }
                    if (objdbmlWorkFlow.PropertyId == CommonHardCodeFunctions.GetBankDetailWorkFlowTypeId())
                    {
                        IsEnablePaymentMain = false;
                        TabControlMainIndex = 3;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                                     System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                     System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Checks the header before a save: applicant name in both forms, both addresses (locality
        /// in both forms, district, tehsil, village or town, state), date of establishment,
        /// managing-director name in both forms and mobile number. Every missing item goes into one
        /// message, and any item makes the result false. An exception also counts as invalid and
        /// shows its message.
        /// </summary>
        private bool CheckValidate()
        {
            bool IsValid = true;
            string strErrorMsg = string.Empty;
            try
            {
                #region Applicant's Name
                if (string.IsNullOrEmpty(rowDealer.ApplicantName) || string.IsNullOrEmpty(rowDealer.ApplicantNameLL))
                {
                    strErrorMsg += "Select Applicant's Name  \n";
                }
                #endregion
                #region Present Address
                if (string.IsNullOrEmpty(objucApplicantAddress.objdbmlAddressRow.Locality) || string.IsNullOrEmpty(objucApplicantAddress.objdbmlAddressRow.LocalityHindi))
                {
                    strErrorMsg += "Select Applicant's Locality \n";
                }
                if (objucApplicantAddress.objdbmlAddressRow.DistrictId == null || objucApplicantAddress.objdbmlAddressRow.DistrictId == 0)
                {
                    strErrorMsg += "Select Applicant's District \n";
                }
                if (objucApplicantAddress.objdbmlAddressRow.TehsilId == null || objucApplicantAddress.objdbmlAddressRow.TehsilId == 0)
                {
                    strErrorMsg += "Select Applicant's Tehsil \n";
                }
                if (objucApplicantAddress.objdbmlAddressRow.VillageTownId == null || objucApplicantAddress.objdbmlAddressRow.VillageTownId == 0)
                {
                    strErrorMsg += "Select  Applicant's Village / Town \n";
                }
                if (objucApplicantAddress.objdbmlAddressRow.StateId == null || objucApplicantAddress.objdbmlAddressRow.StateId == 0)
                {
                    strErrorMsg += "Select Applicant's State \n";
                }
                #endregion

                #region Others

                if (rowDealer.DateOfEstablishment == null)
                {
                    strErrorMsg += "Select Date Of Establishment  \n";
                }

                #endregion

                #region Managing Director Name
                if (string.IsNullOrEmpty(rowDealer.ManagingDirectorName) || string.IsNullOrEmpty(rowDealer.ManagingDirectorNameLL))
                {
                    strErrorMsg += "Select Managing Director Name \n";
                }
                #endregion

                #region Mobile No
                if (string.IsNullOrEmpty(rowDealer.MobileNo))
                {
                    strErrorMsg += "Select Applicant's Mobile No.  \n";
                }
                #endregion

                #region Managing Director Address
                if (string.IsNullOrEmpty(objucMDAddress.objdbmlAddressRow.Locality) || string.IsNullOrEmpty(objucMDAddress.objdbmlAddressRow.LocalityHindi))
                {
                    strErrorMsg += "Select Managing Director's Locality \n";
                }
                if (objucMDAddress.objdbmlAddressRow.DistrictId == null || objucMDAddress.objdbmlAddressRow.DistrictId == 0)
                {
                    strErrorMsg += "Select Managing Director's District \n";
                }
                if (objucMDAddress.objdbmlAddressRow.TehsilId == null || objucMDAddress.objdbmlAddressRow.TehsilId == 0)
                {
                    strErrorMsg += "Select Managing Director's Tehsil \n";
                }
                if (objucMDAddress.objdbmlAddressRow.VillageTownId == null || objucMDAddress.objdbmlAddressRow.VillageTownId == 0)
                {
                    strErrorMsg += "Select Managing Director's Village / Town \n";
                }
                if (objucMDAddress.objdbmlAddressRow.StateId == null || objucMDAddress.objdbmlAddressRow.StateId == 0)
                {
                    strErrorMsg += "Select Managing Director's State \n";
                }
                #endregion


                // One message box lists all missing items, one per line.
                if (strErrorMsg != null && strErrorMsg != "")
                {
                    IsValid = false;
                    commonStatic.MessageBoxInformation(strErrorMsg);
                }
            }
            catch (Exception ex)
            {
                IsValid = false;
                commonStatic.MessageBoxInformation(ex.Message);
            }

            return IsValid;
        }

        /// <summary>
        /// Only forward and approve are checked; every other action passes. The step type decides
        /// the checks: inspection needs date, time and inspector, and bank detail needs payment
        /// date, receipt number, amount, licence number, year, and issue and validity dates, with
        /// zero counted as missing. The creation step goes to tab 0 and, for a saved dealer, starts
        /// the SMS template lookup; that branch adds no message.
        /// </summary>
        private bool CheckSubmitDocValidate()
        {
            bool IsValid = true;
            string strErrorMsg = string.Empty;

            try
            {
                // Stored in the field. If the activity row's step is not in objdbmlWorkFlow this
                // throws, and the catch makes the check fail.
                intWFTypeId = objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault().PropertyId.Value;
                if (ActionId != null && (ActionId == CommonHardCodeFunctions.GetForwardStatus()
                    || ActionId == CommonHardCodeFunctions.GetApproveStatus()))
                {
                    if (intWFTypeId == CommonHardCodeFunctions.GetInspectionWorkFlowTypeId())
                    {
                        #region InspectionDetail
                        if (rowDealer != null)
                        {
                            if (rowDealer.InspectionDate == null)
                            {
                                strErrorMsg += "Select Inspection Date \n";
                            }
                            if (rowDealer.InspectionTime == null)
                            {
                                strErrorMsg += "Select Inspection Time \n";
                            }
                            if (rowDealer.InspectionEmpId == null || rowDealer.InspectionEmpId == 0)
                            {
                                strErrorMsg += "Select Inspect By \n";
                            }
                        }
                        else
                        {
                            strErrorMsg += "Set Inspection Details. \n";
                        }
                        if (strErrorMsg != null && strErrorMsg != "")
                        {
                            IsValid = false;
                            strErrorMsg = "Inspection details not complete : \n" + strErrorMsg;
                            commonStatic.MessageBoxInformation(strErrorMsg);
                        }
                        #endregion
                    }

                    if (intWFTypeId == CommonHardCodeFunctions.GetBankDetailWorkFlowTypeId())
                    {
                        #region Payment and License Detail
                        if (rowDealer != null)
                        {
                            if (rowDealer.PaymentDate == null)
                            {
                                strErrorMsg += "Select Payment Date \n";
                            }
                            if (rowDealer.PaymentReceiptNo == null)
                            {
                                strErrorMsg += "Select Payment Receipt No. \n";
                            }
                            if (rowDealer.PaymentAmount == null || rowDealer.PaymentAmount == 0)
                            {
                                strErrorMsg += "Select Payment Amount \n";
                            }
                            if (rowDealer.LicenseNo == null || rowDealer.LicenseNo == 0)
                            {
                                strErrorMsg += "Select License No. \n";
                            }
                            if (rowDealer.LicenseYear == null || rowDealer.LicenseYear == 0)
                            {
                                strErrorMsg += "Select License Year. \n";
                            }
                            if (rowDealer.LicenseIssueDate == null)
                            {
                                strErrorMsg += "Select License Issue Date \n";
                            }
                            if (rowDealer.LicenseValidityDate == null)
                            {
                                strErrorMsg += "Select License Validity Date\n";
                            }

                        }
                        else
                        {
                            strErrorMsg += "Set Payment / License Detail. \n";
                        }
                        if (strErrorMsg != null && strErrorMsg != "")
                        {
                            IsValid = false;
                            strErrorMsg = "Payment / License not complete : \n" + strErrorMsg;
                            commonStatic.MessageBoxInformation(strErrorMsg);
                        }

                        #endregion
                    }
                    if (intWFTypeId == CommonHardCodeFunctions.GetCreateWorkFlowTypeId())
                    {//SMS
                        TabControlMainIndex = 0;
                        if (rowDealer != null)
                        {
                            if (rowDealer.DealerId != 0)
                            {
                                // The reply goes to SMSLogGetByBPIdDocIdSMSNoCompleted, which
                                // sends the registration SMS. The submit does not wait for it.
                                Agent.SMSLogGetByBPIdDocIdSMSNo(intBusinessProcessId, intPKDealerId, CommonHardCodeFunctions.GetSMSForApplicantRegistrationNo(), SMSLogGetByBPIdDocIdSMSNoCompleted);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                IsValid = false;
                commonStatic.MessageBoxInformation(ex.Message);
            }

            return IsValid;
        }

        /// <summary>
        /// Stamps the form rows before a save. In add mode the dealer gets id 0, acknowledgement 0,
        /// the office, process, creator and a creation date from server time, and both addresses
        /// get id 0. In both modes the addresses get the process id and their type, and the dealer
        /// gets the office, updater and server-time update date.
        /// </summary>
        private void SetValueDocument(int intStatusPropertyId)
        {
            try
            {
                if (IsAddHeader == true)
                {
                    rowDealer.DealerId = 0;
                    rowDealer.OfficeId = SecurityInfoClient.OfficeId;
                    rowDealer.BPId = intBusinessProcessId;
                    rowDealer.AcknowledgementId = 0;
                    rowDealer.CreateId = SecurityInfoClient.UserId;
                    rowDealer.CreateDate = objServerDateTime;

                    objucApplicantAddress.objdbmlAddressRow.AddressId = 0;

                    objucMDAddress.objdbmlAddressRow.AddressId = 0;
                }

                objucApplicantAddress.objdbmlAddressRow.BPId = intBusinessProcessId;
                // SetSearchedDocument later tells the two addresses apart by these types, so the
                // applicant row must be present type and the managing-director row FPS type.
                objucApplicantAddress.objdbmlAddressRow.AddressTypePropId = CommonHardCodeFunctions.GetPresentAddressTypeId();
                objucMDAddress.objdbmlAddressRow.BPId = intBusinessProcessId;
                objucMDAddress.objdbmlAddressRow.AddressTypePropId = CommonHardCodeFunctions.GetFPSAddressTypeId();

                rowDealer.OfficeId = SecurityInfoClient.OfficeId;
                rowDealer.UpdateId = SecurityInfoClient.UserId;
                rowDealer.UpdateDate = objServerDateTime;
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                                     System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                     System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region Service Completed
        private void DocumentTypeLinkGetByBusinessProcessIdCompleted(object sender, DocumentTypeLinkGetByBusinessProcessIdCompletedEventArgs e)
        {
            try
            {
                returndbmlDocTypeDocTypeLinkView objreturndbmlDocumentTypeLinkView = e.Result;
                if (objreturndbmlDocumentTypeLinkView.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                {
                    objdbmlDocumentTypeLinkGetByBusinessProcessIdList = objreturndbmlDocumentTypeLinkView.objdbmlDocTypeDocTypeLinkView;
                }
                else
                {
                    isBusy = false;
                    commonStatic.MessageBoxError(objreturndbmlDocumentTypeLinkView.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                                     System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                     System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Stores the process's steps. When there are any, it takes the step with the lowest
        /// Sequence as the entry step and fetches the user's rights for it directly. It then sets
        /// the button control for that step and keeps those rights both as the current rights and
        /// as the add rights.
        /// </summary>
        private void WorkFlowGetByBPIdCompleted(object sender, WorkFlowGetByBPIdCompletedEventArgs e)
        {
            try
            {
                returndbmlWorkFlow objreturndbmlWorkFlow = e.Result;
                if (objreturndbmlWorkFlow != null && objreturndbmlWorkFlow.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                {
                    objdbmlWorkFlow = objreturndbmlWorkFlow.objdbmlWorkFlow;

                    if (objreturndbmlWorkFlow.objdbmlWorkFlow != null && objreturndbmlWorkFlow.objdbmlWorkFlow.Count > 0)
                    {
                        #region For New Document
                        int iWorkFlowId;
                        // Example: steps with Sequence 3, 1 and 2 give the step with Sequence 1.
                        // Tied lowest values give the first such step in list order.
                        iWorkFlowId = objreturndbmlWorkFlow.objdbmlWorkFlow.Where(lstRow => lstRow.Sequence ==
                                                    objreturndbmlWorkFlow.objdbmlWorkFlow.Min(itm => itm.Sequence)).FirstOrDefault().WorkFlowId;

                        returndbmlBPWFElementLinkView objdbmlBPWFElementLinkView = Agent.ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(intBusinessProcessId, iWorkFlowId);

                        objucButtonControl.EnableDisableActionsPageLoad(intBusinessProcessId, iWorkFlowId);

                        if (objdbmlBPWFElementLinkView != null && objdbmlBPWFElementLinkView.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                        {
                            this.objdbmlBPWFElementLinkView = objdbmlBPWFElementLinkView.objdbmlBPWFElementLinkView;
                            // The same rights list becomes the add rights, so IsRightsForAdd can
                            // answer from now on.
                            objdbmlBPWFElementLinkViewForAdd = objdbmlBPWFElementLinkView.objdbmlBPWFElementLinkView;
                        }
                        else
                        {
                            isBusy = false;
                            Common.commonStatic.MessageBoxError(objdbmlBPWFElementLinkView.objdbmlStatus.Status);
                        }
                        // A dealer that arrived before the steps was set up without them, and its
                        // rights were just replaced, so it is loaded again against them.
                        if (objreturndbmlDealer != null)
                        {
                            Agent.DealerGetByDealerId(objreturndbmlDealer.objdbmlDealer.FirstOrDefault().DealerId, DealerGetByDealerIdCompleted);
                        }
                        #endregion
                    }
                }
                else
                {
                    isBusy = false;
                    Common.commonStatic.MessageBoxError(objreturndbmlWorkFlow.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                                     System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                     System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
            }
        }

        /// <summary>
        /// Handles replies to submit, change-status and release. The server returns the new
        /// activity rows, which become current. The rights for their step are fetched again, and
        /// every editable section is closed with both modes left. strSubmitOperation then picks the
        /// follow-up: close the right window, set the buttons, update the workflow control and
        /// recompute access.
        /// </summary>
        private void WorkFlowActivityInsertCompleted(object sender, WorkFlowActivityInsertCompletedEventArgs e)
        {
            try
            {
                returndbmlWorkFlowActivity objreturndbmlWorkFlowActivity = e.Result;
                if (objreturndbmlWorkFlowActivity != null && objreturndbmlWorkFlowActivity.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                {
                    objdbmlWorkFlowActivityView = objreturndbmlWorkFlowActivity.objdbmlWorkFlowActivity;
                    // Rights are fetched before the switch, so SetRightsAfterChangeStatus below
                    // works with the new step's rights.
                    RefreshWorkFlowElementLink();

                    DisableControls();

                    if (objdbmlWorkFlowActivityView != null)
                    {
                        switch (strSubmitOperation.ToLower())
                        {
                            case "submit":
                                ShowSubmitWindow(false);
                                objucButtonControl.EnableDisableActions("submit");
                                objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(intBusinessProcessId, objdbmlWorkFlowActivityView.FirstOrDefault().DocId
                                                            , objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId, objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId
                                                            , objdbmlWorkFlowActivityView.FirstOrDefault().UserId);
                                commonStatic.MessageBoxInformation("Application Submitted Successfully!");
                                SetRightsAfterChangeStatus();
                                
                                break;
                            case "changestatus":
                                ShowChangeStatusWindow(false);
                                // The button state after a status change depends on whether the
                                // new status is Hold.
                                if (objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetHoldStatus())
                                {
                                    objucButtonControl.EnableDisableActions("holdchangestatus");
                                }
                                else
                                {
                                    objucButtonControl.EnableDisableActions("activechangestatus");
                                }
                                commonStatic.MessageBoxInformation("Application Status Changed Successfully!");
                                SetRightsAfterChangeStatus();
                                break;
                            case "release":
                                objucButtonControl.EnableDisableActions("release");
                                objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(intBusinessProcessId, objdbmlWorkFlowActivityView.FirstOrDefault().DocId
                                                                                , objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId, objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId
                                                                                , objdbmlWorkFlowActivityView.FirstOrDefault().UserId);
                                commonStatic.MessageBoxInformation("Application Released Successfully!");
                                SetRightsAfterChangeStatus();
                                break;
                        }
                    }
                }
                else
                {
                    isBusy = false;
                    Common.commonStatic.MessageBoxError(objreturndbmlWorkFlowActivity.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                                     System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                     System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
            }
        }

        /// <summary>
        /// Handles the accept reply. The updated row becomes current, the buttons take the accepted
        /// state, and rights, the workflow control and form access are recomputed before the
        /// success message.
        /// </summary>
        private void WorkFlowActivityEditCompleted(object sender, WorkFlowActivityEditCompletedEventArgs e)
        {
            try
            {
                returndbmlWorkFlowActivity objreturndbmlWorkFlowActivity = e.Result;
                if (objreturndbmlWorkFlowActivity != null && objreturndbmlWorkFlowActivity.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                {
                    objdbmlWorkFlowActivityView = objreturndbmlWorkFlowActivity.objdbmlWorkFlowActivity;
                    objucButtonControl.EnableDisableActions("accept");
                    if (objdbmlWorkFlowActivityView != null)
                    {
                        RefreshWorkFlowElementLink();
                        objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(intBusinessProcessId, objdbmlWorkFlowActivityView.FirstOrDefault().DocId
                                                                , objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId, objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId
                                                                , objdbmlWorkFlowActivityView.FirstOrDefault().UserId);
                        SetRightsAfterChangeStatus();
                    }
                    commonStatic.MessageBoxInformation("Application Accepted Successfully!");
                }
                else
                {
                    isBusy = false;
                    Common.commonStatic.MessageBoxError(objreturndbmlWorkFlowActivity.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                                     System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                     System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
            }
        }

        /// <summary>
        /// Stores the server time for later stamping. Every GetServerDate call in this class ends
        /// here.
        /// </summary>
        private void GetServerDateCompleted(object sender, GetServerDateCompletedEventArgs e)
        {
            objServerDateTime = e.Result;
        }

        /// <summary>
        /// Keeps the loaded dealer, sets the buttons for its current step and fetches the user's
        /// rights for that step directly, then fills the form through SetSearchedDocument. A failed
        /// rights reply shows its error, and the form is still filled with the rights held before.
        /// </summary>
        private void DealerGetByDealerIdCompleted(object sender, DealerGetByDealerIdCompletedEventArgs e)
        {
            try
            {
                returndbmlDealer objreturndbmlDealer = e.Result;
                if (objreturndbmlDealer != null && objreturndbmlDealer.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                {
                    this.objreturndbmlDealer = objreturndbmlDealer;

                    // The current step is the WorkFlowId of the dealer's first activity row.
                    objucButtonControl.EnableDisableActionsPageLoad(intBusinessProcessId, objreturndbmlDealer.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId);

                    returndbmlBPWFElementLinkView objdbmlBPWFElementLinkView = Agent.ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(intBusinessProcessId, objreturndbmlDealer.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId);

                    if (objdbmlBPWFElementLinkView != null && objdbmlBPWFElementLinkView.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                    {
                        this.objdbmlBPWFElementLinkView = objdbmlBPWFElementLinkView.objdbmlBPWFElementLinkView;
                    }
                    else
                    {
                        isBusy = false;
                        Common.commonStatic.MessageBoxError(objdbmlBPWFElementLinkView.objdbmlStatus.Status);
                    }
                    isBusy = false;
                    SetSearchedDocument();
                }
                else
                {
                    isBusy = false;
                    commonStatic.MessageBoxError(objreturndbmlDealer.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                                     System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                     System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Starts a new application from a chosen existing dealer. AddSettings enters add mode on
        /// empty rows, and then the dealer is copied in with its identity, status, inspection,
        /// payment and licence fields cleared. The application date is set from server time.
        /// objreturndbmlDealer holds the source dealer until a save reloads it.
        /// </summary>
        private void ActiveDealerGetByDealerIdCompleted(object sender, DealerGetByDealerIdCompletedEventArgs e)
        {
            try
            {
                returndbmlDealer objreturndbmlDealer = e.Result;
                if (objreturndbmlDealer != null && objreturndbmlDealer.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                {
                    AddSettings();
                    this.objreturndbmlDealer = objreturndbmlDealer;

                    GeneralColl<dbmlDealer>.CopyObject(this.objreturndbmlDealer.objdbmlDealer.FirstOrDefault(), rowDealer);

                    rowDealer.AcknowledgementId = 0;
                    rowDealer.DealerId = 0;
                    // LinkId keeps the tie to the dealer this application was made from, while
                    // DealerId 0 makes the save an insert.
                    rowDealer.LinkId = this.objreturndbmlDealer.objdbmlDealer.FirstOrDefault().DealerId;
                    rowDealer.RefDealerId = 0;
                    rowDealer.UniqueDealerId = 0;
                    rowDealer.StatusPropertyId = 0;

                    rowDealer.ApplicationDate = objServerDateTime;

                    rowDealer.InspectionDate = null;
                    rowDealer.InspectionTime = null;
                    rowDealer.InspectionEmpId = null;
                    rowDealer.InspectionReport = null;

                    rowDealer.LicenseNo = null;
                    rowDealer.PaymentReceiptNo = null;
                    rowDealer.PaymentDate = null;
                    rowDealer.PaymentAmount = null;
                    rowDealer.PaymentRemarks = null;
                    rowDealer.LicenseYear = null;
                    rowDealer.LicenseIssueDate = null;
                    rowDealer.LicenseValidityDate = null;
                    rowDealer.LicenseYear = null;
                    rowDealer.LicenseRemarks = null;

                    // Marked as searched because the address rows below come from the stored
                    // dealer, not from user entry.
                    objucApplicantAddress.blnIsSearchedAddress = true;
                    objucMDAddress.blnIsSearchedAddress = true;

                    if (this.objreturndbmlDealer.objdbmlAddress.Where(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetPresentAddressTypeId()).FirstOrDefault() != null)
                    {
                        objucApplicantAddress.objdbmlAddressRow = this.objreturndbmlDealer.objdbmlAddress.Where(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetPresentAddressTypeId()).FirstOrDefault();
                        // The reply's own address rows are taken over and given AddressId 0, so
                        // the save inserts them as new rows.
                        objucApplicantAddress.objdbmlAddressRow.AddressId = 0;
                    }

                    if (this.objreturndbmlDealer.objdbmlAddress.Where(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetFPSAddressTypeId()).FirstOrDefault() != null)
                    {
                        objucMDAddress.objdbmlAddressRow = this.objreturndbmlDealer.objdbmlAddress.Where(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetFPSAddressTypeId()).FirstOrDefault();
                        objucMDAddress.objdbmlAddressRow.AddressId = 0;
                    }
                }
                else
                {
                    isBusy = false;
                    commonStatic.MessageBoxError(objreturndbmlDealer.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                                     System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                     System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Fills the names, establishment date, email, mobile number and both addresses from the
        /// first matching record. An address type missing from the reply gives an empty row. Other
        /// dealer fields are left as they are. An empty reply shows "Record not found".
        /// </summary>
        private void DealerManufecturerRepairerViewGetByApplicantRegNoCompleted(object sender, DealerManufecturerRepairerViewGetByApplicantRegNoCompletedEventArgs e)
        {
            try
            {
                returndbmlDealerManufecturerRepairerView objreturndbmlDealerManufecturerRepairerView = e.Result;
                if (objreturndbmlDealerManufecturerRepairerView != null && objreturndbmlDealerManufecturerRepairerView.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                {
                    if (objreturndbmlDealerManufecturerRepairerView.objDealerManufecturerRepairerView.Count > 0 && objreturndbmlDealerManufecturerRepairerView !=null)
                    {
                        if (IsLoadPreData == true)
                        {
                            LoadPreRequiredData();
                            IsLoadPreData = false;
                        }

                        objucApplicantAddress.blnIsSearchedAddress = true;
                        objucMDAddress.blnIsSearchedAddress = true;

                        rowDealer.ApplicantName = objreturndbmlDealerManufecturerRepairerView.objDealerManufecturerRepairerView.FirstOrDefault().ApplicantName;
                        rowDealer.ApplicantNameLL = objreturndbmlDealerManufecturerRepairerView.objDealerManufecturerRepairerView.FirstOrDefault().ApplicantNameLL;
                        rowDealer.ManagingDirectorName = objreturndbmlDealerManufecturerRepairerView.objDealerManufecturerRepairerView.FirstOrDefault().ManagingDirectorName;
                        rowDealer.ManagingDirectorNameLL = objreturndbmlDealerManufecturerRepairerView.objDealerManufecturerRepairerView.FirstOrDefault().ManagingDirectorNameLL;
                        rowDealer.DateOfEstablishment = objreturndbmlDealerManufecturerRepairerView.objDealerManufecturerRepairerView.FirstOrDefault().DateOfEstablishment;
                        rowDealer.EmailId = objreturndbmlDealerManufecturerRepairerView.objDealerManufecturerRepairerView.FirstOrDefault().EmailId;
                        rowDealer.MobileNo = objreturndbmlDealerManufecturerRepairerView.objDealerManufecturerRepairerView.FirstOrDefault().MobileNo;

                        objucApplicantAddress.objdbmlAddressRow = objreturndbmlDealerManufecturerRepairerView.objdbmlAddress.Where(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetPresentAddressTypeId()).FirstOrDefault() ?? new dbmlAddress();
                        objucMDAddress.objdbmlAddressRow = objreturndbmlDealerManufecturerRepairerView.objdbmlAddress.Where(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetFPSAddressTypeId()).FirstOrDefault() ?? new dbmlAddress();
                    }
                    else
                    {
                        commonStatic.MessageBoxInformation("Record not found");
                    }
                }
                else
                {
                    isBusy = false;
                    Common.commonStatic.MessageBoxError(objreturndbmlDealerManufecturerRepairerView.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                                     System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                     System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region RefreshGrids
        /// <summary>
        /// Closes each editable section and leaves add and edit mode. It runs after a workflow
        /// insert, before access is recomputed.
        /// </summary>
        private void DisableControls()
        {
            objucApplicantAddress.EnabledControl = false;
            objucMDAddress.EnabledControl = false;
            objucAttachment.EnabledControl = false;
            IsEnableInspectionMain = false;
            IsEnablePaymentMain = false;
            IsEnabledBtnPrintLicense = false;
            IsEnabledBtnPrinReceipt = false;
            EnableControl = false;
            IsAddHeader = false;
            IsEditHeader = false;
        }
        /// <summary>
        /// Fetches the user's element rights again for the step of the first current activity row
        /// and resets the buttons for that step. The rights call returns directly, so callers can
        /// recompute access right after it. A failed reply shows its error and keeps the earlier
        /// rights.
        /// </summary>
        private void RefreshWorkFlowElementLink()
        {

            int iWorkFlowId = objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId;
            returndbmlBPWFElementLinkView objdbmlBPWFElementLinkView = Agent.ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(intBusinessProcessId, iWorkFlowId);

            if (objdbmlBPWFElementLinkView != null && objdbmlBPWFElementLinkView.objdbmlStatus.StatusId == (int)EnumStatus.Success)
            {
                this.objdbmlBPWFElementLinkView = objdbmlBPWFElementLinkView.objdbmlBPWFElementLinkView;
            }
            else
            {
                commonStatic.MessageBoxError(objdbmlBPWFElementLinkView.objdbmlStatus.Status);
            }

            objucButtonControl.EnableDisableActionsPageLoad(intBusinessProcessId, objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId);
        }

        #endregion

        #region Inspection Details

        /// <summary>
        /// Unlocks the inspection section as a whole. The rights code sets it, and
        /// EnableControlInspection governs the fields while editing.
        /// </summary>
        bool _IsEnableInspectionMain = false;
        public bool IsEnableInspectionMain
        {
            get { return _IsEnableInspectionMain; }
            set { _IsEnableInspectionMain = value; RaisePropertyChanged("IsEnableInspectionMain"); }
        }
        bool _IsEnabledBtnEditInspection = false;
        public bool IsEnabledBtnEditInspection
        {
            get { return _IsEnabledBtnEditInspection; }
            set { _IsEnabledBtnEditInspection = value; RaisePropertyChanged("IsEnabledBtnEditInspection"); }
        }
        bool _IsEnabledBtnSaveInspection = false;
        public bool IsEnabledBtnSaveInspection
        {
            get { return _IsEnabledBtnSaveInspection; }
            set { _IsEnabledBtnSaveInspection = value; RaisePropertyChanged("IsEnabledBtnSaveInspection"); }
        }
        bool _IsEnabledBtnCancelInspection = false;
        public bool IsEnabledBtnCancelInspection
        {
            get { return _IsEnabledBtnCancelInspection; }
            set { _IsEnabledBtnCancelInspection = value; RaisePropertyChanged("IsEnabledBtnCancelInspection"); }
        }
        /// <summary>
        /// True while the inspection fields are being edited. oncmdSubmit refuses to open the
        /// submit window for an inspection step in the meantime.
        /// </summary>
        bool _EnableControlInspection;
        public bool EnableControlInspection
        {
            get { return _EnableControlInspection; }
            set { _EnableControlInspection = value; RaisePropertyChanged("EnableControlInspection"); }
        }

        /// <summary>
        /// Sets the three inspection buttons together. (true, false, false) is the viewing state
        /// and (false, true, true) the editing state.
        /// </summary>
        private void EnableDisableInspectionButtonControl(bool blnEdit, bool blnSave, bool blnCancel)
        {
            IsEnabledBtnEditInspection = blnEdit;
            IsEnabledBtnSaveInspection = blnSave;
            IsEnabledBtnCancelInspection = blnCancel;
        }

        /// <summary>
        /// Needs date, time and inspector. When date and time both exist, the date must not be
        /// after today or before the application date, and the whole stored time value must not be
        /// after the current moment. Each date or time failure also sends the field name to
        /// Messenger recipients registered under this class name.
        /// </summary>
        private bool CheckInspectionValidate()
        {
            bool IsValid = true;
            string strErrorMsg = string.Empty;
            try
            {
                if (rowDealer != null)
                {
                    #region Inspection Detail
                    if (rowDealer.InspectionDate == null)
                    {
                        strErrorMsg += "Select Inspection Date \n";
                    }
                    if (rowDealer.InspectionTime == null)
                    {
                        strErrorMsg += "Select Inspection Time \n";
                    }
                    if (rowDealer.InspectionEmpId == null || rowDealer.InspectionEmpId == 0)
                    {
                        strErrorMsg += "Select Inspect By \n";
                    }
                    if (rowDealer.InspectionTime != null && rowDealer.InspectionDate != null)
                    {
                        DateTime dtiniDate = Convert.ToDateTime(rowDealer.InspectionDate);
                        DateTime dtLVTime = Convert.ToDateTime(rowDealer.ApplicationDate);
                        if (dtiniDate.Date > DateTime.Now.Date)
                        {
                            strErrorMsg += "Inspection date should not be greater than current date \n";
                            Messenger.Default.Send("InspectionDate", "LicenceForDealerViewModel");
                        }
                        if (dtiniDate.Date < dtLVTime.Date)
                        {
                            strErrorMsg += "Inspection date should not be less than Application date \n";
                            Messenger.Default.Send("InspectionDate", "LicenceForDealerViewModel");
                        }
                        if (Convert.ToDateTime(rowDealer.InspectionTime) > DateTime.Now)
                        {
                            strErrorMsg += "Inspection time should not be greater than current time \n";
                            Messenger.Default.Send("VisitTime", "LicenceForDealerViewModel");
                        }
                    }

                    #endregion
                }
                if (strErrorMsg != null && strErrorMsg != "")
                {
                    IsValid = false;
                    commonStatic.MessageBoxInformation(strErrorMsg);
                }
            }
            catch (Exception ex)
            {
                IsValid = false;
                commonStatic.MessageBoxInformation(ex.Message);
            }
            return IsValid;
        }

        public ICommand cmdEditInspection { get; private set; }
        public ICommand cmdSaveInspection { get; private set; }
        public ICommand cmdCancelInspection { get; private set; }

        /// <summary>
        /// Snapshots rowDealer into a new rowGlobalDealer so that cancel can restore it, opens the
        /// section, and sets a missing inspection date to today.
        /// </summary>
        private void oncmdEditInspection(object obj)
        {
            try
            {
                rowGlobalDealer = new dbmlDealer();
                IsEnableInspectionMain = true;
                EnableControlInspection = true;
                EnableDisableInspectionButtonControl(false, true, true);
                GeneralColl<dbmlDealer>.CopyObject(rowDealer, rowGlobalDealer);
                if (rowDealer.InspectionDate == null)
                {
                    rowDealer.InspectionDate = DateTime.Now.Date;
                }
                Messenger.Default.Send("InspectionDate", "LicenceForDealerViewModel");
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                                     System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                     System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Saves through EditSaveFunction, which also reloads the dealer, once
        /// CheckInspectionValidate passes.
        /// </summary>
        private void oncmdSaveInspection(object obj)
        {
            try
            {
                if (CheckInspectionValidate())
                {
                    EditSaveFunction();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                                     System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                     System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }

        }
        /// <summary>
        /// Locks the inspection fields and copies the snapshot from oncmdEditInspection back into
        /// rowDealer.
        /// </summary>
        private void oncmdCancelInspection(object obj)
        {
            try
            {
                EnableControlInspection = false;
                EnableDisableInspectionButtonControl(true, false, false);
                GeneralColl<dbmlDealer>.CopyObject(rowGlobalDealer, rowDealer);
            }

            catch (Exception ex)
            {
                commonStatic.MessageBoxError(ex.Message.ToString());
            }
        }
        #endregion

        #region Property For Inspector lookupEdit
        /// <summary>
        /// Data service client and employee query bound by the inspector lookup.
        /// EmployeeGetByDesignationId sets both.
        /// </summary>
        private DataServiceContext _DSClient;
        public DataServiceContext DSClient
        {
            get { return _DSClient; }
            set { _DSClient = value; }
        }
        private DataServiceQuery _DSEmployee;
        public DataServiceQuery DSEmployee
        {
            get { return _DSEmployee; }
            set { _DSEmployee = value; RaisePropertyChanged("DSEmployee"); }
        }
        #endregion
        #region Method For Inspector lookupEdit
        /// <summary>
        /// Builds the query for employees with the designation from GetLMODesignationId in the
        /// user's office. The refresh command builds it again.
        /// </summary>
        private void EmployeeGetByDesignationId()
        {
            DSClient = Agent.GetDataServiceClient();
            DSEmployee = Agent.DSEmployeeGetByDesignationIdOfficeId(CommonHardCodeFunctions.GetLMODesignationId(), SecurityInfoClient.OfficeId);
        }
        #endregion

        public ICommand cmdRefreshInspectorlookup { get; private set; }

        private void oncmdRefreshInspectorlookup(object obj)
        {
            try
            {
                EmployeeGetByDesignationId();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                                     System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                     System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #region License Details
        /// <summary>
        /// Print buttons for the licence and the receipt. The rights code turns them on when a
        /// licence number and issue date exist, or on the final step.
        /// </summary>
        bool _IsEnabledBtnPrintLicense = false;
        public bool IsEnabledBtnPrintLicense
        {
            get { return _IsEnabledBtnPrintLicense; }
            set { _IsEnabledBtnPrintLicense = value; RaisePropertyChanged("IsEnabledBtnPrintLicense"); }
        }
        bool _IsEnabledBtnPrinReceipt = false;
        public bool IsEnabledBtnPrinReceipt
        {
            get { return _IsEnabledBtnPrinReceipt; }
            set { _IsEnabledBtnPrinReceipt = value; RaisePropertyChanged("IsEnabledBtnPrinReceipt"); }
        }

        bool _IsEnabledBtnEditLicense = false;
        public bool IsEnabledBtnEditLicense
        {
            get { return _IsEnabledBtnEditLicense; }
            set { _IsEnabledBtnEditLicense = value; RaisePropertyChanged("IsEnabledBtnEditLicense"); }
        }
        bool _IsEnabledBtnSaveLicense = false;
        public bool IsEnabledBtnSaveLicense
        {
            get { return _IsEnabledBtnSaveLicense; }
            set { _IsEnabledBtnSaveLicense = value; RaisePropertyChanged("IsEnabledBtnSaveLicense"); }
        }
        bool _IsEnabledBtnCancelLicense = false;
        public bool IsEnabledBtnCancelLicense
        {
            get { return _IsEnabledBtnCancelLicense; }
            set { _IsEnabledBtnCancelLicense = value; RaisePropertyChanged("IsEnabledBtnCancelLicense"); }
        }

        /// <summary>
        /// Turned on when licence editing starts. The shown code does not turn them off again.
        /// </summary>
        bool _IsLicenseDetail = false;
        public bool IsLicenseDetail
        {
            get { return _IsLicenseDetail; }
            set { _IsLicenseDetail = value; RaisePropertyChanged("IsLicenseDetail"); }
        }
        bool _IsBankDetail = false;
        public bool IsBankDetail
        {
            get { return _IsBankDetail; }
            set { _IsBankDetail = value; RaisePropertyChanged("IsBankDetail"); }
        }

        bool _IsEnablePaymentMain = false;
        public bool IsEnablePaymentMain
        {
            get { return _IsEnablePaymentMain; }
            set { _IsEnablePaymentMain = value; RaisePropertyChanged("IsEnablePaymentMain"); }
        }

        /// <summary>
        /// True while the licence and payment fields are being edited. oncmdSubmit refuses to open
        /// the submit window for a bank-detail step in the meantime.
        /// </summary>
        bool _EnableControlLicense;
        public bool EnableControlLicense
        {
            get { return _EnableControlLicense; }
            set { _EnableControlLicense = value; RaisePropertyChanged("EnableControlLicense"); }
        }

        /// <summary>
        /// Sets the three licence buttons together, with the same viewing and editing patterns as
        /// the inspection buttons.
        /// </summary>
        private void EnableDisableLicenseButtonControl(bool blnEdit, bool blnSave, bool blnCancel)
        {
            IsEnabledBtnEditLicense = blnEdit;
            IsEnabledBtnSaveLicense = blnSave;
            IsEnabledBtnCancelLicense = blnCancel;
        }

        /// <summary>
        /// Needs payment date, amount, licence year, and issue and validity dates, with zero
        /// counted as missing for amount and year. Receipt and licence numbers are not checked
        /// here; CheckSubmitDocValidate requires them at forward or approve. With an issue date and
        /// an application date, the issue date must not be after today or before the application
        /// date.
        /// </summary>
        private bool CheckLicenseValidate()
        {
            bool IsValid = true;
            string strErrorMsg = string.Empty;
            try
            {
                if (rowDealer != null)
                {

                    if (rowDealer.PaymentDate == null)
                    {
                        strErrorMsg += "Select Payment Date \n";
                    }
                    if (rowDealer.PaymentAmount == null || rowDealer.PaymentAmount == 0)
                    {
                        strErrorMsg += "Select Payment Amount \n";
                    }
                    if (rowDealer.LicenseYear == null || rowDealer.LicenseYear == 0)
                    {
                        strErrorMsg += "Select License Year \n";
                    }
                    if (rowDealer.LicenseIssueDate == null)
                    {
                        strErrorMsg += "Select License Issue Date \n";
                    }
                    if (rowDealer.LicenseValidityDate == null)
                    {
                        strErrorMsg += "Select License Validity Date\n";
                    }
                    if (rowDealer.LicenseIssueDate != null && rowDealer.ApplicationDate != null)
                    {
                        DateTime dtIssueDate = Convert.ToDateTime(rowDealer.LicenseIssueDate);
                        DateTime dtLVTime = Convert.ToDateTime(rowDealer.ApplicationDate);
                        DateTime dtValidityDate = Convert.ToDateTime(rowDealer.LicenseValidityDate);
                        if (dtIssueDate > DateTime.Now.Date)
                        {
                            strErrorMsg += "Issue date should not be greater than current date \n";
                            Messenger.Default.Send("dtIssue", "LicenceForDealerViewModel");
                        }
                        if (dtLVTime.Date > dtIssueDate.Date)
                        {
                            strErrorMsg += "Issue date should not be less than Application date \n";
                            Messenger.Default.Send("dtIssue", "LicenceForDealerViewModel");
                        }

                        // The validity date is derived again from the issue date. The
                        // missing-validity message was added earlier, so an empty validity date
                        // fails this check once even though it is filled here.
                        SetLicenseValidityDate();
                    }
                }
                if (strErrorMsg != null && strErrorMsg != "")
                {
                    IsValid = false;
                    commonStatic.MessageBoxInformation(strErrorMsg);
                }
            }
            catch (Exception ex)
            {
                IsValid = false;
                commonStatic.MessageBoxInformation(ex.Message);
            }
            return IsValid;
        }

        public ICommand cmdEditLicense { get; private set; }
        public ICommand cmdSaveLicense { get; private set; }
        public ICommand cmdCancelLicense { get; private set; }
        public ICommand cmdPrintLicense { get; private set; }
        public ICommand cmdPrintReceipt { get; private set; }

        /// <summary>
        /// Snapshots rowDealer for cancel, opens the licence and bank sections, and fills defaults:
        /// the current year as licence year, 100 as amount when missing or zero, today as payment
        /// and issue date, and a validity date derived from the issue date when it is missing.
        /// </summary>
        private void oncmdEditLicense(object obj)
        {
            try
            {
                rowGlobalDealer = new dbmlDealer();
                IsLicenseDetail = true;
                IsBankDetail = true;
                EnableControlLicense = true;
                EnableDisableLicenseButtonControl(false, true, true);
                GeneralColl<dbmlDealer>.CopyObject(rowDealer, rowGlobalDealer);

                if (rowDealer.LicenseYear == null)
                {
                    rowDealer.LicenseYear = Convert.ToInt32(DateTime.Now.Year);
                }
                if (rowDealer.PaymentAmount == null || rowDealer.PaymentAmount == 0)
                {
                    rowDealer.PaymentAmount = 100;
                }
                if (rowDealer.PaymentDate == null)
                {
                    rowDealer.PaymentDate = DateTime.Now.Date;
                }
                if (rowDealer.LicenseIssueDate == null)
                {
                    rowDealer.LicenseIssueDate = DateTime.Now.Date;
                }
                if (rowDealer.LicenseIssueDate != null && rowDealer.LicenseValidityDate == null)
                {
                    SetLicenseValidityDate();
                }

                // Sends "PaymentDate" to Messenger recipients registered under this class name.
                Messenger.Default.Send("PaymentDate", "LicenceForDealerViewModel");
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                                     System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                     System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Saves through EditSaveFunction once CheckLicenseValidate passes.
        /// </summary>
        private void oncmdSaveLicense(object obj)
        {
            try
            {
                if (CheckLicenseValidate())
                {
                    EditSaveFunction();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                                     System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                     System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Locks the licence fields and copies the snapshot from oncmdEditLicense back into
        /// rowDealer.
        /// </summary>
        private void oncmdCancelLicense(object obj)
        {
            try
            {
                EnableControlLicense = false;
                EnableDisableLicenseButtonControl(true, false, false);
                GeneralColl<dbmlDealer>.CopyObject(rowGlobalDealer, rowDealer);
            }

            catch (Exception ex)
            {
                commonStatic.MessageBoxError(ex.Message.ToString());
            }
        }

        /// <summary>
        /// Shows the licence report for the form's DealerId. A row that has not been saved has
        /// DealerId 0.
        /// </summary>
        private void oncmdPrintLicense(object obj)
        {
            try
            {
                if (rowDealer != null)
                {
                    objucReportViewerView.ReportSetting("rptWMDealerLicense", rowDealer.DealerId);
                    objucReportViewerView.ShowHandlerDialog();
                }
            }
            catch (Exception ex)
            {
                commonStatic.MessageBoxError(ex.Message.ToString());
            }
        }
        /// <summary>
        /// Shows the payment receipt report for the form's DealerId.
        /// </summary>
        private void oncmdPrintReceipt(object obj)
        {
            try
            {
                if (rowDealer != null)
                {
                    objucReportViewerView.ReportSetting("rptWMDealerPaymentReceipt", rowDealer.DealerId);
                    objucReportViewerView.ShowHandlerDialog();
                }
            }
            catch (Exception ex)
            {
                commonStatic.MessageBoxError(ex.Message.ToString());
            }
        }
        public RelayCommand<RoutedEventArgs> cmdLostFocus { get; private set; }
        /// <summary>
        /// Derives the validity date whenever an issue date is present, with or without a validity
        /// date already there, so a validity date typed by hand is replaced when the field loses
        /// focus.
        /// </summary>
        private void oncmdLostFocus(RoutedEventArgs obj)
        {
            if (obj != null)
            {
                if (rowDealer != null && rowDealer.LicenseIssueDate != null && rowDealer.LicenseValidityDate == null)
                {
                    SetLicenseValidityDate();
                }
                else
                {
                    if (rowDealer.LicenseIssueDate != null && rowDealer.LicenseValidityDate != null)
                    {
                        SetLicenseValidityDate();
                    }
                }
            }
        }

        /// <summary>
        /// Derives the validity date from the issue date. The outer loop runs once, for the issue
        /// year. The inner loop goes through the months from the issue month to 12; each pass
        /// parses the month name and year and adds 30 days, so only the last pass counts. Example:
        /// an issue date in March of year Y gives months 3 to 12, and the last pass parses
        /// "December / Y" as 1 December, which plus 30 days is 31 December of Y.
        /// </summary>
        private void SetLicenseValidityDate()
        {
            // A new DateTimeFormatInfo uses invariant month names, so GetMonthName(12) returns
            // "December".
            System.Globalization.DateTimeFormatInfo info = new System.Globalization.DateTimeFormatInfo();
            rowDealer.LicenseValidityDate = null;
            DateTime dtLAD = Convert.ToDateTime(rowDealer.LicenseIssueDate);
            int iintYear = Convert.ToDateTime(dtLAD).Year;
            int iintFromMonth = Convert.ToDateTime(dtLAD).Month;
            int iintToMonth = 12;

            int iintTYear = Convert.ToDateTime(dtLAD).Year;
            int iintLAYear = iintYear;
            for (int y = iintLAYear; y <= iintTYear; y++)
            {
                for (int m = iintFromMonth; m <= iintToMonth; m++)
                {
                    rowDealer.LicenseValidityDate = Convert.ToDateTime(info.GetMonthName(m) + " / " + y.ToString().Substring(0, 4));
                    DateTime dtDate = Convert.ToDateTime(rowDealer.LicenseValidityDate).AddDays(30);
                    rowDealer.LicenseValidityDate = dtDate;
                }
                if (iintFromMonth == 12)
                {
                    iintFromMonth = 1;
                }
                if (iintTYear == y)
                {
                    return;
                }
            }
        }

        #endregion


        /// <summary>
        /// Acknowledgement print is on once a saved dealer is shown, and off on add and add-cancel.
        /// </summary>
        bool _EnablebtnbtnPrintAck = false;
        public bool EnablebtnbtnPrintAck
        {
            get { return _EnablebtnbtnPrintAck; }
            set { _EnablebtnbtnPrintAck = value; RaisePropertyChanged("EnablebtnbtnPrintAck"); }
        }
        public ICommand cmdGetPrintAck { get; private set; }
        /// <summary>
        /// Shows the acknowledgement report for the dealer and its process id.
        /// </summary>
        void oncmdGetPrintAck(object obj)
        {
            try
            {
                if (rowDealer != null)
                {
                    objucReportViewerView.ReportSettingGetByHeaderIdBPId("rptWMDealerAcknowledgement", rowDealer.DealerId, rowDealer.BPId);
                    objucReportViewerView.ShowHandlerDialog();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                    System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                    System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }






        #region Error

        /// <summary>
        /// Keeps the SMS template reply and passes it to SMSInsert. A failed reply shows its error
        /// and sends nothing.
        /// </summary>
        private void SMSLogGetByBPIdDocIdSMSNoCompleted(object sender, SMSLogGetByBPIdDocIdSMSNoCompletedEventArgs e)
        {
            try
            {
                returndbmlSMS objdbmlSMS = e.Result;
                if (objdbmlSMS != null && objdbmlSMS.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                {
                    objreturndbmlSMS = objdbmlSMS;

                    SMSInsert();

                }
                else
                {
                    commonStatic.MessageBoxError(objdbmlSMS.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                                     System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                     System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Builds one SMS log row when the first template's number matches the registration
        /// template. The message carries the applicant name, registration number and
        /// acknowledgement id, and goes to the form's mobile number and email. The template list in
        /// the request is replaced by an empty one before SMSLogInsert, which returns its status
        /// directly; success shows no message.
        /// </summary>
        private void SMSInsert()
        {
            try
            {
                if (objreturndbmlSMS.objdbmlSMS.Count > 0)
                {
                    ObservableCollection<dbmlSMSLog> objdbmlSMSLog = new ObservableCollection<dbmlSMSLog>();
                    dbmlSMSLog objdbmlSMS1 = new dbmlSMSLog();
                    ObservableCollection<dbmlSMS> objdbmlSMS = new ObservableCollection<dbmlSMS>();

                    // This date request is asynchronous, so the times below use the server time
                    // already held.
                    Agent.GetServerDate(GetServerDateCompleted);

                    if (objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNo == CommonHardCodeFunctions.GetSMSForApplicantRegistrationNo())
                    {
                        objdbmlSMS1.SMSLogId = 0;
                        objdbmlSMS1.BPId = intBusinessProcessId;
                        objdbmlSMS1.DocId = rowDealer.DealerId;
                        objdbmlSMS1.DocDetailId = rowDealer.DealerId;
                        objdbmlSMS1.SMSNo = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNo;
                        objdbmlSMS1.SMSNatureId = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSNatureId;
                        objdbmlSMS1.SMSPriorityId = objreturndbmlSMS.objdbmlSMS.FirstOrDefault().SMSPriorityId;
                        objdbmlSMS1.SMSMSG = rowDealer.ApplicantName + " Dear Customer, Your firm has been registered with us bearing Registration No. "
                                                 + rowDealer.ApplicantRegNo + " and  Acknowledgement No." + rowDealer.AcknowledgementId + "\n Requested to quote the Registration Number in all future communications";
                        // Convert.ToDecimal throws on a mobile number that is not numeric. The
                        // catch reports it, and no log row is sent.
                        objdbmlSMS1.MobileNo = Convert.ToDecimal(rowDealer.MobileNo);
                        objdbmlSMS1.Email = rowDealer.EmailId;
                        objdbmlSMS1.OutSend = "Out";
                        objdbmlSMS1.Flag = "SMS";
                        objdbmlSMS1.SendDateTime = objServerDateTime;
                        objdbmlSMS1.OutDateTime = objServerDateTime;
                    }

                    objdbmlSMSLog.Add(objdbmlSMS1);
                    objreturndbmlSMS.objdbmlSMSLog = objdbmlSMSLog;
                    objreturndbmlSMS.objdbmlSMS = objdbmlSMS;

                    Common.SmartePDSService.dbmlStatus returndbmlSMSLog = Agent.SMSLogInsert(objreturndbmlSMS);
                    if (returndbmlSMSLog != null && returndbmlSMSLog.StatusId == (int)EnumStatus.Success)
                    {
                    }
                    else
                    {
                        commonStatic.MessageBoxError(returndbmlSMSLog.Status);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                                     System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(),
                                                     System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #endregion

        #region WorkFLow

        /// <summary>
        /// Exposed so the view can show the confirmation raised in ConfirmNavigationRequest.
        /// </summary>
        public IInteractionRequest NavigationInteractionRequest
        {
            get { return navigationInteractionRequest; }
        }

        /// <summary>
        /// When true, leaving the view asks the user first. The shown code does not set it, so it
        /// keeps its default until something else does.
        /// </summary>
        public bool ConfirmNavigation
        {
            get { return _confirmNavigation; }
            set { _confirmNavigation = value; RaisePropertyChanged(() => ConfirmNavigation); }
        }

        /// <summary>
        /// Lets navigation continue at once unless ConfirmNavigation is true. In that case the user
        /// is asked, and the answer is passed to Prism's continuation.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (!ConfirmNavigation)
                continuationCallback(true);
            else
                navigationInteractionRequest.Raise(new Confirmation() { Content = "Proceed with navigation?", Title = "Confirm Navigation" }, c => { continuationCallback(c.Confirmed); });
        }

        /// <summary>
        /// Reuses this instance only when the navigation asks for the business process already
        /// shown. Otherwise Prism creates another view for the request.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            var itrmNavigationParamenter = navigationContext.Parameters["BusinessProcessId"];

            if (base.CurrentItem != null && base.CurrentItem.BusinessProcessId == Convert.ToInt32(itrmNavigationParamenter))
            {
                return true;
            }
            return false;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        { }

        /// <summary>
        /// Does nothing without a BusinessProcessId. Otherwise it stores the process id, which
        /// stays 0 if the text is not a number, and the DocId to open, which is 0 when absent. It
        /// finds the process in commonStatic.dbmlBusinessProcessList, sets the title, builds the
        /// commands and clears the busy flag. The dealer itself loads later, once the child
        /// controls have loaded.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            string strBusinessProcessId = navigationContext.Parameters["BusinessProcessId"];

            if (!string.IsNullOrEmpty(strBusinessProcessId))
            {
                int intBusinessProcessId;
                int.TryParse(strBusinessProcessId, out intBusinessProcessId);
                this.intBusinessProcessId = intBusinessProcessId;
                this.intNavPKDealerId = string.IsNullOrEmpty(navigationContext.Parameters["DocId"]) ? 0 : Convert.ToInt32((string.IsNullOrEmpty(navigationContext.Parameters["DocId"]) ? 0.ToString() : navigationContext.Parameters["DocId"].ToString()));

                base.CurrentItem = commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(strBusinessProcessId));

                if (!string.IsNullOrEmpty(base.CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(base.CurrentItem.ViewTitle))
                {
                    // Both titles present give "ViewTitleHindi / ViewTitle". With one missing the
                    // other is used, and with both missing the process name is used.
                    ViewTitle = Convert.ToString(base.CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(base.CurrentItem.ViewTitle);
                }
                else
                {
                    ViewTitle = !string.IsNullOrEmpty(base.CurrentItem.ViewTitleHindi) ? Convert.ToString(base.CurrentItem.ViewTitleHindi) : !string.IsNullOrEmpty(base.CurrentItem.ViewTitle) ? Convert.ToString(base.CurrentItem.ViewTitle) : base.CurrentItem.BusinessProcessName;
                }
                // Raised by hand because CurrentItem is set on the base class, so views bound to
                // it refresh.
                base.RaisePropertyChanged("CurrentItem");
                InitializeCommands();
                isBusy = false;
            }
        }
        #endregion
    }
}

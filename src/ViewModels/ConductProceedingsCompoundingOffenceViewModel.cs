/*
 * Runs one screen that records a compounding-offence case and moves it through a staged workflow.
 * Navigation supplies the business-process id and an optional document id. The view hands each
 * user control to the view model through load commands, and once the attachment control is known
 * the stage list is requested and any navigated document is fetched. Every record load ends in
 * OffenceGetByOffenceIdCompleted and SetSearchedDocument, which fill the bound header, detail list
 * and address and keep snapshots for edit-cancel. Save and delete call the master agent
 * synchronously. Workflow activity writes are asynchronous and their completion handlers branch on
 * strSubmitOperation, then recompute button, attachment and payment rights from the first live
 * activity row, the current user and the element rights.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Services.Client;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using WnMModule.Services;
using WnMModule.ChildWindow;
using Common.ServiceAgent.MasterWCFAgent;
using Common.ServiceAgent.CommonWCFAgent;
using Common.ServiceAgent.FPSWCFAgent;
using Common.SmartePDSService;
using Common;
using Common.CustomControls;
using GalaSoft.MvvmLight.Messaging;

using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Core;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

namespace WnMModule.ViewModels
{
    public class ConductProceedingsCompoundingOffenceViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {

        #region Service Agents

        /// <summary>
        /// AgentCommon carries the asynchronous workflow activity inserts and edits. Agent carries
        /// offence load, insert, edit and delete, the stage list, the master collections and the
        /// element-rights lookups. Some of Agent's calls return a result at once and others report
        /// through a completion callback, so a maintainer must check which form a call uses before
        /// relying on its result in the next line.
        /// </summary>
        CommonWCFAgent AgentCommon = new CommonWCFAgent();
        private MasterWCFagent Agent = new MasterWCFagent();
        private FPSWCFAgent FPSAgent = new FPSWCFAgent();

        #endregion

        #region InteractionRequests Variables
        /// <summary>
        /// True until the first loaded record passes through SetSearchedDocument, which then calls
        /// LoadPreRequiredData once and clears the flag. oncmdAdd calls LoadPreRequiredData on
        /// every add, so this flag only limits the load path.
        /// </summary>
        private bool IsLoadPreData = true;

        /// <summary>
        /// Raised by ConfirmNavigationRequest when ConfirmNavigation is true. The Confirmed value
        /// of the answered Confirmation is passed to Prism's continuation callback, which lets
        /// navigation go ahead or stops it.
        /// </summary>
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;

        #endregion

        #region Variables

        /// <summary>
        /// References to the view's user controls. Each stays null until the view raises its load
        /// command, and the handlers keep only the first instance they receive. Most methods use
        /// these references without null checks, so an action that runs before the view has loaded
        /// them throws, and the shared exception handler reports the error.
        /// </summary>
        Common.CustomControls.ucReportViewerView objucReportViewerView;
        Common.CustomControls.ucButtonControl objucButtonControl;
        Common.CustomControls.ucWorkFlow objucWorkFlow;
        WnMModule.ChildWindow.cwOffenceSearchView objcwOffenceSearchView;
        Common.CustomControls.ucPresentAddress objucPresentAddress;
        Common.CustomControls.ucAttachment objucAttachment;
        Common.CustomControls.ucTrack objucTrack;
        WnMModule.ChildWindow.ucPayment objucPayment;
        Common.CustomControls.ucSubmitWindow objucSubmitWindow;
        Common.CustomControls.ucChangeStatusWindow objucChangeStatusWindow;
        /// <summary>
        /// Sequence of the record's current stage. oncmdSubmit sets it before it sets ActionId, and
        /// BindWorkFlow then reads it to choose the next, earlier or same stage as the target.
        /// </summary>
        private int intWFSequence = 0;
        /// <summary>
        /// Type of the current stage (its PropertyId). CheckValidateSubmitDoc sets it and then uses
        /// it to decide whether the payment checks apply.
        /// </summary>
        private int intWFTypeId = 0;

        /// <summary>
        /// Key of the record on screen. It is set from each loaded record and from the insert
        /// result. Edit-save reloads the record by this key, and the payment, workflow and
        /// attachment controls receive it.
        /// </summary>
        private int intPKOffenceId = 0;
        /// <summary>
        /// Document id passed by navigation, or 0. OffenceGetByOffenceId uses it once and resets it
        /// to 0, so later load commands do not fetch the record again.
        /// </summary>
        private int intNavOffenceId = 0;

        /// <summary>
        /// Copy of the payment control's IsEdit, taken in oncmdSubmit. Submit is refused while this
        /// is true at the payment stage.
        /// </summary>
        private bool blnucEdit = false;

        /// <summary>
        /// Snapshot of the present address, taken when a record is loaded. Edit-cancel copies it
        /// back into the address control. ClearAll replaces it with an empty address.
        /// </summary>
        dbmlAddress _objdbmlAddressRowTemp = new dbmlAddress();       

        /// <summary>
        /// Backing list for dbmlLstWorkFlow, the stages offered as submit targets.
        /// </summary>
        ObservableCollection<dbmlWorkFlow> _dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>();

        /// <summary>
        /// Actions offered in the submit or change-status window. oncmdSubmit and oncmdChangeStatus
        /// replace it with a list chosen for the stage type or for hold.
        /// </summary>
        List<ActivityStatus> _lstActivityStatus = new List<ActivityStatus>();

        /// <summary>
        /// Result of the last successful record load. After a successful edit-save it is the
        /// request that was sent, until the reload replaces it. Delete, the Track tab and the
        /// stage-list callback read the offence id from its first offence row.
        /// </summary>
        returndbmlOffence objreturndbmlOffence;
        returndbmlOffence objreturndbmlOffenceOld;
        /// <summary>
        /// Element rights for the lowest-sequence stage, captured when the stage list arrives.
        /// IsRightsForAdd looks for the header element here, so Add does nothing until
        /// WorkFlowGetByBPIdCompleted has run successfully.
        /// </summary>
        ObservableCollection<dbmlBPWFElementLinkView> _objdbmlBPWFElementLinkViewForAdd;
        ObservableCollection<dbmlDocumentTypeDocumentTypeLinkView> _objdbmlDocumentTypeLinkGetByBusinessProcessIdList;

        /// <summary>
        /// Element rights for the stage the current record is in. Each load, and
        /// RefreshWorkFlowElementLink after each activity write, replaces them. Edit and both
        /// rights methods search them by element id.
        /// </summary>
        ObservableCollection<dbmlBPWFElementLinkView> _objdbmlBPWFElementLinkView;

        /// <summary>
        /// Live activity rows of the loaded record. Code here reads only the first row, as the
        /// current stage (WorkFlowId), status (StatusPropertyId) and holding user (UserId, where 0
        /// means unassigned).
        /// </summary>
        ObservableCollection<dbmlWorkFlowActivityView> _objdbmlWorkFlowActivityView;

        /// <summary>
        /// All stages of this business process, each with a Sequence and a type in PropertyId.
        /// oncmducAttachment first stores an empty collection as a marker, so lookups by WorkFlowId
        /// return null until WorkFlowGetByBPIdCompleted stores the real list.
        /// </summary>
        ObservableCollection<dbmlWorkFlow> _objdbmlWorkFlow;

        ObservableCollection<dbmlOffence> _objdbmlOffenceList;
        /// <summary>
        /// Editable header row bound to the form. ClearAll replaces it with a new object, and
        /// SetSearchedDocument fills it from the loaded record.
        /// </summary>
        dbmlOffence _objdbmlOffenceRow;
        /// <summary>
        /// Header snapshot taken when a record loads. Edit-cancel copies it back into
        /// objdbmlOffenceRow. The constructor creates it so that CopyObject has an existing target.
        /// </summary>
        dbmlOffence _objGlobaldbmlOffenceRow;

        /// <summary>
        /// Detail rows bound to the grid. Save sends this list as it is, and OncmdValidateRow sums
        /// its Charges into PaymentDue.
        /// </summary>
        ObservableCollection<dbmlOffenceDetail> _objdbmlOffenceDetailList = new ObservableCollection<dbmlOffenceDetail>();
        /// <summary>
        /// Detail snapshot taken when a record loads. Edit-cancel copies it back into the bound
        /// list.
        /// </summary>
        ObservableCollection<dbmlOffenceDetail> _objGlobaldbmlOffenceDetailList = new ObservableCollection<dbmlOffenceDetail>();
        /// <summary>
        /// Grid's selected detail row. The Delete key handler removes this row from
        /// objdbmlOffenceDetailList.
        /// </summary>
        dbmlOffenceDetail _objdbmlOffenceDetailRow;

        /// <summary>
        /// Offence-type master rows loaded by InitializeCommands. oncmdHiddenEditor takes Numeric1
        /// from the row whose MastersCollectionId matches a detail's OffenceMasterCollectionId.
        /// </summary>
        ObservableCollection<dbmlMastersCollection> _objdbmlOffenceTypeList;

        /// <summary>
        /// Set from the BusinessProcessId navigation parameter. It is passed to almost every
        /// service call and control, so everything in the screen is scoped by it.
        /// </summary>
        int intBusinessProcessId;

        /// <summary>
        /// Bound to whether the detail grid can be edited. Add and edit set it true, and save,
        /// cancel and delete set it false.
        /// </summary>
        bool _AllowGridEdit = false;
        public bool AllowGridEdit
        {
            get
            {
                return _AllowGridEdit;
            }
            set
            {
                _AllowGridEdit = value;
                RaisePropertyChanged("AllowGridEdit");
            }
        }
        /// <summary>
        /// Focused grid row handle, recorded during row validation.
        /// </summary>
        int _intRowHandle = 0;
        public int intRowHandle
        {
            get { return _intRowHandle; }
            set { _intRowHandle = value; }
        }
        /// <summary>
        /// Detail grid delivered by cmdGrdLoaded. The placeholder keeps it non-null until then.
        /// oncmdGrdLoaded casts with as, so an argument that is not a grid sets it to null, and
        /// oncmdHiddenEditor checks for that.
        /// </summary>
        GridControl _Propgrd = new GridControl();
        GridControl propGrd
        {
            set { _Propgrd = value; }
            get { return _Propgrd; }
        }

        #region Common Binding Properties

        /// <summary>
        /// Selected main tab. The rights methods set 1 to show the payment tab and reset it to 0
        /// otherwise.
        /// </summary>
        int _TabControlMainIndex = 0;
        public int TabControlMainIndex
        {
            get { return _TabControlMainIndex; }
            set
            {
                _TabControlMainIndex = value;
                RaisePropertyChanged("TabControlMainIndex");
            }
        }

        /// <summary>
        /// Bound to whether the header fields are enabled. Add and edit set it true, and load,
        /// save, cancel and DisableControls set it false.
        /// </summary>
        bool _EnableControl = false;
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

        /// <summary>
        /// Busy indicator. The constructor sets it true, and OnNavigatedTo clears it at the end.
        /// After that it is set before service calls and cleared on their result or error.
        /// </summary>
        bool _isBusy = false;
        public bool isBusy
        {
            set
            {
                _isBusy = value;
                RaisePropertyChanged("isBusy");
            }
            get
            {
                return _isBusy;
            }
        }

        /// <summary>
        /// Heading shown by the view, built in OnNavigatedTo from the current business process.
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

        /// <summary>
        /// Tag set just before an asynchronous activity call so that its completion handler knows
        /// the follow-up step. WorkFlowActivityInsertCompleted switches on the lower-case tag. A
        /// tag with no case there gets only the shared refresh and lock.
        /// </summary>
        string strSubmitOperation = string.Empty;

        /// <summary>
        /// Mode flags. Add sets IsAddHeader and edit sets IsEditHeader, each clearing the other.
        /// Cancel, DisableControls and every record load clear both. Save and cancel branch on
        /// them, and the Delete key only removes grid rows while one is set.
        /// </summary>
        bool IsAddHeader = false;
        bool IsEditHeader = false;

        /// <summary>
        /// Date display format, taken from the user's session settings when the view model is
        /// created.
        /// </summary>
        string _dateFormat = SecurityInfoClient.DateFormat;
        public string dateFormat
        {
            get { return _dateFormat; }
            set
            {
                _dateFormat = value;
                RaisePropertyChanged("dateFormat");
            }
        }
        DateTime? _dtFromDate;
        public DateTime? FromDate
        {
            get
            {
                return _dtFromDate;
            }
            set
            {
                _dtFromDate = value;
                RaisePropertyChanged("FromDate");
            }
        }

        DateTime? _dtToDate;
        public DateTime? ToDate
        {
            get
            {
                return _dtToDate;
            }
            set
            {
                _dtToDate = value;
                RaisePropertyChanged("ToDate");
            }
        }

        /// <summary>
        /// Setting an action also calls BindWorkFlow, so the offered target stages and WorkFlowId
        /// follow each change of action in the submit window.
        /// </summary>
        int? _ActionId;
        public int? ActionId
        {
            get { return _ActionId; }
            set
            {
                _ActionId = value;
                RaisePropertyChanged("ActionId");
                BindWorkFlow();
            }
        }

        /// <summary>
        /// Target stage for submit. BindWorkFlow sets it, and for revert the user picks it from
        /// dbmlLstWorkFlow.
        /// </summary>
        int? _WorkFlowId;
        public int? WorkFlowId
        {
            get { return _WorkFlowId; }
            set
            {
                _WorkFlowId = value;
                RaisePropertyChanged("WorkFlowId");
            }
        }

        /// <summary>
        /// Remark typed in the submit window. oncmdSubmitDoc needs it unless the action is revert
        /// or reject.
        /// </summary>
        string _Remark = string.Empty;
        public string Remark
        {
            get { return _Remark; }
            set
            {
                _Remark = value;
                RaisePropertyChanged("Remark");
            }
        }
        #endregion


        #endregion

        #region Public Properties
        /// <summary>
        /// Stages offered as submit targets, rebuilt by BindWorkFlow for each action.
        /// </summary>
        public ObservableCollection<dbmlWorkFlow> dbmlLstWorkFlow
        {
            get { return _dbmlLstWorkFlow; }
            set
            {
                _dbmlLstWorkFlow = value;
                RaisePropertyChanged("dbmlLstWorkFlow");
            }
        }

        /// <summary>
        /// Bound to the action choices of the submit and change-status windows.
        /// </summary>
        public List<ActivityStatus> lstActivityStatus
        {
            get { return _lstActivityStatus; }
            set
            {
                _lstActivityStatus = value;
                RaisePropertyChanged("lstActivityStatus");
            }
        }

        /// <summary>
        /// Enables the target-stage picker. BindWorkFlow sets it true only for revert and false for
        /// every other action.
        /// </summary>
        bool _EnabledWF = false;
        public bool EnabledWF
        {
            get { return _EnabledWF; }
            set
            {
                _EnabledWF = value;
                RaisePropertyChanged("EnabledWF");
            }
        }

        /// <summary>
        /// Address snapshot that edit-cancel restores. It has no change notification because only
        /// code reads it.
        /// </summary>
        public dbmlAddress objdbmlAddressRowTemp
        {
            get { return _objdbmlAddressRowTemp; }
            set
            {
                _objdbmlAddressRowTemp = value;
            }
        }

        public ObservableCollection<dbmlBPWFElementLinkView> objdbmlBPWFElementLinkViewForAdd
        {
            get { return _objdbmlBPWFElementLinkViewForAdd; }
            set
            {
                _objdbmlBPWFElementLinkViewForAdd = value;
            }
        }

        /// <summary>
        /// Document types linked to this business process, stored by
        /// DocumentTypeLinkGetByBusinessProcessIdCompleted.
        /// </summary>
        public ObservableCollection<dbmlDocumentTypeDocumentTypeLinkView> objdbmlDocumentTypeLinkGetByBusinessProcessIdList
        {
            get { return _objdbmlDocumentTypeLinkGetByBusinessProcessIdList; }
            set
            {
                _objdbmlDocumentTypeLinkGetByBusinessProcessIdList = value;
                RaisePropertyChanged("objdbmlDocumentTypeLinkGetByBusinessProcessIdList");
            }
        }

        /// <summary>
        /// Current-stage rights, searched by element id in oncmdEdit, SetSearchedDocument and
        /// SetRightsAfterChangeStatus.
        /// </summary>
        public ObservableCollection<dbmlBPWFElementLinkView> objdbmlBPWFElementLinkView
        {
            get { return _objdbmlBPWFElementLinkView; }
            set
            {
                _objdbmlBPWFElementLinkView = value;
            }
        }

        public ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView
        {
            get { return _objdbmlWorkFlowActivityView; }
            set
            {
                _objdbmlWorkFlowActivityView = value;
            }
        }

        public ObservableCollection<dbmlWorkFlow> objdbmlWorkFlow
        {
            get { return _objdbmlWorkFlow; }
            set
            {
                _objdbmlWorkFlow = value;
            }
        }


        public ObservableCollection<dbmlOffence> objdbmlOffenceList
        {
            get { return _objdbmlOffenceList; }
            set
            {
                _objdbmlOffenceList = value;
                RaisePropertyChanged("objdbmlOffenceList");
            }
        }

        /// <summary>
        /// Bound header. Because the setter raises a change, replacing the whole row rebinds every
        /// header field.
        /// </summary>
        public dbmlOffence objdbmlOffenceRow
        {
            get { return _objdbmlOffenceRow; }
            set
            {
                _objdbmlOffenceRow = value;
                RaisePropertyChanged("objdbmlOffenceRow");

            }
        }
        /// <summary>
        /// Edit-cancel snapshot of the header. It has no change notification because it is never
        /// bound.
        /// </summary>
        public dbmlOffence objGlobaldbmlOffenceRow
        {
            get { return _objGlobaldbmlOffenceRow; }
            set
            {
                _objGlobaldbmlOffenceRow = value;

            }
        }
        /// <summary>
        /// Replacing this list, as ClearAll does, raises a change so that the grid binds to the new
        /// collection.
        /// </summary>
        public ObservableCollection<dbmlOffenceDetail> objdbmlOffenceDetailList
        {
            get { return _objdbmlOffenceDetailList; }
            set
            {
                _objdbmlOffenceDetailList = value;
                RaisePropertyChanged("objdbmlOffenceDetailList");
            }
        }

        /// <summary>
        /// Detail snapshot used only by edit-cancel.
        /// </summary>
        public ObservableCollection<dbmlOffenceDetail> objGlobaldbmlOffenceDetailList
        {
            get { return _objGlobaldbmlOffenceDetailList; }
            set
            {
                _objGlobaldbmlOffenceDetailList = value;
                RaisePropertyChanged("objGlobaldbmlOffenceDetailList");
            }
        }
        /// <summary>
        /// Bound to the grid's focused row, which the Delete key removes.
        /// </summary>
        public dbmlOffenceDetail objdbmlOffenceDetailRow
        {
            get { return _objdbmlOffenceDetailRow; }
            set
            {
                _objdbmlOffenceDetailRow = value;
                RaisePropertyChanged("objdbmlOffenceDetailRow");
            }
        }

        /// <summary>
        /// Offence types for the grid's type column and the maximum-charge lookup.
        /// </summary>
        public ObservableCollection<dbmlMastersCollection> objdbmlOffenceTypeList
        {
            get { return _objdbmlOffenceTypeList; }
            set
            {
                _objdbmlOffenceTypeList = value;
                RaisePropertyChanged("objdbmlOffenceTypeList");
            }
        }

        #endregion

        #region Delegate Commands
        private ICommand _cmdDocStatusChange;

        /// <summary>
        /// Runs oncmdDocStatusChange from the change-status window.
        /// </summary>
        public ICommand cmdDocStatusChange
        {
            get { return _cmdDocStatusChange; }
            private set { _cmdDocStatusChange = value; }
        }

        /// <summary>
        /// Opens or closes the change-status dialog. If the dialog control has not been captured
        /// yet, the call throws and the shared handler reports it instead of the error propagating.
        /// </summary>
        private void ShowChangeStatusWindow(Boolean blnShow)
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
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Remark typed in the change-status window. oncmdChangeStatus resets it to null each time
        /// the window opens.
        /// </summary>
        string _HoldRemark = string.Empty;
        public string HoldRemark
        {
            get { return _HoldRemark; }
            set
            {
                _HoldRemark = value;
                RaisePropertyChanged("HoldRemark");
            }
        }

        /// <summary>
        /// Status chosen in the change-status window. A value of null or 0 leaves the row's status
        /// unchanged.
        /// </summary>
        int? _HoldActionId;
        public int? HoldActionId
        {
            get { return _HoldActionId; }
            set
            {
                _HoldActionId = value;
                RaisePropertyChanged("HoldActionId");
            }
        }
        

        /// <summary>
        /// Writes a change-status activity. It edits the first live activity row in place rather
        /// than a copy, zeroes its ids so the insert creates a new row, and sends the whole live
        /// collection. The result arrives in WorkFlowActivityInsertCompleted under the changestatus
        /// tag.
        /// </summary>
        private void oncmdDocStatusChange(object obj)
        {
            try
            {
                // A remark is required here. A remark of only spaces counts as missing because it
                // is trimmed before the comparison.
                if (HoldRemark == null || HoldRemark.Trim() == "")
                {
                    commonStatic.MessageBoxInformation("Remark Required");
                    return;
                }
                ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView = this.objdbmlWorkFlowActivityView;
                // Each FirstOrDefault call returns the same first row, so all of the following
                // assignments edit that one object.
                objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowActivityId = 0;
                objdbmlWorkFlowActivityView.FirstOrDefault().AuditId = 0;
                objdbmlWorkFlowActivityView.FirstOrDefault().OfficeId = SecurityInfoClient.OfficeId;
                objdbmlWorkFlowActivityView.FirstOrDefault().ActivityPropId = CommonHardCodeFunctions.GetChangeStatusActivityId();
                // If no status was chosen, StatusPropertyId keeps the row's current value, so the
                // activity records the remark and the user without changing the status.
                if (HoldActionId != null && HoldActionId != 0)
                {
                    objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId = (int)HoldActionId;

                }
                objdbmlWorkFlowActivityView.FirstOrDefault().Active = true;
                objdbmlWorkFlowActivityView.FirstOrDefault().UserId = SecurityInfoClient.UserId;
                objdbmlWorkFlowActivityView.FirstOrDefault().Remark = HoldRemark;
                strSubmitOperation = "changestatus";
                // Asynchronous call. The window stays open until the completion handler closes it
                // on success.
                AgentCommon.WorkFlowActivityInsert(objdbmlWorkFlowActivityView, WorkFlowActivityInsertCompleted);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region ICommand



        public RelayCommand<RoutedEventArgs> cmducButtonControl
        {
            get;
            private set;
        }
        public RelayCommand<RoutedEventArgs> cmdLostFocus
        {
            get;
            private set;
        }

        /// <summary>
        /// Keeps the first button control raised by the view and sets its page-load actions for
        /// this process with stage 0, before any record or stage is known. The record and stage
        /// loads later call EnableDisableActionsPageLoad again with the real stage.
        /// </summary>
        private void oncmducButtonControl(RoutedEventArgs obj)
        {
            try
            {
                if (obj != null)
                {
                    if (objucButtonControl == null)
                    {
                        objucButtonControl = (ucButtonControl)obj.OriginalSource;
                        objucButtonControl.EnableDisableActionsPageLoad(intBusinessProcessId, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        private void oncmdLostFocus(RoutedEventArgs obj)
        {

        }

        public RelayCommand<RoutedEventArgs> cmducWorkFlow
        {
            get;
            private set;
        }

        /// <summary>
        /// Keeps the first workflow control and shows this process's stage chart without a
        /// document. SetSearchedDocument and the activity callbacks later point it at a record.
        /// </summary>
        private void oncmducWorkFlow(RoutedEventArgs obj)
        {
            try
            {
                if (obj != null)
                {
                    if (objucWorkFlow == null)
                    {
                        objucWorkFlow = (ucWorkFlow)obj.OriginalSource;
                        objucWorkFlow.SetWorkFlowByBPId(intBusinessProcessId);

                    }

                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        public RelayCommand<object> cmdRCTabItemChanged
        {
            get;
            private set;
        }
        /// <summary>
        /// Loads the Track tab only when that tab is selected and a record with at least one
        /// offence row is loaded, so the tracking data is fetched on demand. Selecting the tab
        /// again reloads it. Other tabs do nothing.
        /// </summary>
        private void oncmdRCTabItemChanged(object obj)
        {
            try
            {
                if (obj != null)
                {
                    if (obj is DXTabControl)
                    {
                        DXTabControl SelectedTabControl = (obj as DXTabControl);
                        DXTabItem SelectedTab = (DXTabItem)SelectedTabControl.SelectedItem;

                        // Tabs are told apart by the DXTabItem's Name, so renaming the tab in the
                        // view breaks this link.
                        if (SelectedTab.Name == "dxTabItmTrack")
                        {
                            if (objreturndbmlOffence != null && objreturndbmlOffence.objdbmlOffence != null && objreturndbmlOffence.objdbmlOffence.Count > 0)
                            {
                                objucTrack.LoadData(intBusinessProcessId, objreturndbmlOffence.objdbmlOffence.FirstOrDefault().OffenceId);
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        public RelayCommand<object> cmducAttachment
        {
            get;
            private set;
        }
        /// <summary>
        /// One load command serves four controls. The attachment, track, submit and change-status
        /// controls are told apart by type, and each is stored the first time it arrives. Whenever
        /// the attachment control is known, the stage list is requested once and a navigated
        /// document is fetched once. As a result, whichever of these controls arrives with or after
        /// the attachment control starts those loads.
        /// </summary>
        private void oncmducAttachment(object obj)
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
                            if (objucAttachment != null)
                            {
                                // The attachment control receives this process's document types as
                                // soon as it is first captured, before any record exists.
                                objucAttachment.LoadDocuments(intBusinessProcessId);
                            }

                        }
                    }
                    if (obj is ucTrack)
                    {
                        if (objucTrack == null)
                        {
                            objucTrack = (ucTrack)obj;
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
                    // This runs on every call, not only on the attachment control's arrival. The
                    // two inner guards keep each request to a single time.
                    if (objucAttachment != null)
                    {
                        // The empty collection marks the stage-list request as made, so later
                        // calls skip it. WorkFlowGetByBPIdCompleted replaces the collection with
                        // the real list.
                        if (objdbmlWorkFlow == null)
                        {
                            objdbmlWorkFlow = new ObservableCollection<dbmlWorkFlow>();
                            Agent.WorkFlowGetByBPId(intBusinessProcessId, WorkFlowGetByBPIdCompleted);
                        }

                        // The record fetch starts without waiting for the stage list.
                        // OffenceGetByOffenceId resets intNavOffenceId, so the fetch happens once
                        // per navigation.
                        if (intNavOffenceId > 0)
                        {
                            OffenceGetByOffenceId();

                        }
                    }

                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        public RelayCommand<object> cmducPresentAddress
        {
            get;
            private set;
        }

        /// <summary>
        /// Keeps the first present-address control. Validation, save and load read and replace its
        /// objdbmlAddressRow.
        /// </summary>
        private void oncmducPresentAddress(object obj)
        {
            if (obj != null && objucPresentAddress == null)
            {
                objucPresentAddress = (ucPresentAddress)obj;
            }
        }

        public RelayCommand<object> cmducPayment
        {
            get;
            private set;
        }

        /// <summary>
        /// Keeps the first payment control and attaches the receipt-print handler. The null check
        /// means the handler is attached only once even if the command repeats.
        /// </summary>
        private void oncmducPayment(object obj)
        {
            if (obj != null && objucPayment == null)
            {
                objucPayment = (ucPayment)obj;
                objucPayment.btnPrintReceipt.Click += new RoutedEventHandler(btnPrintReceipt_Click);
            }
        }

        public RelayCommand<RoutedEventArgs> cmdGDLoadSearch
        {
            get;
            private set;
        }
        /// <summary>
        /// Keeps the first search window and gives it this process id. Because the assignment
        /// happens only on first load, the window keeps the id that was current at that time.
        /// </summary>
        private void oncmdGDLoadSearch(RoutedEventArgs obj)
        {
            if (obj != null && objcwOffenceSearchView == null)
            {
                objcwOffenceSearchView = (cwOffenceSearchView)obj.OriginalSource;
                objcwOffenceSearchView.BPId = this.intBusinessProcessId;
            }
        }

        /// <summary>
        /// Opens or closes the search window. Errors, including a window that was never captured,
        /// go to the shared handler.
        /// </summary>
        private void ShowSearchWindow(Boolean blnShow)
        {
            try
            {
                if (blnShow)
                {
                    objcwOffenceSearchView.ShowHandlerDialog();
                }
                else
                {
                    objcwOffenceSearchView.HideHandlerDialog();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        public ICommand cmdMouseDoubleClickSearch
        {
            get;
            private set;
        }

        /// <summary>
        /// Handles a double-click in the search grid. When the focused data row has an OffenceId,
        /// the offence is fetched asynchronously and the window closes. When it does not, for
        /// example on the header or in an empty grid, the window stays open. finally clears isBusy
        /// once the request is sent, and OffenceGetByOffenceIdCompleted clears it again when the
        /// request finishes.
        /// </summary>
        private void oncmdMouseDoubleClickSearch(object obj)
        {
            try
            {
                if (obj != null)
                {
                    GridControl grid = obj as GridControl;
                    Type type = obj.GetType();
                    // Only a GridControl named grdOffenceSeach is handled. Any other sender skips
                    // to the close below.
                    if (type.Name == "GridControl")
                    {
                        if (grid.Name == "grdOffenceSeach")
                        {
                            // A negative FocusedRowHandle means no data row is focused, for
                            // example the new-item row or a group row, so that case keeps the
                            // window open.
                            if (grid.View.FocusedRowHandle >= 0 && grid.GetFocusedRowCellValue("OffenceId") != null)
                            {
                                var row = grid.GetFocusedRow();
                                // The row is read from the search window's own grid and cast to
                                // the search view type, and its OffenceId selects the record to
                                // load.
                                dbmlOffenceSearchView objOffenceSearchView = (dbmlOffenceSearchView)objcwOffenceSearchView.grdOffenceSeach.GetFocusedRow();

                                if (objOffenceSearchView != null)
                                {
                                    isBusy = true;
                                    Agent.OffenceGetByOffenceId(objOffenceSearchView.OffenceId, OffenceGetByOffenceIdCompleted);
                                }
                            }
                            else
                            {
                                // Returning here skips the close below, so the user can pick
                                // another row.
                                ShowSearchWindow(true);
                                return;
                            }
                        }
                    }

                }
                // Reached after a fetch starts or when the sender is not the search grid, so the
                // window closes in both cases.
                ShowSearchWindow(false);
            }
            catch (Exception ex)
            {
                ShowSearchWindow(false);
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
                isBusy = false;
            }
        }

        /// <summary>
        /// Commands bound to the button control. InitializeCommands creates them, so they are null
        /// until the first navigation with a process id.
        /// </summary>
        public ICommand cmdAdd
        {
            get;
            private set;
        }
        public ICommand cmdEdit
        {
            get;
            private set;
        }
        public ICommand cmdDelete
        {
            get;
            private set;
        }
        public ICommand cmdSave
        {
            get;
            private set;
        }
        public ICommand cmdSearch
        {
            get;
            private set;
        }
        public ICommand cmdCancel
        {
            get;
            private set;
        }
        public ICommand cmdAccept
        {
            get;
            private set;
        }
        public ICommand cmdChangeStatus
        {
            get;
            private set;
        }
        public ICommand cmdSubmit
        {
            get;
            private set;
        }
        public ICommand cmdClose
        {
            get;
            private set;
        }

        public ICommand CloseCommand
        {
            get;
            private set;
        }

        public ICommand cmdRefreshFPS
        {
            get;
            private set;
        }

        //Methods

        private void SetFocusedGridColumn(string strColumnFieldName)
        {
            // Moves the grid's current cell to the named column and opens its editor. Row
            // validation uses this to put the cursor on the field it rejected.
            propGrd.CurrentColumn = propGrd.Columns[strColumnFieldName];
            propGrd.View.ShowEditor();

        }

        private void OffenceGetByOffenceId()
        {
            // Fetches the navigated record asynchronously, then clears the id so that a repeated
            // load command does not fetch it again.
            Agent.OffenceGetByOffenceId(intNavOffenceId, OffenceGetByOffenceIdCompleted);
            intNavOffenceId = 0;
        }

        #region Implement Submit Methods
        /// <summary>
        /// Add is allowed only when the first-stage rights contain the header element. Rights that
        /// are still null, because the stage list has not arrived, deny it.
        /// </summary>
        private bool IsRightsForAdd()
        {
            bool blnIsValid = false;
            if (objdbmlBPWFElementLinkViewForAdd != null)
            {
                if (objdbmlBPWFElementLinkViewForAdd.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetCompoundingOffenceHeaderElementId()).ToList().Count > 0)
                {
                    blnIsValid = true;
                }
            }
            return blnIsValid;
        }

        /// <summary>
        /// Gathers every missing header field into one message instead of stopping at the first,
        /// and any message means the record is invalid. It reads the header row and the address
        /// control directly, so an exception here, such as one from a null header after add-cancel,
        /// is shown as a message and returns false.
        /// </summary>
        private bool CheckValidate()
        {
            Boolean blnFlag = true;
            string strErrorMessage = string.Empty;
            try
            {
                if (objdbmlOffenceRow.FileNo == null)
                {
                    strErrorMessage += "Select File No.\n";
                    // Sends the editor name as a string message under the view's token, so only
                    // recipients registered for that token receive it.
                    Messenger.Default.Send<string>("txEditAckNo", "ConductProceedingsCompoundingOffenceView");

                }
                // Both offender-name fields must be filled. An empty string counts as missing, as
                // it does for the locality below.
                if (String.IsNullOrEmpty(objdbmlOffenceRow.OffenderName) || String.IsNullOrEmpty(objdbmlOffenceRow.OffenderNameHindi))
                {
                    strErrorMessage += "select Offender Name\n";

                }
                if (objdbmlOffenceRow.ReceiptNo == null)
                {
                    strErrorMessage += "select Receipt No. \n";

                }
                if (objdbmlOffenceRow.Date == null)
                {
                    strErrorMessage += "select Date \n";

                }
                if (objdbmlOffenceRow.PhoneNo == null)
                {
                    strErrorMessage += "select Phone No. \n";

                }
                // Locality is read from the address control's row, which is the same row that save
                // sends.
                if (String.IsNullOrEmpty(objucPresentAddress.objdbmlAddressRow.Locality) || String.IsNullOrEmpty(objucPresentAddress.objdbmlAddressRow.LocalityHindi))
                {
                    strErrorMessage += "Select Applicant's Locality \n";

                }

                // At least one detail row is needed. Rows the grid rejected during validation may
                // not be in the list.
                if (objdbmlOffenceDetailList.Count == 0)
                {
                    strErrorMessage += "Fill Offence Detail \n";

                }



                if (strErrorMessage != null && strErrorMessage != "")
                {
                    blnFlag = false;
                    commonStatic.MessageBoxInformation(strErrorMessage);

                }

            }
            catch (Exception ex)
            {
                blnFlag = false;
                commonStatic.MessageBoxInformation(ex.Message);
            }

            return blnFlag;

        }

        /// <summary>
        /// Applies payment checks only when forwarding or approving from the payment-type stage,
        /// and every other action or stage passes. It first stores the current stage's type in
        /// intWFTypeId. If the current stage is not in the stage list, the lookup throws, and the
        /// catch shows the message and returns false.
        /// </summary>
        private bool CheckValidateSubmitDoc()
        {
            Boolean blnFlag = true;
            string strErrorMessage = string.Empty;
            try
            {
                intWFTypeId = objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault().PropertyId.Value;
                if (ActionId == CommonHardCodeFunctions.GetForwardStatus() || ActionId == CommonHardCodeFunctions.GetApproveStatus())
                {
                    if (intWFTypeId == CommonHardCodeFunctions.GetPaymentWorkFlowId())
                    {
                        if (objucPayment.objdbmlOffenceRow != null)
                        {
                            if (objucPayment.objdbmlOffenceRow.PaymentDate == null)
                            {
                                strErrorMessage += "Select Date \n";
                            }
                            if (objucPayment.objdbmlOffenceRow.PaymentReceiptNo == null)
                            {
                                strErrorMessage += "Select Receipt No. \n";
                            }
                            // An amount of null or 0 both fail, while the date and receipt number
                            // fail only when null.
                            if (objucPayment.objdbmlOffenceRow.PaymentAmount == null || objucPayment.objdbmlOffenceRow.PaymentAmount == 0)
                            {
                                strErrorMessage += "Select  Amount \n";
                            }
                        }
                        else
                        {
                            strErrorMessage += "Set Payment Details. \n";
                        }

                        if (strErrorMessage != null && strErrorMessage != "")
                        {
                            blnFlag = false;
                            // The prefix is added once, after all missing payment fields have been
                            // collected.
                            strErrorMessage = "Payment details not complete : \n" + strErrorMessage;
                            commonStatic.MessageBoxInformation(strErrorMessage);

                        }

                    }

                }

            }
            catch (Exception ex)
            {
                blnFlag = false;
                commonStatic.MessageBoxInformation(ex.Message);
            }

            return blnFlag;

        }

        #endregion



        #region Add,Edit Execute Methods

        /// <summary>
        /// Starts a new record if the first-stage rights allow it, and otherwise does nothing. It
        /// clears the form, switches the buttons to add mode, enables the header, grid and address
        /// and keeps attachments locked. It then stamps DocumentDate from the server, presets the
        /// state from the user's session and resets the workflow chart to the empty process view.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
        void oncmdAdd(object obj)
        {
            try
            {
                if (IsRightsForAdd())
                {
                    ClearAll();
                    objucButtonControl.EnableDisableActions("add");
                    LoadPreRequiredData();
                    EnableControl = true;
                    objucAttachment.EnabledControl = false;
                    IsAddHeader = true;
                    AllowGridEdit = true;
                    IsEditHeader = false;
                    objucPresentAddress.EnabledControl = true;
                    // DocumentDate comes from the server through a synchronous call, while the
                    // audit dates set at save come from the client clock.
                    objdbmlOffenceRow.DocumentDate = Agent.GetServerDate();
                    // The state is preset on the address control's row, which ClearAll has just
                    // replaced with a new address.
                    objucPresentAddress.objdbmlAddressRow.StateId = SecurityInfoClient.StateId;
                    objucPresentAddress.objdbmlAddressRow.StateHindi = SecurityInfoClient.StateHindi;
                    objucPresentAddress.objdbmlAddressRow.State = SecurityInfoClient.StateEnglish;
                    objucPresentAddress.blnIsSearchedAddress = false;
                    objucWorkFlow.SetWorkFlowByBPId(intBusinessProcessId);
                    // Sends the offender-name editor name under the view's token, as validation
                    // does for the file number.
                    Messenger.Default.Send<string>("txEditBlockOfferdNameHindi", "ConductProceedingsCompoundingOffenceView");

                }

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Enters edit mode when the current-stage rights contain the header element. A record at
        /// an inspection-type stage is not made editable. The first activity row must match a stage
        /// in the list, otherwise objCurrentWorkFlow is null, the property read throws, and the
        /// shared handler reports it.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
        void oncmdEdit(object obj)
        {
            try
            {
                if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetCompoundingOffenceHeaderElementId()).ToList().Count > 0)
                {
                    var objCurrentWorkFlow = objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault();
                    if (objCurrentWorkFlow.PropertyId == CommonHardCodeFunctions.GetInspectionWorkFlowTypeId())//Inspection
                    {
                        return;
                    }

                    // Unlike add, edit also enables attachments and the payment control, so both
                    // can be changed with the header.
                    objucButtonControl.EnableDisableActions("edit");
                    IsAddHeader = false;
                    IsEditHeader = true;
                    EnableControl = true;
                    AllowGridEdit = true;
                    objucAttachment.EnabledControl = true;
                    objucPayment.EnabledControl = true;
                    objucPayment.IsEnabled = true;
                    objucPresentAddress.EnabledControl = true;
                    Messenger.Default.Send<string>("txEditBlockOfferdNameHindi", "ConductProceedingsCompoundingOffenceView");
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }

        }

        /// <summary>
        /// Deletes the loaded record after confirmation, using a synchronous call. Success clears
        /// the form and switches the buttons to delete mode, and failure shows the server's status
        /// text. The key comes from the last load result, not from the bound header.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
        void oncmdDelete(object obj)
        {
            try
            {
                if (objdbmlOffenceRow != null)
                {
                    if (commonStatic.MessageBoxConfirmation("Do you want to Delete.") == MessageBoxResult.Yes)
                    {
                        isBusy = true;
                        intPKOffenceId = objreturndbmlOffence.objdbmlOffence.FirstOrDefault().OffenceId;
                        returndbmlStatus objreturndbmlStatus = Agent.OffenceDelete(intPKOffenceId);
                        // EnumStatus.Success is the only status treated as success, and any other
                        // value shows the server's message.
                        if (objreturndbmlStatus.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                        {
                            objucButtonControl.EnableDisableActions("delete");
                            ClearAll();
                            isBusy = false;
                            AllowGridEdit = false;
                            commonStatic.MessageBoxInformation("Delete Successfully!");
                        }
                        else
                        {
                            isBusy = false;
                            commonStatic.MessageBoxError(objreturndbmlStatus.objdbmlStatus.Status);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Validates, confirms, then sends the header, the present address and the detail list
        /// together in one returndbmlOffence. Add mode inserts and reloads the new record by its
        /// returned key. Edit mode also sends the first live activity row stamped as an edit
        /// activity. If neither mode flag is set, nothing is sent.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
        void oncmdSave(object obj)
        {
            try
            {
                if (CheckValidate())
                {
                    if (commonStatic.MessageBoxConfirmation("Do you want to Save") == MessageBoxResult.Yes)
                    {

                        // These locals shadow the fields of the same names. Only the edit branch
                        // copies the request to the field, on success.
                        ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView = new ObservableCollection<dbmlWorkFlowActivityView>();
                        returndbmlOffence objreturndbmlOffence = new returndbmlOffence();
                        ObservableCollection<dbmlOffence> objdbmlOffence = new ObservableCollection<dbmlOffence>();
                        ObservableCollection<dbmlAddress> objdbmlAddress = new ObservableCollection<dbmlAddress>();
                        // Office, process and audit fields are stamped on each save. CreateDate
                        // and CreateId are stamped on add only, so an edit keeps the creator.
                        objdbmlOffenceRow.OfficeId = SecurityInfoClient.OfficeId;
                        objdbmlOffenceRow.BPId = intBusinessProcessId;
                        objdbmlOffenceRow.CreateDate = IsAddHeader ? DateTime.Now : objdbmlOffenceRow.CreateDate;
                        objdbmlOffenceRow.UpdateDate = DateTime.Now;
                        objdbmlOffenceRow.CreateId = IsAddHeader ? SecurityInfoClient.UserId : objdbmlOffenceRow.CreateId;
                        objdbmlOffenceRow.UpdateId = SecurityInfoClient.UserId;
                        objdbmlOffence.Add(objdbmlOffenceRow);
                        objdbmlAddress.Add(objucPresentAddress.objdbmlAddressRow);
                        objreturndbmlOffence.objdbmlOffence = objdbmlOffence;
                        objreturndbmlOffence.objdbmlAddress = objdbmlAddress;
                        // The bound detail list is sent as it is. Rows committed through row
                        // validation carry OffenceDetailId 0, and loaded rows that were never
                        // edited keep their ids.
                        objreturndbmlOffence.objdbmlOffenceDetail = objdbmlOffenceDetailList;


                        if (IsAddHeader)
                        {
                            isBusy = true;
                            // The process and type are set on the control's address row, which is
                            // the object already added to objdbmlAddress, so the insert request
                            // carries these values.
                            objucPresentAddress.objdbmlAddressRow.BPId = intBusinessProcessId;
                            objucPresentAddress.objdbmlAddressRow.AddressTypePropId = CommonHardCodeFunctions.GetPresentAddressTypeId();
                            returndbmlOffence objreturndbmlOffence3 = Agent.OffenceInsert(objreturndbmlOffence);
                            if (objreturndbmlOffence3.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                            {
                                // isBusy stays true through the reload and is cleared by
                                // OffenceGetByOffenceIdCompleted.
                                IsAddHeader = IsEditHeader = false;
                                AllowGridEdit = false;
                                objucButtonControl.EnableDisableActions("save");
                                commonStatic.MessageBoxInformation("Data Saved Successfully!");
                                // The new record's key is taken from PKTableId and is used for the
                                // reload and later edits.
                                intPKOffenceId = objreturndbmlOffence3.objdbmlPKTable.PKTableId;
                                Agent.OffenceGetByOffenceId(intPKOffenceId, OffenceGetByOffenceIdCompleted);
                            }
                            else
                            {
                                isBusy = false;
                                commonStatic.MessageBoxError(objreturndbmlOffence3.objdbmlStatus.Status);
                            }

                        }
                        else if (IsEditHeader)
                        {
                            isBusy = true;
                            // The edit branch reuses the live activity collection and changes its
                            // first row in place. Zeroed ids make that row a new activity on the
                            // server side of the edit call.
                            objdbmlWorkFlowActivityView = this.objdbmlWorkFlowActivityView;
                            objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowActivityId = 0;
                            objdbmlWorkFlowActivityView.FirstOrDefault().AuditId = 0;
                            objdbmlWorkFlowActivityView.FirstOrDefault().OfficeId = SecurityInfoClient.OfficeId;
                            objdbmlWorkFlowActivityView.FirstOrDefault().ActivityPropId = CommonHardCodeFunctions.GetEditActivityId();
                            objdbmlWorkFlowActivityView.FirstOrDefault().Active = true;
                            objdbmlWorkFlowActivityView.FirstOrDefault().UserId = SecurityInfoClient.UserId;
                            objreturndbmlOffence.objdbmlWorkFlowActivityView = objdbmlWorkFlowActivityView;
                            returndbmlOffence objreturndbmlOffence2 = Agent.OffenceEdit(objreturndbmlOffence);

                            if (objreturndbmlOffence2 != null && objreturndbmlOffence2.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                            {
                                objucButtonControl.EnableDisableActions("save");
                                // Until the reload finishes, the field holds the request that was
                                // sent rather than a server result.
                                this.objreturndbmlOffence = objreturndbmlOffence;
                                EnableControl = false;
                                objucPresentAddress.EnabledControl = false;
                                isBusy = false;
                                AllowGridEdit = false;
                                commonStatic.MessageBoxInformation("Data Saved Successfully!");
                                // As after an add, the saved record is reloaded, so SetSearchedDocument
                                // takes the snapshots that a later edit-cancel restores.
                                Agent.OffenceGetByOffenceId(intPKOffenceId, OffenceGetByOffenceIdCompleted);
                            }
                            else
                            {
                                isBusy = false;
                                commonStatic.MessageBoxError(objreturndbmlOffence2.objdbmlStatus.Status);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Opens the search window. A double-click in its grid continues in
        /// oncmdMouseDoubleClickSearch.
        /// </summary>
        private void oncmdSearch(object obj)
        {
            try
            {
                ShowSearchWindow(true);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Add-cancel discards the unsaved record and leaves the form empty. Edit-cancel copies the
        /// load-time snapshots back into the header, address and detail list. The add branch clears
        /// IsEditHeader before the edit test, so only one branch runs.
        /// </summary>
        void oncmdCancel(object obj)
        {
            try
            {
                if (IsAddHeader)
                {
                    ClearAll();
                    objucButtonControl.EnableDisableActions("addcancel");
                    IsAddHeader = false;
                    IsEditHeader = false;
                    // The header is left null after ClearAll recreated it, so the form binds to
                    // nothing until a load or a new add.
                    objdbmlOffenceRow = null;
                    EnableControl = false;
                    AllowGridEdit = false;
                }
                if (IsEditHeader)
                {
                    objucButtonControl.EnableDisableActions("editcancel");
                    IsAddHeader = false;
                    IsEditHeader = false;
                    EnableControl = false;
                    AllowGridEdit = false;
                    // CopyObject takes the source first and then the target, so here the snapshot
                    // overwrites the bound row.
                    GeneralColl<dbmlOffence>.CopyObject(objGlobaldbmlOffenceRow, objdbmlOffenceRow);
                    GeneralColl<dbmlAddress>.CopyObject(objdbmlAddressRowTemp, objucPresentAddress.objdbmlAddressRow);
                    GeneralColl<dbmlOffenceDetail>.CopyCollection(objGlobaldbmlOffenceDetailList, objdbmlOffenceDetailList);
                    // The address closes, and attachments and payment go back to what the stage's
                    // rights allow, as after a load.
                    objucPresentAddress.EnabledControl = false;
                    SetRightsAfterChangeStatus();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Switches ownership of the current stage. An unassigned pending or revert-pending row is
        /// accepted by editing it to open status held by this user. An open row held by this user
        /// is released by inserting a closed release row and a new unassigned pending row. Any
        /// other state does nothing. The rows are built on copies, so the live row stays unchanged
        /// until a callback replaces the collection.
        /// </summary>
        void oncmdAccept(object obj)
        {
            try
            {
                ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView = new ObservableCollection<dbmlWorkFlowActivityView>();
                dbmlWorkFlowActivityView objdbmlWorkFlowActivityViewNew = new dbmlWorkFlowActivityView();
                dbmlWorkFlowActivityView objdbmlWorkFlowActivityViewPending = new dbmlWorkFlowActivityView();

                // Both copies start from the live first row, so they keep its DocId and
                // WorkFlowId.
                GeneralColl<dbmlWorkFlowActivityView>.CopyObject(this.objdbmlWorkFlowActivityView.FirstOrDefault(), objdbmlWorkFlowActivityViewNew);
                GeneralColl<dbmlWorkFlowActivityView>.CopyObject(this.objdbmlWorkFlowActivityView.FirstOrDefault(), objdbmlWorkFlowActivityViewPending);
                // UserId 0 marks an unassigned row, the same value that submit and release write
                // for new pending rows.
                if ((this.objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetPendingStatus() || this.objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetRevertPendingStatus()) && this.objdbmlWorkFlowActivityView.FirstOrDefault().UserId == 0)
                {
                    if (commonStatic.MessageBoxConfirmation("Do You Want to Accept?") == MessageBoxResult.Yes)
                    {
                        strSubmitOperation = "accept";
                        objdbmlWorkFlowActivityViewNew.OfficeId = SecurityInfoClient.OfficeId;
                        // The accept copy keeps the row's WorkFlowActivityId and AuditId and is
                        // sent to WorkFlowActivityEdit, unlike the insert paths, which zero both.
                        objdbmlWorkFlowActivityViewNew.ActivityPropId = CommonHardCodeFunctions.GetAcceptActivityId();
                        objdbmlWorkFlowActivityViewNew.StatusPropertyId = CommonHardCodeFunctions.GetOpenStatus();
                        objdbmlWorkFlowActivityViewNew.Active = true;
                        objdbmlWorkFlowActivityViewNew.UserId = SecurityInfoClient.UserId;
                        objdbmlWorkFlowActivityView.Add(objdbmlWorkFlowActivityViewNew);
                        // Asynchronous call. WorkFlowActivityEditCompleted switches the buttons to
                        // accept mode and recomputes the rights.
                        AgentCommon.WorkFlowActivityEdit(objdbmlWorkFlowActivityView, WorkFlowActivityEditCompleted);
                    }
                }
                else if (this.objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetOpenStatus() && this.objdbmlWorkFlowActivityView.FirstOrDefault().UserId == SecurityInfoClient.UserId)
                {
                    // Release applies only to an open row held by the current user.
                    if (commonStatic.MessageBoxConfirmation("Do You Want to Release?") == MessageBoxResult.Yes)
                    {
                        strSubmitOperation = "release";
                        // The ids are zeroed so both rows are written as new inserts.
                        objdbmlWorkFlowActivityViewNew.WorkFlowActivityId = 0;
                        objdbmlWorkFlowActivityViewNew.AuditId = 0;
                        objdbmlWorkFlowActivityViewNew.OfficeId = SecurityInfoClient.OfficeId;
                        objdbmlWorkFlowActivityViewNew.ActivityPropId = CommonHardCodeFunctions.GetReleaseActivityId();
                        objdbmlWorkFlowActivityViewNew.StatusPropertyId = CommonHardCodeFunctions.GetReleaseStatus();
                        objdbmlWorkFlowActivityViewNew.Active = false;
                        objdbmlWorkFlowActivityViewNew.UserId = SecurityInfoClient.UserId;
                        // The pending row returns the stage to the unassigned pool at the same
                        // WorkFlowId that was copied from the live row.
                        objdbmlWorkFlowActivityViewPending.WorkFlowActivityId = 0;
                        objdbmlWorkFlowActivityViewPending.AuditId = 0;
                        objdbmlWorkFlowActivityViewPending.OfficeId = SecurityInfoClient.OfficeId;
                        objdbmlWorkFlowActivityViewPending.ActivityPropId = CommonHardCodeFunctions.GetPendingActivityId();
                        objdbmlWorkFlowActivityViewPending.StatusPropertyId = CommonHardCodeFunctions.GetPendingStatus();
                        objdbmlWorkFlowActivityViewPending.Active = true;
                        objdbmlWorkFlowActivityViewPending.UserId = 0;
                        objdbmlWorkFlowActivityView.Add(objdbmlWorkFlowActivityViewNew);
                        objdbmlWorkFlowActivityView.Add(objdbmlWorkFlowActivityViewPending);
                        // Asynchronous call. WorkFlowActivityInsertCompleted handles the result
                        // under the release tag.
                        AgentCommon.WorkFlowActivityInsert(objdbmlWorkFlowActivityView, WorkFlowActivityInsertCompleted);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Opens the change-status window with the hold action list and cleared inputs.
        /// oncmdDocStatusChange performs the write.
        /// </summary>
        void oncmdChangeStatus(object obj)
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
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Prepares the submit window for the current stage. It records the stage's sequence for
        /// BindWorkFlow, refuses submit while the payment control is in edit mode at the payment
        /// stage, picks the action list by stage type and preselects the first action. The lookups
        /// throw, and the shared handler reports it, if the current stage is missing from the list.
        /// </summary>
        void oncmdSubmit(object obj)
        {
            try
            {
                this.intWFSequence = objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault().Sequence.Value;
                int UserWFTypeId = objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault().PropertyId.Value;
                // The payment edit check applies only at the payment-type stage, and other stages
                // skip it.
                if (UserWFTypeId == CommonHardCodeFunctions.GetPaymentWorkFlowId())
                {
                    blnucEdit = objucPayment.IsEdit;
                    if (blnucEdit == true)
                    {
                        commonStatic.MessageBoxInformation("Payment details is in edit mode.");
                        return;
                    }
                }

                // The create-type and approve-type stages get their own action lists, and every
                // other type gets the general list.
                if (UserWFTypeId == CommonHardCodeFunctions.GetCreateWorkFlowTypeId())
                {
                    lstActivityStatus = CommonHardCodeFunctions.GetActivityStatusListCreate();
                }
                else if (UserWFTypeId == CommonHardCodeFunctions.GetApproveWorkTypeFlowId())
                {
                    lstActivityStatus = CommonHardCodeFunctions.GetActivityStatusListApprove();

                }
                else
                {
                    lstActivityStatus = CommonHardCodeFunctions.GetActivityStatusList();

                }
                // The target and remark are cleared before the action is set, because the ActionId
                // setter runs BindWorkFlow, which may fill WorkFlowId again.
                WorkFlowId = null;
                Remark = null;
                // Preselecting the first action starts BindWorkFlow with intWFSequence already set
                // above. An empty action list makes FirstOrDefault return null, and the property
                // read throws.
                ActionId = lstActivityStatus.FirstOrDefault().StatusId;
                ShowSubmitWindow(true);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }


        }
        /// <summary>
        /// Switches the button control to its close mode.
        /// </summary>
        void oncmdClose(object obj)
        {
            try
            {
                objucButtonControl.EnableDisableActions("close");
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }


        /// <summary>
        /// Grid and submit commands wired by InitializeCommands.
        /// </summary>
        public RelayCommand<object> cmdGrdLoaded
        {
            get;
            private set;
        }
        public RelayCommand<GridRowValidationEventArgs> cmdValidateRow
        {
            get;
            private set;
        }
        public RelayCommand<KeyEventArgs> cmdPreviewKeyDown
        {
            get;
            private set;
        }

        public RelayCommand<EditorEventArgs> cmdHiddenEditor
        {
            get;
            private set;
        }

        public ICommand cmdSubmitDoc
        {
            get;
            private set;
        }


        /// <summary>
        /// Checks a detail row as the grid commits it. It stamps the update audit, zeroes
        /// OffenceDetailId, recomputes PaymentDue, and then rejects a duplicate type, a missing
        /// type or zero charges. Setting IsValid to false keeps the grid on the row. Validation
        /// stops at the first failure, and the type and charges checks move the cursor to the
        /// field.
        /// </summary>
        private void OncmdValidateRow(GridRowValidationEventArgs obj)
        {
            try
            {
                if (obj != null)
                {
                    var row = (dbmlOffenceDetail)obj.Row;
                    if (row != null)
                    {
                        row.UpdateId = SecurityInfoClient.UserId;
                        row.UpdateDate = DateTime.Now;
                        row.OffenceDetailId = 0;
                        // Recorded before any check, so it reflects the focused row even when the
                        // row is then rejected.
                        intRowHandle = propGrd.View.FocusedRowHandle;

                        if (row != null && objdbmlOffenceDetailList.Count > 0)
                        {
                            // PaymentDue is the sum of Charges over every row in the list, stored
                            // as text, and null charges are skipped. For example, rows charging
                            // 500 and 250 give PaymentDue 750. The sum runs before the checks, so
                            // rows already in the list count even if this validation rejects one.
                            objdbmlOffenceRow.PaymentDue = Convert.ToString(objdbmlOffenceDetailList.Sum(item => item.Charges));
                            // Counts rows with the committed row's offence type, and a count above
                            // one rejects it. For example, types 7, 7 and 9 give 2 for type 7, and
                            // the row is refused.
                            int cnt = objdbmlOffenceDetailList.Where(item => item.OffenceMasterCollectionId == row.OffenceMasterCollectionId).Count();
                            if (cnt > 1)
                            {
                                commonStatic.MessageBoxInformation("Offence already exist.");
                                obj.IsValid = false;
                                return;
                            }
                            int intOffenceTypeid = row.OffenceMasterCollectionId;
                            // Type 0 is the unset value of this int field, meaning no type has
                            // been chosen.
                            if (row.OffenceMasterCollectionId == 0)
                            {
                                commonStatic.MessageBoxInformation("select offence Type");
                                SetFocusedGridColumn("OffenceMasterCollectionId");
                                obj.IsValid = false;
                                return;

                            }

                            // Charges of null or 0 are both rejected.
                            if (row.Charges == null || row.Charges == 0)
                            {
                                commonStatic.MessageBoxInformation("enter Charges");
                                SetFocusedGridColumn("Charges");
                                obj.IsValid = false;
                                return;

                            }

                        }
                    }

                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());

            }
        }

        /// <summary>
        /// Stores the detail grid that keyboard, validation and editor handlers work on.
        /// </summary>
        private void oncmdGrdLoaded(object obj)
        {
            propGrd = obj as GridControl;
        }

        /// <summary>
        /// Delete removes the selected detail row after confirmation, but only in add or edit mode.
        /// Enter commits an edit as described below. Other keys pass through.
        /// </summary>
        private void oncmdPreviewKeyDown(KeyEventArgs obj)
        {
            try
            {
                if (obj.Key == Key.Escape)
                {
                }
                if (obj.Key == Key.Delete)
                {
                    if (IsAddHeader || IsEditHeader)
                    {
                        if (obj.Key == Key.Delete && objdbmlOffenceDetailRow != null)
                        {
                            if (commonStatic.MessageBoxConfirmation("Do you want to Delete") == MessageBoxResult.Yes)
                            {
                                // Removing a row does not recompute PaymentDue. The next row
                                // validation recomputes it.
                                objdbmlOffenceDetailList.Remove(objdbmlOffenceDetailRow);
                            }

                        }
                    }

                }
                // The Enter branch runs regardless of mode and relies on the grid itself to refuse
                // editing when editing is disabled.
                if (obj.Key == Key.Return)
                {
                    if (propGrd != null && propGrd.View != null)
                    {
                        // Enter in the Remark cell of the last visible row or of the new-item
                        // row commits the pending edit.
                        if (propGrd.CurrentColumn == propGrd.Columns["Remark"])
                        {

                            if (propGrd.View.FocusedRowHandle == propGrd.VisibleRowCount - 1 || propGrd.View.FocusedRowHandle == GridControl.NewItemRowHandle)
                            {
                                propGrd.View.CommitEditing(true, true);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());

            }
        }

        /// <summary>
        /// When a cell editor closes, copies the chosen offence type's Numeric1 into the row's
        /// MaximumCharges. If the row's type is not in the master list, for example type 0 before a
        /// choice is made, FirstOrDefault returns null and the property read throws, and the shared
        /// handler reports it.
        /// </summary>
        private void oncmdHiddenEditor(EditorEventArgs obj)
        {
            try
            {
                // A null grid means cmdGrdLoaded has not delivered a grid yet.
                if (propGrd == null || obj == null)
                {
                    return;
                }
                if (propGrd != null)
                {
                    dbmlOffenceDetail objdbmlOffenceDetail = (dbmlOffenceDetail)obj.Row;
                    if (objdbmlOffenceDetail != null)
                    {

                        int intOffenceMasterCollectionId = objdbmlOffenceDetail.OffenceMasterCollectionId;
                        // An empty master list, such as before its load completes, skips the
                        // lookup.
                        if (objdbmlOffenceTypeList.Count > 0)
                        {
                            objdbmlOffenceDetail.MaximumCharges = Convert.ToDecimal(objdbmlOffenceTypeList.Where(item => item.MastersCollectionId == objdbmlOffenceDetail.OffenceMasterCollectionId).FirstOrDefault().Numeric1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());

            }
        }
        #endregion

        #region Submit Methods
        /// <summary>
        /// Opens or closes the submit window. Errors, including a window that was never captured,
        /// go to the shared handler.
        /// </summary>
        private void ShowSubmitWindow(Boolean blnShow)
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
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Validates the submit window and writes the submit activity rows. The checks run in
        /// order: an action must be chosen, the payment details must be complete, revert needs a
        /// target stage, and every action except revert and reject needs a remark. Only a null
        /// remark fails, so an empty string passes.
        /// </summary>
        private void oncmdSubmitDoc(object obj)
        {
            try
            {
                // ActionId 0 is treated the same as no selection.
                if (ActionId == null || ActionId == 0)
                {
                    commonStatic.MessageBoxInformation("Select Action");
                    return;
                }

                // CheckValidateSubmitDoc shows its own message, so a failure only needs to return
                // here.
                if (!CheckValidateSubmitDoc())
                {
                    return;
                }

                // Revert is the only action where the user picks the target, because BindWorkFlow
                // clears WorkFlowId for it.
                if (ActionId == CommonHardCodeFunctions.GetRevertStatus() && (WorkFlowId == null || WorkFlowId == 0))
                {
                    commonStatic.MessageBoxInformation("Select WorkFlow");
                    return;
                }
                if (!(ActionId == CommonHardCodeFunctions.GetRevertStatus() || ActionId == CommonHardCodeFunctions.GetRejectStatus()) && Remark == null)
                {
                    commonStatic.MessageBoxInformation("enter Remark");
                    return;
                }
                // Both rows start as copies of the live first row, so fields that are not set
                // below, such as DocId and WorkFlowId, carry over.
                ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView = new ObservableCollection<dbmlWorkFlowActivityView>();
                dbmlWorkFlowActivityView objdbmlWorkFlowActivityViewOld = new dbmlWorkFlowActivityView();
                dbmlWorkFlowActivityView objdbmlWorkFlowActivityViewNew = new dbmlWorkFlowActivityView();
                GeneralColl<dbmlWorkFlowActivityView>.CopyObject(this.objdbmlWorkFlowActivityView.FirstOrDefault(), objdbmlWorkFlowActivityViewOld);
                GeneralColl<dbmlWorkFlowActivityView>.CopyObject(this.objdbmlWorkFlowActivityView.FirstOrDefault(), objdbmlWorkFlowActivityViewNew);
                // Two rows are written when rejecting at the accept-type stage, on any revert, and
                // on forward or approve to the next stage that BindWorkFlow chose.
                // The current activity is closed (Active false) with the chosen status. A new
                // pending row opens in the target WorkFlowId with no user (UserId 0) and records
                // the submitter in PriorUserId. The && short-circuits, so the accept-type stage
                // lookup runs only for reject, and then that stage must exist in objdbmlWorkFlow.
                if ((ActionId == CommonHardCodeFunctions.GetRejectStatus() && this.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId == objdbmlWorkFlow.Where(itm => itm.PropertyId == CommonHardCodeFunctions.GetAcceptWorkFlowTypeId()).FirstOrDefault().WorkFlowId) || (ActionId == CommonHardCodeFunctions.GetRevertStatus())
                    || ((ActionId == CommonHardCodeFunctions.GetForwardStatus() || ActionId == CommonHardCodeFunctions.GetApproveStatus()) && WorkFlowId != null && WorkFlowId != this.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId))
                {
                    objdbmlWorkFlowActivityViewOld.WorkFlowActivityId = 0;
                    objdbmlWorkFlowActivityViewOld.AuditId = 0;
                    objdbmlWorkFlowActivityViewOld.OfficeId = SecurityInfoClient.OfficeId;
                    objdbmlWorkFlowActivityViewOld.ActivityPropId = CommonHardCodeFunctions.GetSubmitActivityId();
                    // StatusWorkflowId on both rows records the chosen target stage.
                    objdbmlWorkFlowActivityViewOld.StatusWorkflowId = this.WorkFlowId;
                    objdbmlWorkFlowActivityViewOld.StatusPropertyId = (int)ActionId;
                    objdbmlWorkFlowActivityViewOld.Active = false;
                    objdbmlWorkFlowActivityViewOld.UserId = SecurityInfoClient.UserId;
                    objdbmlWorkFlowActivityViewOld.Remark = Remark;

                    objdbmlWorkFlowActivityViewNew.WorkFlowActivityId = 0;
                    objdbmlWorkFlowActivityViewNew.AuditId = 0;
                    objdbmlWorkFlowActivityViewNew.OfficeId = SecurityInfoClient.OfficeId;
                    objdbmlWorkFlowActivityViewNew.ActivityPropId = CommonHardCodeFunctions.GetPendingActivityId();
                    // For reject, the target comes from BindWorkFlow, which sets the stage at the
                    // current sequence. If none was found, WorkFlowId is null, the cast throws,
                    // and the shared handler reports it.
                    objdbmlWorkFlowActivityViewNew.WorkFlowId = (int)WorkFlowId;
                    objdbmlWorkFlowActivityViewNew.StatusWorkflowId = this.WorkFlowId;
                    // A revert leaves the target stage revert-pending, and the other two-row cases
                    // leave it pending. oncmdAccept treats both statuses as acceptable.
                    if (ActionId == CommonHardCodeFunctions.GetRevertStatus())
                    {
                        objdbmlWorkFlowActivityViewNew.StatusPropertyId = CommonHardCodeFunctions.GetRevertPendingStatus();
                    }
                    else
                    {
                        objdbmlWorkFlowActivityViewNew.StatusPropertyId = CommonHardCodeFunctions.GetPendingStatus();
                    }
                    objdbmlWorkFlowActivityViewNew.Active = true;
                    // PriorUserId lets the new pending row record who handed it on, while UserId 0
                    // leaves it open for anyone to accept.
                    objdbmlWorkFlowActivityViewNew.PriorUserId = SecurityInfoClient.UserId;
                    objdbmlWorkFlowActivityViewNew.UserId = 0;
                    objdbmlWorkFlowActivityViewNew.Remark = Remark;
                    objdbmlWorkFlowActivityView.Add(objdbmlWorkFlowActivityViewOld);
                    objdbmlWorkFlowActivityView.Add(objdbmlWorkFlowActivityViewNew);

                }
                else
                {
                    // Every other action, and forward or approve at the last stage, writes one
                    // active row carrying the chosen status at the current stage copied from the
                    // live row.
                    objdbmlWorkFlowActivityViewOld.WorkFlowActivityId = 0;
                    objdbmlWorkFlowActivityViewOld.AuditId = 0;
                    objdbmlWorkFlowActivityViewOld.OfficeId = SecurityInfoClient.OfficeId;
                    objdbmlWorkFlowActivityViewOld.ActivityPropId = CommonHardCodeFunctions.GetSubmitActivityId();
                    objdbmlWorkFlowActivityViewOld.StatusPropertyId = (int)ActionId;
                    objdbmlWorkFlowActivityViewOld.Active = true;
                    objdbmlWorkFlowActivityViewOld.UserId = SecurityInfoClient.UserId;
                    objdbmlWorkFlowActivityViewOld.Remark = Remark;
                    objdbmlWorkFlowActivityView.Add(objdbmlWorkFlowActivityViewOld);

                }

                // The tag is set just before the asynchronous insert, so
                // WorkFlowActivityInsertCompleted closes the submit window and updates the chart.
                strSubmitOperation = "submit";
                AgentCommon.WorkFlowActivityInsert(objdbmlWorkFlowActivityView, WorkFlowActivityInsertCompleted);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Starts the offence-type master load and creates every command. OnNavigatedTo calls it
        /// after the process id is set, so commands are null before the first navigation and are
        /// created again on each navigation that carries a process id. Prism DelegateCommand and
        /// MVVM Light RelayCommand are mixed, and the event-argument commands use RelayCommand's
        /// typed parameter.
        /// </summary>
        public void InitializeCommands()
        {
            try
            {
                // The master load uses a fixed business-process id from CommonHardCodeFunctions,
                // not this screen's process id.
                Agent.MastersCollectionGetByBusinessProcessId(CommonHardCodeFunctions.GetMasterCollectionBPId(), MastersCollectionGetByBusinessProcessIdCompleted);
                cmdAdd = new DelegateCommand<object>(oncmdAdd);
                cmdEdit = new DelegateCommand<object>(oncmdEdit);
                cmdDelete = new DelegateCommand<object>(oncmdDelete);
                cmdSave = new DelegateCommand<object>(oncmdSave);
                cmdSearch = new DelegateCommand<object>(oncmdSearch);
                cmdCancel = new DelegateCommand<object>(oncmdCancel);
                cmdAccept = new DelegateCommand<object>(oncmdAccept);
                cmdChangeStatus = new DelegateCommand<object>(oncmdChangeStatus);
                cmdSubmit = new DelegateCommand<object>(oncmdSubmit);
                cmdClose = new DelegateCommand<object>(oncmdClose);
                cmducPayment = new RelayCommand<object>(oncmducPayment);
                cmducPresentAddress = new RelayCommand<object>(oncmducPresentAddress);
                cmducButtonControl = new RelayCommand<RoutedEventArgs>(oncmducButtonControl);
                cmducWorkFlow = new RelayCommand<RoutedEventArgs>(oncmducWorkFlow);
                cmducAttachment = new RelayCommand<object>(oncmducAttachment);
                cmdMouseDoubleClickSearch = new DelegateCommand<object>(oncmdMouseDoubleClickSearch);
                cmdGDLoadSearch = new RelayCommand<RoutedEventArgs>(oncmdGDLoadSearch);
                cmdReportViewerLoad = new RelayCommand<RoutedEventArgs>(oncmdReportViewerLoad);
                cmdDocStatusChange = new DelegateCommand<object>(oncmdDocStatusChange);
                cmdSubmitDoc = new DelegateCommand<object>(oncmdSubmitDoc);
                cmdRCTabItemChanged = new RelayCommand<object>(oncmdRCTabItemChanged);
                cmdValidateRow = new RelayCommand<GridRowValidationEventArgs>(OncmdValidateRow);
                cmdGrdLoaded = new RelayCommand<object>(oncmdGrdLoaded);
                cmdPreviewKeyDown = new RelayCommand<KeyEventArgs>(oncmdPreviewKeyDown);
                cmdHiddenEditor = new RelayCommand<EditorEventArgs>(oncmdHiddenEditor);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #endregion

        #region Public InteractionRequests

        /// <summary>
        /// Exposes the navigation confirmation request to the view, which shows the dialog and
        /// returns the answer.
        /// </summary>
        public IInteractionRequest NavigationInteractionRequest
        {
            get { return this.navigationInteractionRequest; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Sets isBusy so the view shows busy until OnNavigatedTo finishes, and creates the
        /// snapshot objects that SetSearchedDocument copies into. The injected services are not
        /// stored.
        /// </summary>
        public ConductProceedingsCompoundingOffenceViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {

            try
            {
                isBusy = true;

                this.navigationInteractionRequest = new InteractionRequest<Confirmation>();
                objGlobaldbmlOffenceRow = new dbmlOffence();
                objGlobaldbmlOffenceDetailList = new ObservableCollection<dbmlOffenceDetail>();

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region Completed Events
        /// <summary>
        /// Every record load ends here. It stores the result, sets the page-load buttons and
        /// fetches element rights for the record's current stage through a synchronous call, then
        /// fills the form through SetSearchedDocument. If the rights lookup fails, its error is
        /// shown, but the form is still filled and the previous rights stay in effect.
        /// </summary>
        private void OffenceGetByOffenceIdCompleted(object sender, OffenceGetByOffenceIdCompletedEventArgs e)
        {
            try
            {
                returndbmlOffence objreturndbmlOffence = e.Result;
                if (objreturndbmlOffence != null && objreturndbmlOffence.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                {
                    // Both fields point to the same result object.
                    this.objreturndbmlOffenceOld = objreturndbmlOffence;
                    this.objreturndbmlOffence = objreturndbmlOffence;
                    // The stage comes from the first activity row of the result, so a record
                    // without activity rows throws here, and the catch reports it.
                    objucButtonControl.EnableDisableActionsPageLoad(intBusinessProcessId, this.objreturndbmlOffence.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId);
                    returndbmlBPWFElementLinkView objdbmlBPWFElementLinkView = Agent.ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(intBusinessProcessId, this.objreturndbmlOffence.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId);
                    if (objdbmlBPWFElementLinkView != null && objdbmlBPWFElementLinkView.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                    {
                        this.objdbmlBPWFElementLinkView = objdbmlBPWFElementLinkView.objdbmlBPWFElementLinkView;
                    }
                    else
                    {
                        isBusy = false;
                        commonStatic.MessageBoxError(objdbmlBPWFElementLinkView.objdbmlStatus.Status);
                    }
                    // isBusy is cleared before the form is filled, so a long SetSearchedDocument
                    // runs with the indicator off.
                    isBusy = false;
                    // SetSearchedDocument rethrows its errors, so they reach the catch below.
                    SetSearchedDocument();
                }
                else
                {
                    isBusy = false;
                    commonStatic.MessageBoxError(objreturndbmlOffence.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Stores the offence types used by the grid's type column and by the maximum-charge lookup
        /// in oncmdHiddenEditor.
        /// </summary>
        private void MastersCollectionGetByBusinessProcessIdCompleted(object sender, MastersCollectionGetByBusinessProcessIdCompletedEventArgs e)
        {
            try
            {
                returndbmlMastersCollection objreturndbmlBusinessProcessLink = e.Result;
                if (objreturndbmlBusinessProcessLink != null && objreturndbmlBusinessProcessLink.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                {
                    objdbmlOffenceTypeList = objreturndbmlBusinessProcessLink.objdbmlMastersCollection;


                }
                else
                {
                    isBusy = false;
                    commonStatic.MessageBoxError(objreturndbmlBusinessProcessLink.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Stores the document types linked to this process when the service reports success, and
        /// otherwise shows the service's status text.
        /// </summary>
        private void DocumentTypeLinkGetByBusinessProcessIdCompleted(object sender, DocumentTypeLinkGetByBusinessProcessIdCompletedEventArgs e)
        {
            try
            {
                returndbmlDocTypeDocTypeLinkView objreturndbmlDocTypeDocTypeLinkView = e.Result;
                if (objreturndbmlDocTypeDocTypeLinkView.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                {
                    objdbmlDocumentTypeLinkGetByBusinessProcessIdList = objreturndbmlDocTypeDocTypeLinkView.objdbmlDocTypeDocTypeLinkView;
                }
                else
                {
                    isBusy = false;
                    commonStatic.MessageBoxError(objreturndbmlDocTypeDocTypeLinkView.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Stores the stage list, then takes the rights of the lowest-sequence stage as both the
        /// current rights and the add rights, and sets the buttons for that stage. On a failed
        /// status the empty placeholder from oncmducAttachment stays in place, so stage lookups
        /// keep returning null.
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
                        // The starting stage is the one with the smallest Sequence. For example,
                        // stages with sequences 1, 2 and 3 use the stage at sequence 1, and on a
                        // tie FirstOrDefault takes the first in list order.
                        int intWorkFlowId = objreturndbmlWorkFlow.objdbmlWorkFlow.Where(lstRow => lstRow.Sequence == objreturndbmlWorkFlow.objdbmlWorkFlow.Min(itm => itm.Sequence)).FirstOrDefault().WorkFlowId;
                        returndbmlBPWFElementLinkView objdbmlBPWFElementLinkView = Agent.ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(intBusinessProcessId, intWorkFlowId);
                        // Buttons are set for the starting stage before the rights result is
                        // checked, so they change even when the rights lookup fails.
                        objucButtonControl.EnableDisableActionsPageLoad(intBusinessProcessId, intWorkFlowId);
                        if (objdbmlBPWFElementLinkView != null && objdbmlBPWFElementLinkView.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                        {
                            this.objdbmlBPWFElementLinkView = objdbmlBPWFElementLinkView.objdbmlBPWFElementLinkView;
                            // Both fields hold the same collection, so IsRightsForAdd uses the
                            // starting stage's rights until a record load replaces
                            // objdbmlBPWFElementLinkView.
                            objdbmlBPWFElementLinkViewForAdd = objdbmlBPWFElementLinkView.objdbmlBPWFElementLinkView;
                        }
                        else
                        {
                            isBusy = false;
                            commonStatic.MessageBoxError(objdbmlBPWFElementLinkView.objdbmlStatus.Status);
                        }
                        // A record that arrived before the stages was set up without them, and its
                        // rights were just replaced, so it is loaded again against them.
                        if (objreturndbmlOffence != null)
                        {
                            Agent.OffenceGetByOffenceId(objreturndbmlOffence.objdbmlOffence.FirstOrDefault().OffenceId, OffenceGetByOffenceIdCompleted);
                        }
                    }
                }
                else
                {
                    isBusy = false;
                    commonStatic.MessageBoxError(objreturndbmlWorkFlow.objdbmlStatus.Status);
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
        /// Completes submit, change-status and release. It replaces the live activity rows with
        /// those the server returned, refreshes rights and buttons for the new stage, locks the
        /// form, and then runs the follow-up for the tag. Accept never arrives here because it uses
        /// the edit call.
        /// </summary>
        private void WorkFlowActivityInsertCompleted(object sender, WorkFlowActivityInsertCompletedEventArgs e)
        {
            try
            {
                returndbmlWorkFlowActivity objreturndbmlWorkFlowActivity = e.Result;
                if (objreturndbmlWorkFlowActivity != null && objreturndbmlWorkFlowActivity.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                {
                    // The server's rows become the live collection. From now on their first row is
                    // read as the current stage, status and holder.
                    objdbmlWorkFlowActivityView = objreturndbmlWorkFlowActivity.objdbmlWorkFlowActivity;
                    // Rights are fetched again because a submit can move the record to another
                    // stage with different element rights.
                    RefreshWorkFlowElementLink();
                    // Every successful write locks attachments, payment and the header and clears
                    // both mode flags before the buttons are set.
                    DisableControls();
                    if (objdbmlWorkFlowActivityView != null)
                    {
                        // The switch uses ToLower, so the tags set before each call must match
                        // these lower-case labels.
                        switch (strSubmitOperation.ToLower())
                        {
                            case "submit":
                                ShowSubmitWindow(false);
                                objucButtonControl.EnableDisableActions("submit");
                                // Points the workflow chart at the record's new stage, status and
                                // holder, all taken from the server's first row.
                                objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(intBusinessProcessId, this.objdbmlWorkFlowActivityView.FirstOrDefault().DocId, this.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId, this.objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId, this.objdbmlWorkFlowActivityView.FirstOrDefault().UserId);
                                commonStatic.MessageBoxInformation("Application Submitted Successfully!");
                                SetRightsAfterChangeStatus();
                                break;
                            case "changestatus":
                                ShowChangeStatusWindow(false);
                                // After a status change, the buttons follow hold mode or active
                                // mode depending on whether the new status is hold.
                                if (this.objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetHoldStatus())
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
                                objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(intBusinessProcessId, this.objdbmlWorkFlowActivityView.FirstOrDefault().DocId, this.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId, this.objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId, this.objdbmlWorkFlowActivityView.FirstOrDefault().UserId);
                                commonStatic.MessageBoxInformation("Application Released Successfully!");
                                SetRightsAfterChangeStatus();
                                break;
                        }
                    }
                }
                else
                {
                    isBusy = false;
                    commonStatic.MessageBoxError(objreturndbmlWorkFlowActivity.objdbmlStatus.Status);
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
        /// Completes accept. It replaces the live activity rows with the server's, switches the
        /// buttons to accept mode, and then, when rows came back, refreshes rights, the workflow
        /// chart and control rights for the newly held stage.
        /// </summary>
        private void WorkFlowActivityEditCompleted(object sender, WorkFlowActivityEditCompletedEventArgs e)
        {
            try
            {
                returndbmlWorkFlowActivity objreturndbmlWorkFlowActivity = e.Result;
                if (objreturndbmlWorkFlowActivity != null && objreturndbmlWorkFlowActivity.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                {
                    objdbmlWorkFlowActivityView = objreturndbmlWorkFlowActivity.objdbmlWorkFlowActivity;
                    // SetRightsAfterChangeStatus below may switch the buttons again according to
                    // the new holder and status.
                    objucButtonControl.EnableDisableActions("accept");

                    if (objdbmlWorkFlowActivityView != null)
                    {
                        RefreshWorkFlowElementLink();
                        objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(intBusinessProcessId, this.objdbmlWorkFlowActivityView.FirstOrDefault().DocId, this.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId, this.objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId, this.objdbmlWorkFlowActivityView.FirstOrDefault().UserId);
                        SetRightsAfterChangeStatus();
                    }
                    commonStatic.MessageBoxInformation("Application Accepted Successfully!");
                }
                else
                {
                    isBusy = false;
                    commonStatic.MessageBoxError(objreturndbmlWorkFlowActivity.objdbmlStatus.Status);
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
        #endregion

        #region Public Methods

        /// <summary>
        /// Fills the form from objreturndbmlOffence. It clears it, loads address lookups once,
        /// resets the modes, copies the header, details and address into the bound objects and
        /// their snapshots, loads payment, the workflow chart and attachments for the record, and
        /// then sets rights. Any error is rethrown to the caller's handler.
        /// </summary>
        private void SetSearchedDocument()
        {
            try
            {

                // ClearAll replaces the bound header, list and address with new objects, so the
                // copies below fill fresh targets.
                ClearAll();
                if (IsLoadPreData)
                {
                    LoadPreRequiredData();
                    IsLoadPreData = false;
                }
                TabControlMainIndex = 0;
                IsAddHeader = false;
                IsEditHeader = false;
                EnableControl = false;
                objucPresentAddress.EnabledControl = false;
                objucPresentAddress.blnIsSearchedAddress = false;
                objucPayment.IsEnabled = false;

                // The record's key is taken from the first offence row and then used for payment,
                // the chart and attachments.
                intPKOffenceId = objreturndbmlOffence.objdbmlOffence.FirstOrDefault().OffenceId;
                // The bound row is filled from the result first and then used as the source for
                // the edit-cancel snapshot.
                GeneralColl<dbmlOffence>.CopyObject(objreturndbmlOffence.objdbmlOffence.FirstOrDefault(), objdbmlOffenceRow);
                GeneralColl<dbmlOffence>.CopyObject(objdbmlOffenceRow, objGlobaldbmlOffenceRow);
                // The detail list snapshot is taken the same way, from the bound list after it has
                // been filled.
                GeneralColl<dbmlOffenceDetail>.CopyCollection(objreturndbmlOffence.objdbmlOffenceDetail, objdbmlOffenceDetailList);
                GeneralColl<dbmlOffenceDetail>.CopyCollection(objdbmlOffenceDetailList, objGlobaldbmlOffenceDetailList);
                // The address control is first filled from the first address of any type, and the
                // next line replaces it with the present-type address.
                GeneralColl<dbmlAddress>.CopyObject(objreturndbmlOffence.objdbmlAddress.FirstOrDefault(), objucPresentAddress.objdbmlAddressRow);
                // If the record has no present-type address, this sets null, and the control
                // receives a new empty address after the snapshot line.
                objucPresentAddress.objdbmlAddressRow = objreturndbmlOffence.objdbmlAddress.Where(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetPresentAddressTypeId()).FirstOrDefault();
                GeneralColl<dbmlAddress>.CopyObject(objucPresentAddress.objdbmlAddressRow, objdbmlAddressRowTemp);
                if (objucPresentAddress.objdbmlAddressRow == null)
                {
                    objucPresentAddress.objdbmlAddressRow = new dbmlAddress();
                }

                objdbmlWorkFlowActivityView = objreturndbmlOffence.objdbmlWorkFlowActivityView;

                // The payment control receives the record key, its document date, the bound header
                // and the live activity rows.
                objucPayment.LoadData(intPKOffenceId, intBusinessProcessId, this.objdbmlOffenceRow.DocumentDate, this.objdbmlOffenceRow, this.objdbmlWorkFlowActivityView);

                objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(intBusinessProcessId, intPKOffenceId, objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId, objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId, objdbmlWorkFlowActivityView.FirstOrDefault().UserId);

                // Attachments are tied to this record by DocId and then listed for it.
                objucAttachment.DocId = this.intPKOffenceId;
                objucAttachment.GetDocumentsByBPIdDocId(this.intBusinessProcessId, this.intPKOffenceId);

                objdbmlWorkFlowActivityView = objreturndbmlOffence.objdbmlWorkFlowActivityView;
                // The track data is cleared so that the Track tab fetches it again for this
                // record.
                objucTrack.DSQueryTrack = null;

                // The current stage is found by the first activity row's WorkFlowId, and is null
                // if the stage list has not arrived.
                dbmlWorkFlow objdbmlWorkFlow = this.objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault();
                // Buttons follow ownership. A user holding the row gets the Acceptsearch,
                // holdchangestatus or submitsearch mode by status, an unassigned row gets
                // Pendingsearch, and a row held by another user gets Othersearch.
                if (objdbmlWorkFlow != null && objdbmlWorkFlowActivityView.FirstOrDefault().UserId == SecurityInfoClient.UserId)
                {
                    if (objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetOpenStatus())
                    {
                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetCompoundingOffenceAttachmentElementId()).ToList().Count > 0)
                        {
                            objucAttachment.EnabledControl = true;
                        }
                        // Payment opens only at the payment-type stage and only with the payment
                        // element right, and then the payment tab is selected.
                        if (objdbmlWorkFlow.PropertyId == CommonHardCodeFunctions.GetPaymentWorkFlowId() && objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetCompoundingOffencePaymentElementId()).ToList().Count > 0)
                        {
                            objucPayment.IsEnabled = true;
                            objucPayment.IsEnabledEdit = true;
                            TabControlMainIndex = 1;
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
                    // UserId 0 marks a row waiting to be accepted.
                    objucButtonControl.EnableDisableActions("Pendingsearch");
                }
                else
                {
                    objucButtonControl.EnableDisableActions("Othersearch");
                }
                // IsBaseEdit is read after the mode has been set on the button control. When true
                // it unlocks attachments and, at the payment stage, payment as well, regardless of
                // the rights above. When false it locks attachments again.
                if (objucButtonControl.IsBaseEdit)
                {
                    objucAttachment.EnabledControl = true;
                    if (objdbmlWorkFlow != null && objdbmlWorkFlow.PropertyId == CommonHardCodeFunctions.GetPaymentWorkFlowId())
                    {
                        objucPayment.IsEnabled = true;
                        objucPayment.IsEnabledEdit = true;
                    }
                }
                else
                {
                    objucAttachment.EnabledControl = false;
                }

            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Applies the same ownership and rights rules as the end of SetSearchedDocument, after a
        /// status change or an edit-cancel, without a reload. It starts from attachments and
        /// payment locked and tab 0, and reloads the payment control when the user holds an open
        /// row. Unlike the load path, a payment stage without IsBaseEdit locks payment and still
        /// selects the payment tab.
        /// </summary>
        private void SetRightsAfterChangeStatus()
        {
            try
            {
                // Returns null if the stage list has not arrived or the record's stage is not in
                // it. In that case only the UserId branches below apply.
                dbmlWorkFlow objdbmlWorkFlow = this.objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault();
                objucAttachment.EnabledControl = false;
                objucPayment.IsEnabled = false;
                TabControlMainIndex = 0;
                if (objdbmlWorkFlow != null && objdbmlWorkFlowActivityView.FirstOrDefault().UserId == SecurityInfoClient.UserId)
                {
                    if (objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetOpenStatus())
                    {
                        // Only an open row held by this user reloads payment data, so the payment
                        // control shows the latest header and activity rows.
                        objucPayment.LoadData(intPKOffenceId, intBusinessProcessId, objdbmlOffenceRow.DocumentDate, objdbmlOffenceRow, objdbmlWorkFlowActivityView);
                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetCompoundingOffenceAttachmentElementId()).ToList().Count > 0)
                        {
                            objucAttachment.EnabledControl = true;
                        }
                        if (objdbmlWorkFlow.PropertyId == CommonHardCodeFunctions.GetPaymentWorkFlowId() && objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetCompoundingOffencePaymentElementId()).ToList().Count > 0)
                        {
                            objucPayment.IsEnabled = true;
                            objucPayment.IsEnabledEdit = true;
                            TabControlMainIndex = 1;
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
                // As on load, IsBaseEdit overrides the attachment and payment results from the
                // rights above.
                if (objucButtonControl.IsBaseEdit)
                {
                    objucAttachment.EnabledControl = true;
                    if (objdbmlWorkFlow != null && objdbmlWorkFlow.PropertyId == CommonHardCodeFunctions.GetPaymentWorkFlowId())
                    {


                        objucPayment.IsEnabled = true;
                        objucPayment.IsEnabledEdit = true;
                        TabControlMainIndex = 1;
                    }
                }
                else
                {
                    objucAttachment.EnabledControl = false;
                    // At the payment stage the payment tab stays selected even when payment is
                    // locked.
                    if (objdbmlWorkFlow != null && objdbmlWorkFlow.PropertyId == CommonHardCodeFunctions.GetPaymentWorkFlowId())
                    {
                        objucPayment.IsEnabled = false;
                        objucPayment.IsEnabledEdit = false;
                        TabControlMainIndex = 1;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Chooses the target stages for the selected action from the stage list and intWFSequence.
        /// Forward or approve at the highest-sequence stage targets that stage itself. Otherwise
        /// forward and approve target the next sequence, revert offers every earlier stage for the
        /// user to pick, and reject targets the stage at the current sequence. Any other action
        /// leaves the list and the target unchanged.
        /// </summary>
        private void BindWorkFlow()
        {
            // The picker is disabled by default, and only revert enables it.
            EnabledWF = false;
            if (_ActionId != null)
            {
                if (objdbmlWorkFlow != null && objdbmlWorkFlow.Count > 0)
                {
                    // Example: with stages at sequences 1, 2 and 3 and the record at the stage
                    // with sequence 3, forward keeps that stage as the only choice and as the
                    // target.
                    if ((_ActionId == CommonHardCodeFunctions.GetForwardStatus() || _ActionId == CommonHardCodeFunctions.GetApproveStatus()) && objdbmlWorkFlowActivityView != null && this.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId == objdbmlWorkFlow.Where(itm => itm.Sequence == objdbmlWorkFlow.Max(seq => seq.Sequence)).FirstOrDefault().WorkFlowId)
                    {
                        dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>(objdbmlWorkFlow.Where(itm => itm.WorkFlowId == this.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId));
                        WorkFlowId = this.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId;
                    }
                    else
                    {
                        if (_ActionId == CommonHardCodeFunctions.GetForwardStatus() || _ActionId == CommonHardCodeFunctions.GetApproveStatus())
                        {
                            // Example: at sequence 2, forward targets the stage at 3. If no stage
                            // has the next sequence, the list is empty and WorkFlowId is left
                            // unchanged.
                            dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>(objdbmlWorkFlow.Where(itm => itm.Sequence == intWFSequence + 1));
                            if (dbmlLstWorkFlow.Count > 0)
                                WorkFlowId = dbmlLstWorkFlow.FirstOrDefault().WorkFlowId;
                        }
                        if (_ActionId == CommonHardCodeFunctions.GetRevertStatus())
                        {
                            // Example: at sequence 3, revert offers the stages at 1 and 2 and
                            // clears WorkFlowId, so oncmdSubmitDoc requires a pick.
                            dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>(objdbmlWorkFlow.Where(itm => itm.Sequence < intWFSequence));
                            EnabledWF = true;
                            WorkFlowId = null;
                        }
                        if (_ActionId == CommonHardCodeFunctions.GetRejectStatus())
                        {
                            // Reject targets the current sequence. oncmdSubmitDoc writes a two-row
                            // reject only at the accept-type stage.
                            dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>(objdbmlWorkFlow.Where(itm => itm.Sequence == intWFSequence));
                            if (dbmlLstWorkFlow.Count > 0)
                                WorkFlowId = dbmlLstWorkFlow.FirstOrDefault().WorkFlowId;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Resets the form to an empty record. It clears the attachments and the payment fields and
        /// replaces the header, address, address snapshot and detail list with new objects. It
        /// needs the attachment, payment, address and track controls to be loaded, and otherwise
        /// the shared handler reports the error.
        /// </summary>
        private void ClearAll()
        {
            try
            {
                objucAttachment.ClearDocuments();
                objucAttachment.EnabledControl = false;
                objucAttachment.EnabledControl = false;
                // The payment fields are cleared on the control's existing row instead of
                // replacing the row, so the control keeps its binding.
                objucPayment.objdbmlOffenceRow.PaymentAmount = null;
                objucPayment.objdbmlOffenceRow.PaymentDate = null;
                objucPayment.objdbmlOffenceRow.PaymentRemarks = null;
                objucPayment.objdbmlOffenceRow.PaymentReceiptNo = null;
                // The header and detail snapshots are not touched here, and SetSearchedDocument
                // refills them on the next load.
                objucPresentAddress.objdbmlAddressRow = new dbmlAddress();
                objdbmlOffenceRow = new dbmlOffence();
                objdbmlAddressRowTemp = new dbmlAddress();
                objdbmlOffenceDetailList = new ObservableCollection<dbmlOffenceDetail>();
                // A null track source makes the Track tab fetch again on its next selection.
                objucTrack.DSQueryTrack = null;
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }

        }

        /// <summary>
        /// Locks the header, attachments and payment and leaves add and edit modes. It is used
        /// after every successful activity insert.
        /// </summary>
        private void DisableControls()
        {
            objucAttachment.EnabledControl = false;
            objucPayment.IsEnabled = false;
            EnableControl = false;
            IsAddHeader = false;
            IsEditHeader = false;
        }


        /// <summary>
        /// Fetches element rights and page-load buttons again for the stage of the first live
        /// activity row, which may have changed after a write. If the lookup fails, its error is
        /// shown and the previous rights stay in place.
        /// </summary>
        private void RefreshWorkFlowElementLink()
        {
            // The stage is read from the first live activity row, which the callbacks have just
            // replaced with the server's rows.
            int WFId = this.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId;
            returndbmlBPWFElementLinkView objdbmlBPWFElementLinkView = Agent.ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(intBusinessProcessId, WFId);
            if (objdbmlBPWFElementLinkView != null && objdbmlBPWFElementLinkView.objdbmlStatus.StatusId == (int)EnumStatus.Success)
            {
                this.objdbmlBPWFElementLinkView = objdbmlBPWFElementLinkView.objdbmlBPWFElementLinkView;
            }
            else
            {
                commonStatic.MessageBoxError(objdbmlBPWFElementLinkView.objdbmlStatus.Status);
            }
            // The page-load buttons are reset even when the rights lookup failed.
            objucButtonControl.EnableDisableActionsPageLoad(intBusinessProcessId, this.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId);
        }
        #endregion

        #region Extra Methods
        /// <summary>
        /// Loads the present-address control's lookup data. It runs on every add and on the first
        /// record load.
        /// </summary>
        private void LoadPreRequiredData()
        {
            objucPresentAddress.LoadData();

        }
        #endregion




        #region INavigationAware Members

        /// <summary>
        /// When true, leaving the view asks for confirmation. It defaults to false, so navigation
        /// goes ahead without asking.
        /// </summary>
        public bool ConfirmNavigation
        {
            get { return _confirmNavigation; }
            set
            {
                _confirmNavigation = value;
                this.RaisePropertyChanged(() => this.ConfirmNavigation);
            }
        }

        private bool _confirmNavigation;



        /// <summary>
        /// Prism calls this before navigating away. The callback receives true at once, or the
        /// user's answer when confirmation is on.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (!this.ConfirmNavigation)
            {
                continuationCallback(true);
            }
            else
            {
                this.navigationInteractionRequest.Raise(
                    new Confirmation { Content = "Proceed with navigation?", Title = "Confirm Navigation" },
                    c => continuationCallback(c.Confirmed));
            }
        }

        /// <summary>
        /// Prism reuses this view model for a navigation only when the requested process id equals
        /// the current item's. Convert.ToInt32 turns a null parameter into 0, and a non-numeric one
        /// throws.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            bool blnIsNavigationTarget = false;
            string strBusinessProcessId = navigationContext.Parameters["BusinessProcessId"];
            // A null CurrentItem, as before the first navigation, means the view model is not
            // reused.
            if (CurrentItem != null && CurrentItem.BusinessProcessId == Convert.ToInt32(strBusinessProcessId))
            {
                blnIsNavigationTarget = true;
            }
            return blnIsNavigationTarget;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }


        /// <summary>
        /// Reads the process id and the optional document id, sets the current item and title, and
        /// creates the commands. Without a process id nothing is set and isBusy stays true from the
        /// constructor. The document id is only used later, when the attachment control's load
        /// command runs.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            string strBusinessProcessId = navigationContext.Parameters["BusinessProcessId"];
            int intid;
            if (!string.IsNullOrEmpty(strBusinessProcessId))
            {
                // The TryParse result is ignored, so a value that does not parse leaves the
                // process id at 0.
                Int32.TryParse(strBusinessProcessId, out intid);
                intBusinessProcessId = intid;



                // An empty DocId means no record is opened, and a non-numeric one throws from
                // Convert.ToInt32.
                intNavOffenceId = string.IsNullOrEmpty(navigationContext.Parameters["DocId"]) ? 0 : Convert.ToInt32(navigationContext.Parameters["DocId"]);
                //Page Heading
                this.CurrentItem = commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(strBusinessProcessId));
                // CurrentItem is raised explicitly so that the page heading bindings update.
                base.RaisePropertyChanged("CurrentItem");
                ViewTitle = Convert.ToString(navigationContext.Parameters["ViewTitleHin"]) + "  " + Convert.ToString(navigationContext.Parameters["ViewTitleEng"]);
                // The title prefers "Hindi / English" from the current item, then either one
                // alone, then the process name.
                if (!string.IsNullOrEmpty(this.CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(this.CurrentItem.ViewTitle))
                {
                    ViewTitle = Convert.ToString(this.CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(this.CurrentItem.ViewTitle);
                }
                else
                {
                    if (!string.IsNullOrEmpty(this.CurrentItem.ViewTitleHindi))
                        ViewTitle = Convert.ToString(this.CurrentItem.ViewTitleHindi);
                    else if (!string.IsNullOrEmpty(this.CurrentItem.ViewTitle))
                        ViewTitle = Convert.ToString(this.CurrentItem.ViewTitle);
                    else
                        ViewTitle = this.CurrentItem.BusinessProcessName;
                }

                InitializeCommands();

                isBusy = false;
            }
        }

        #endregion


        #region Report
        /// <summary>
        /// Prints the receipt for the payment control's offence through the report viewer. It needs
        /// a header row, a payment row and the viewer captured by cmdReportViewerLoad. Errors are
        /// shown as plain messages, not through the shared handler.
        /// </summary>
        private void btnPrintReceipt_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (objdbmlOffenceRow != null && objucPayment.objdbmlOffenceRow != null)
                {
                    // The report is chosen by name, and the payment row's OffenceId selects which
                    // record it shows.
                    objucReportViewerView.ReportSetting("301_rptWMOffenceReceipt", objucPayment.objdbmlOffenceRow.OffenceId);
                    objucReportViewerView.ShowHandlerDialog();
                }
            }
            catch (Exception ex)
            {
                commonStatic.MessageBoxError(ex.Message.ToString());
            }
        }

        public RelayCommand<RoutedEventArgs> cmdReportViewerLoad
        {
            get;
            private set;
        }

        /// <summary>
        /// Keeps the first report viewer the view raises, which the receipt printing uses.
        /// </summary>
        private void oncmdReportViewerLoad(RoutedEventArgs obj)
        {
            if (obj != null && objucReportViewerView == null)
            {
                objucReportViewerView = (Common.CustomControls.ucReportViewerView)obj.OriginalSource;
            }
        }



        #endregion
    }
}

/*
 * Runs the screen for a packing licence application (a "packer" record) as it moves through its
 * workflow. The screen covers entering the applicant header and present address, recording
 * inspection and payment/licence details, and moving the record between workflow steps by writing
 * activity rows. Prism navigation supplies the business process id and, optionally, a record id.
 * The view then hands over its user controls through the cmduc… and load commands, and once the
 * attachment and address controls are present the workflow steps are fetched and any requested
 * record is loaded. Record loads started here end in PackerGetByPackerIdCompleted, which refreshes
 * element rights and calls SetSearchedDocument to decide which tabs and buttons are enabled.
 * Submit, accept, release and status change post activity rows and finish in completion handlers
 * that refresh rights and call SetRightsAfterChangeStatus.
 */
namespace WnMModule.ViewModels
{
    #region Using
    using System;
    using System.Collections.Generic;
    using System.Data.Services.Client;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Input;

    using DevExpress.Xpf.Core;
    using DevExpress.Xpf.Grid;

    using GalaSoft.MvvmLight.Messaging;
    using GalaSoft.MvvmLight.Command;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
    using Microsoft.Practices.Prism.Regions;
    using System.ComponentModel;
    using Common.CustomControls;
    using Common;
    using Common.ServiceAgent.CommonWCFAgent;
    using Common.ServiceAgent.MasterWCFAgent;
    using System.Windows.Controls;
    using WnMModule.ChildWindow;
    using WnMModule.Services;

    using Common.SmartePDSService;
    using System.Collections.ObjectModel;

    #endregion
    /// <summary>
    /// Implements Prism's navigation interfaces so the region manager can ask whether this instance
    /// can be reused (matched by business process id), confirm leaving, and pass parameters on
    /// arrival. RaisePropertyChanged and CurrentItem are inherited.
    /// </summary>
    public class LicenseForPackagingViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        #region Declarations Part
        
        /// <summary>
        /// References to view controls. Each is assigned the first time the view passes it to one
        /// of the load commands and is kept afterwards. The methods that use them assume those load
        /// commands have already run.
        /// </summary>
        ucSubmitWindow objucSubmitWindow;
        ucChangeStatusWindow objucChangeStatusWindow;
        cwPackerSearchView objcwPackerSearchView;
        ucButtonControl objucButtonControl;
        ucWorkFlow objucWorkFlow;
        ucAttachment objucAttachment;
        ucPresentAddress objucApplicantAddress;
        ucTrack objucTrack;
        /// <summary>
        /// Last successful result of PackerGetByPackerId, holding the packer, address and activity
        /// rows. SetSearchedDocument, oncmdDelete and the track tab read the record from here. It
        /// stays null until a record loads, and the track tab checks for that.
        /// </summary>
        returndbmlPacker objreturndbmlPacker;
        ucReportViewerView objucReportViewerView;
        /// <summary>
        /// Agent serves packer, workflow-step, rights, lookup and report-related calls. AgentCommon
        /// writes workflow activity rows for accept, submit, release and status change.
        /// </summary>
        MasterWCFagent Agent = new MasterWCFagent();
        CommonWCFAgent AgentCommon = new CommonWCFAgent();
        /// <summary>
        /// Key of the record on screen. It is set from a load in SetSearchedDocument or from the
        /// insert result in oncmdSave, and EditSaveFunction uses it to reload after an edit. It is
        /// zero before any record exists.
        /// </summary>
        int intPKPackerId = 0;
        /// <summary>
        /// Record id passed in navigation as DocId. It is held until the attachment and address
        /// controls are ready, loaded once in oncmducAttachment, and then reset to zero so later
        /// control loads do not load it again.
        /// </summary>
        int intNavPKPackerId = 0;
        /// <summary>
        /// Business process id parsed from navigation. It is passed to most service calls and
        /// controls so data is scoped to that process. It is zero when the parameter is not a
        /// number, because int.TryParse leaves 0.
        /// </summary>
        public int intBusinessProcessId = 0;
        /// <summary>
        /// Tag set just before an activity write ("submit", "release" or "changestatus" for
        /// inserts, "accept" for the edit). WorkFlowActivityInsertCompleted uses it, compared
        /// lower-cased, to tell which flow finished.
        /// </summary>
        string strSubmitOperation = string.Empty;
        /// <summary>
        /// Sequence of the record's current workflow step. oncmdSubmit sets it before assigning
        /// ActionId, because BindWorkFlow picks the next, earlier or same step relative to this
        /// number.
        /// </summary>
        int intWFSequence = 0;
        /// <summary>
        /// Type (PropertyId) of the record's current step, stored by CheckSubmitDocValidate while
        /// it decides which details must be complete.
        /// </summary>
        int intWFTypeId = 0;
        /// <summary>
        /// True until the address control's lookup data has been loaded on the search or
        /// registration-number path; those paths clear it so the load happens once. oncmdAdd calls
        /// LoadPreRequiredData every time regardless.
        /// </summary>
        bool IsLoadPreData = true;
        #endregion

        #region Properties Part

        /// <summary>
        /// The record being shown and edited, which the bindings and the save paths read. It raises
        /// a change notification, so replacing the whole object refreshes the form.
        /// </summary>
        public dbmlPacker rowPacker
        {
            get { return _rowPacker; }
            set
            {
                _rowPacker = value;
                this.RaisePropertyChanged("rowPacker");
            }
        }
        dbmlPacker _rowPacker;
        /// <summary>
        /// Cancel snapshot for the header. It is set up from the loaded record in
        /// SetSearchedDocument and from rowPacker when inspection or licence editing starts. The
        /// matching cancel command passes it back to CopyObject to restore rowPacker. It raises no
        /// change notification.
        /// </summary>
        public dbmlPacker rowGlobalPacker
        {
            get { return _rowGlobalPacker; }
            set
            {
                _rowGlobalPacker = value;
            }
        }
        dbmlPacker _rowGlobalPacker;
        /// <summary>
        /// Address counterpart of rowGlobalPacker: set up from the loaded address in
        /// SetSearchedDocument and handed back to the address control when a header edit is
        /// cancelled.
        /// </summary>
        public dbmlAddress objdbmlAddressRowTemp
        {
            get { return _objdbmlAddressRowTemp; }
            set
            {
                _objdbmlAddressRowTemp = value;
            }
        }
        dbmlAddress _objdbmlAddressRowTemp = new dbmlAddress();
        /// <summary>
        /// Document types linked to the business process, set by
        /// DocumentTypeLinkGetByBusinessProcessIdCompleted when the server reports success;
        /// change-notified for the view.
        /// </summary>
        public ObservableCollection<dbmlDocumentTypeDocumentTypeLinkView> objdbmlDocumentTypeLinkGetByBusinessProcessIdList
        {
            get { return _objdbmlDocumentTypeLinkGetByBusinessProcessIdList; }
            set
            {
                _objdbmlDocumentTypeLinkGetByBusinessProcessIdList = value;
                this.RaisePropertyChanged("objdbmlDocumentTypeLinkGetByBusinessProcessIdList");
            }
        }
        ObservableCollection<dbmlDocumentTypeDocumentTypeLinkView> _objdbmlDocumentTypeLinkGetByBusinessProcessIdList;
        public ObservableCollection<dbmlDocument> objdbmlDocument
        {
            get { return _objdbmlDocument; }
            set
            {
                _objdbmlDocument = value;
            }
        }
        ObservableCollection<dbmlDocument> _objdbmlDocument;
        /// <summary>
        /// Steps of the business process workflow. The field is null before the first control load,
        /// becomes an empty placeholder while WorkFlowGetByBPId is pending, and then holds the
        /// server list. Lookups by WorkFlowId, Sequence and PropertyId across the class read it.
        /// </summary>
        public ObservableCollection<dbmlWorkFlow> objdbmlWorkFlow
        {
            get { return _objdbmlWorkFlow; }
            set
            {
                _objdbmlWorkFlow = value;
            }
        }
        ObservableCollection<dbmlWorkFlow> _objdbmlWorkFlow;
        /// <summary>
        /// Activity rows of the record's workflow state. The class treats the first row as the
        /// current one for step, status and assigned user. Loads and activity completions replace
        /// the whole collection with what the server returns.
        /// </summary>
        public ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView
        {
            get { return _objdbmlWorkFlowActivityView; }
            set
            {
                _objdbmlWorkFlowActivityView = value;
            }
        }
        ObservableCollection<dbmlWorkFlowActivityView> _objdbmlWorkFlowActivityView;
        /// <summary>
        /// Element rights of the user at the record's current step, replaced after each load or
        /// activity change. Members check it by element id to enable attachment, inspection,
        /// licence and header editing.
        /// </summary>
        public ObservableCollection<dbmlBPWFElementLinkView> objdbmlBPWFElementLinkView
        {
            get { return _objdbmlBPWFElementLinkView; }
            set
            {
                _objdbmlBPWFElementLinkView = value;
            }
        }
        ObservableCollection<dbmlBPWFElementLinkView> _objdbmlBPWFElementLinkView;
        /// <summary>
        /// Element rights at the first workflow step, set only in WorkFlowGetByBPIdCompleted.
        /// IsRightsForAdd reads it, so adding a record is judged against the starting step rather
        /// than the step of the record on screen. It starts as an empty collection, which denies
        /// adding.
        /// </summary>
        public ObservableCollection<dbmlBPWFElementLinkView> objdbmlBPWFElementLinkViewForAdd
        {
            get { return _objdbmlBPWFElementLinkViewForAdd; }
            set
            {
                _objdbmlBPWFElementLinkViewForAdd = value;
            }
        }
        ObservableCollection<dbmlBPWFElementLinkView> _objdbmlBPWFElementLinkViewForAdd = new ObservableCollection<dbmlBPWFElementLinkView>();
        /// <summary>
        /// Target steps offered in the submit window, rebuilt by BindWorkFlow whenever ActionId
        /// changes.
        /// </summary>
        public ObservableCollection<dbmlWorkFlow> dbmlLstWorkFlow
        {
            get { return _dbmlLstWorkFlow; }
            set
            {
                _dbmlLstWorkFlow = value;
                this.RaisePropertyChanged("dbmlLstWorkFlow");
            }
        }
        ObservableCollection<dbmlWorkFlow> _dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>();
        /// <summary>
        /// Actions offered in the submit or change-status window: the list for the step type in
        /// oncmdSubmit, or the hold list in oncmdChangeStatus.
        /// </summary>
        public List<ActivityStatus> lstActivityStatus
        {
            get { return _lstActivityStatus; }
            set
            {
                _lstActivityStatus = value;
                this.RaisePropertyChanged("lstActivityStatus");
            }
        }
        List<ActivityStatus> _lstActivityStatus = new List<ActivityStatus>();
        /// <summary>
        /// Makes the registration number field editable. oncmdAdd turns it on, and a successful
        /// insert or an add cancel turns it off.
        /// </summary>
        public bool EnableControlRegNo
        {
            get { return _EnableControlRegNo; }
            set
            {
                _EnableControlRegNo = value;
                this.RaisePropertyChanged("EnableControlRegNo");
            }
        }
        bool _EnableControlRegNo = false;
        /// <summary>
        /// Selected main tab. The rights methods select 1 for an inspection step and 2 for
        /// payment/licence or approval steps, and reset to 0.
        /// </summary>
        public int TabControlMainIndex
        {
            get { return _TabControlMainIndex; }
            set
            {
                _TabControlMainIndex = value;
                this.RaisePropertyChanged("TabControlMainIndex");
            }
        }
        int _TabControlMainIndex = 0;
        public string ViewTitle
        {
            get { return _ViewTitle; }
            set
            {
                _ViewTitle = value;
                this.RaisePropertyChanged("ViewTitle");
            }
        }
        string _ViewTitle = "";
        public string dateFormat
        {
            get { return _dateFormat; }
            set
            {
                _dateFormat = value;
                this.RaisePropertyChanged("dateFormat");
            }
        }
        /// <summary>
        /// Date display format taken from the user's session when the view model is created.
        /// </summary>
        string _dateFormat = SecurityInfoClient.DateFormat;
        public bool EnableControl
        {
            get { return _EnableControl; }
            set
            {
                _EnableControl = value;
                this.RaisePropertyChanged("EnableControl");
            }
        }
        bool _EnableControl = false;
        public bool isBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                this.RaisePropertyChanged("isBusy");
            }
        }
        bool _isBusy = false;
        /// <summary>
        /// Action picked in the submit window. The setter calls BindWorkFlow, so every assignment,
        /// including the default chosen in oncmdSubmit, rebuilds the target step list and may set
        /// WorkFlowId.
        /// </summary>
        public int? ActionId
        {
            get { return _ActionId; }
            set
            {
                _ActionId = value;
                this.RaisePropertyChanged("ActionId");
                BindWorkFlow();
            }
        }
        int? _ActionId;
        /// <summary>
        /// Target step for a submit. It is required when reverting and becomes the pending row's
        /// step when oncmdSubmitDoc writes a pending row.
        /// </summary>
        public int? WorkFlowId
        {
            get { return _WorkFlowId; }
            set
            {
                _WorkFlowId = value;
                this.RaisePropertyChanged("WorkFlowId");
            }
        }
        int? _WorkFlowId;
        public string Remark
        {
            get { return _Remark; }
            set
            {
                _Remark = value;
                this.RaisePropertyChanged("Remark");
            }
        }
        string _Remark = string.Empty;
        /// <summary>
        /// Lets the user pick the target step. BindWorkFlow clears it on every call and turns it on
        /// only for revert, where the choice is among earlier steps.
        /// </summary>
        public bool EnabledWF
        {
            get { return _EnabledWF; }
            set
            {
                _EnabledWF = value;
                this.RaisePropertyChanged("EnabledWF");
            }
        }
        bool _EnabledWF = false;
        /// <summary>
        /// Status picked in the change-status window. When it is null or zero, oncmdDocStatusChange
        /// keeps the current row's status.
        /// </summary>
        public int? HoldActionId
        {
            get { return _HoldActionId; }
            set
            {
                _HoldActionId = value;
                this.RaisePropertyChanged("HoldActionId");
            }
        }
        int? _HoldActionId;
        /// <summary>
        /// Remark for a status change; oncmdDocStatusChange requires it to be non-blank.
        /// </summary>
        public string HoldRemark
        {
            get { return _HoldRemark; }
            set
            {
                _HoldRemark = value;
                this.RaisePropertyChanged("HoldRemark");
            }
        }
        string _HoldRemark = string.Empty;
        /// <summary>
        /// Enable flags for individual header fields bound by the view; each starts false.
        /// </summary>
        public bool IstxtAppDateEnable
        {
            get { return _IstxtAppDateEnable; }
            set
            {
                _IstxtAppDateEnable = value;
                this.RaisePropertyChanged("IstxtAppDateEnable");
            }
        }
        bool _IstxtAppDateEnable = false;
        public bool IstxtShopOwnerEnable
        {
            get { return _IstxtShopOwnerEnable; }
            set
            {
                _IstxtShopOwnerEnable = value;
                this.RaisePropertyChanged("IstxtShopOwnerEnable");
            }
        }
        bool _IstxtShopOwnerEnable = false;
        public bool IstxtShopOwnerHindiEnable
        {
            get { return _IstxtShopOwnerHindiEnable; }
            set
            {
                _IstxtShopOwnerHindiEnable = value;
                this.RaisePropertyChanged("IstxtShopOwnerHindiEnable");
            }
        }
        bool _IstxtShopOwnerHindiEnable = false;
        public bool IstxtFatherHusbandEnable
        {
            get { return _IstxtFatherHusbandEnable; }
            set
            {
                _IstxtFatherHusbandEnable = value;
                this.RaisePropertyChanged("IstxtFatherHusbandEnable");
            }
        }
        bool _IstxtFatherHusbandEnable = false;
        public bool IstxtFatherHusbandHindiEnable
        {
            get { return _IstxtFatherHusbandHindiEnable; }
            set
            {
                _IstxtFatherHusbandHindiEnable = value;
                this.RaisePropertyChanged("IstxtFatherHusbandHindiEnable");
            }
        }
        bool _IstxtFatherHusbandHindiEnable = false;
        public bool IstxtAadhaarEnable
        {
            get { return _IstxtAadhaarEnable; }
            set
            {
                _IstxtAadhaarEnable = value;
                this.RaisePropertyChanged("IstxtAadhaarEnable");
            }
        }
        bool _IstxtAadhaarEnable = false;
        #endregion

        #region Constructor Part

        /// <summary>
        /// Only marks the view busy and creates the interaction request used by
        /// ConfirmNavigationRequest. Commands and data are set up later in OnNavigatedTo, which
        /// also clears isBusy.
        /// </summary>
        public LicenseForPackagingViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            try
            {
                isBusy = true;
                navigationInteractionRequest = new InteractionRequest<Confirmation>();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(this.GetType().Assembly.GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region Private Functions

        void AddSettings()
        {
            try
            {
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(this.GetType().Assembly.GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Saves the loaded record through PackerEdit and is shared by header edit, inspection save
        /// and licence save. It sends rowPacker, the address control's row and an edit activity
        /// built on the current activity row. On success it locks the form, leaves only the Edit
        /// buttons of the inspection and licence panels on, and reloads the record so the rights
        /// logic runs again.
        /// </summary>
        private void EditSaveFunction()
        {
            try
            {
                isBusy = true;
                returndbmlPacker objreturndbmlPacker = new returndbmlPacker();
                ObservableCollection<dbmlPacker> objdbmlPacker = new ObservableCollection<dbmlPacker>();
                ObservableCollection<dbmlAddress> objdbmlAddress = new ObservableCollection<dbmlAddress>();

                // Stamps office and update user/time. In add mode it also zeroes keys, but this
                // path runs for loaded records.
                SetValueDocument(CommonHardCodeFunctions.GetOpenStatus());

                objdbmlPacker.Add(rowPacker);
                objdbmlAddress.Add(objucApplicantAddress.objdbmlAddressRow);

                objreturndbmlPacker.objdbmlPacker = objdbmlPacker;
                objreturndbmlPacker.objdbmlAddress = objdbmlAddress;

                // The variable refers to the same collection as objdbmlWorkFlowActivityView, so
                // the fields set below change the current activity row itself, not a copy. The
                // reload on success replaces the collection with server data.
                ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityViewTemp = objdbmlWorkFlowActivityView;
                // Clears the row's activity and audit ids and stamps office, the edit activity,
                // the user and Active, so the row sent with the edit describes this edit.
                objdbmlWorkFlowActivityViewTemp.FirstOrDefault().WorkFlowActivityId = 0;
                objdbmlWorkFlowActivityViewTemp.FirstOrDefault().AuditId = 0;

                objdbmlWorkFlowActivityViewTemp.FirstOrDefault().OfficeId = SecurityInfoClient.OfficeId;
                objdbmlWorkFlowActivityViewTemp.FirstOrDefault().ActivityPropId = CommonHardCodeFunctions.GetEditActivityId();
                objdbmlWorkFlowActivityViewTemp.FirstOrDefault().Active = true;
                objdbmlWorkFlowActivityViewTemp.FirstOrDefault().UserId = SecurityInfoClient.UserId;
                objreturndbmlPacker.objdbmlWorkFlowActivityView = objdbmlWorkFlowActivityViewTemp;

                // PackerEdit returns its result directly. A success status continues below; any
                // other status shows the server's message.
                returndbmlPacker objreturndbmlPackerEdit = Agent.PackerEdit(objreturndbmlPacker);

                if (objreturndbmlPackerEdit != null && objreturndbmlPackerEdit.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                {
                    // Puts the shared button bar in its after-save state and locks header,
                    // inspection, licence and address editing, whichever of them was open.
                    objucButtonControl.EnableDisableActions("save");

                    EnableControl = false;
                    EnableControlInspection = false;
                    EnableControlLicense = false;
                    objucApplicantAddress.EnabledControl = false;

                    EnableDisableInspectionButtonControl(true, false, false);
                    EnableDisableLicenseButtonControl(true, false, false);

                    IsEnabledBtnPrintLicense = true;
                    IsEnabledBtnPrinReceipt = true;
                    
                    // The reload runs through its completion callback.
                    // PackerGetByPackerIdCompleted then calls SetSearchedDocument, which
                    // recomputes tabs and buttons from the fresh activity row. isBusy is cleared
                    // here before that reply arrives.
                    Agent.PackerGetByPackerId(intPKPackerId, PackerGetByPackerIdCompleted);
                    isBusy = false;
                    commonStatic.MessageBoxInformation("Data Saved Successfully!");
                }
                else
                {
                    isBusy = false;
                    commonStatic.MessageBoxError(objreturndbmlPackerEdit.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(this.GetType().Assembly.GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Returns true only when the first-step rights include the packer header element. It
        /// returns false while that list is null or empty, as before the workflow reply arrives.
        /// </summary>
        private bool IsRightsForAdd()
        {
            bool blnIsRightsForAdd = false;
            if (objdbmlBPWFElementLinkViewForAdd != null && objdbmlBPWFElementLinkViewForAdd.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetPackerHeaderElementId()).ToList().Count > 0)
            {
                blnIsRightsForAdd = true;
            }
            return blnIsRightsForAdd;
        }
        /// <summary>
        /// Resets header, address, attachments and track data. It runs before a new record is
        /// entered, before a loaded record is applied, and after delete or add cancel.
        /// </summary>
        private void ClearAll()
        {
            try
            {
                rowPacker = new dbmlPacker();
                objucApplicantAddress.objdbmlAddressRow = new dbmlAddress();
                objucAttachment.ClearDocuments();
                objucTrack.DSQueryTrack = null;
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(this.GetType().Assembly.GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Lets the address control load its own lookup data; callers decide whether this happens
        /// once (IsLoadPreData) or every time.
        /// </summary>
        private void LoadPreRequiredData()
        {
            objucApplicantAddress.LoadData();
        }
        
        /// <summary>
        /// Rebuilds the submit window's target step list for the chosen action, relative to the
        /// current step's Sequence in intWFSequence. Example with Sequences 1, 2, 3 and the record
        /// at 2: forward or approve offers 3, revert offers 1 and 2, and reject offers 2.
        /// </summary>
        private void BindWorkFlow()
        {
            // Cleared first so that only the revert case leaves step selection enabled.
            EnabledWF = false;

            // Without an action, or while the step list is still empty, nothing is rebuilt, so the
            // previous list and WorkFlowId stay.
            if (_ActionId.HasValue && objdbmlWorkFlow != null && objdbmlWorkFlow.Count > 0)
            {
                // Forward and approve normally move to the next step, but a record already at the
                // last step has no next one.
                if ((_ActionId == CommonHardCodeFunctions.GetForwardStatus()) || (_ActionId == CommonHardCodeFunctions.GetApproveStatus()))
                {
                    // Compares the record's current step with the step of highest Sequence.
                    // Example: with Sequences 1, 2, 3 and the record at step 3, forward offers
                    // step 3 itself and preselects it.
                    if (objdbmlWorkFlowActivityView != null && objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId == objdbmlWorkFlow.Where(itm => itm.Sequence == objdbmlWorkFlow.Max(seq => seq.Sequence)).FirstOrDefault().WorkFlowId)
                    {
                        dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>(objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).ToList());
                        WorkFlowId = objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId;
                    }
                    else if ((_ActionId == CommonHardCodeFunctions.GetForwardStatus()) || (_ActionId == CommonHardCodeFunctions.GetApproveStatus()))
                    {
                        // The next step is the one whose Sequence is exactly intWFSequence + 1:
                        // from 2, step 3. If the sequences skip a number the list is empty, and
                        // WorkFlowId keeps the null that oncmdSubmit set.
                        dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>(objdbmlWorkFlow.Where(itm => itm.Sequence == intWFSequence + 1).ToList());
                        if (dbmlLstWorkFlow.Count > 0) WorkFlowId = dbmlLstWorkFlow.FirstOrDefault().WorkFlowId;
                    }
                }

                if (_ActionId == CommonHardCodeFunctions.GetRevertStatus())
                {
                    // Revert offers every step with a lower Sequence (from 3: steps 1 and 2).
                    // WorkFlowId is cleared and selection enabled, so the user must choose;
                    // oncmdSubmitDoc refuses a revert without one.
                    dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>(objdbmlWorkFlow.Where(itm => itm.Sequence < intWFSequence).ToList());
                    EnabledWF = true;
                    WorkFlowId = null;
                }

                if (_ActionId == CommonHardCodeFunctions.GetRejectStatus())
                {
                    // Reject stays on the current step, so the list holds just the step with the
                    // record's own Sequence.
                    dbmlLstWorkFlow = new ObservableCollection<dbmlWorkFlow>(objdbmlWorkFlow.Where(itm => itm.Sequence == intWFSequence).ToList());
                    if (dbmlLstWorkFlow.Count > 0) WorkFlowId = dbmlLstWorkFlow.FirstOrDefault().WorkFlowId;
                }
            }
        }
        
        // used in Action Search
        private void SetSearchedDocument()
        {
            // Applies the record in objreturndbmlPacker to the form; it is called from
            // PackerGetByPackerIdCompleted after rights are refreshed. It resets the form, sets up
            // cancel snapshots, binds header and present address, and points the workflow,
            // attachment and track controls at the record. It then decides what the user may do
            // from the first activity row: its step, its status and the user holding it.
            try
            {
                ClearAll();
                // The address lookups are loaded on the first applied record only; later loads
                // reuse them.
                if (IsLoadPreData)
                {
                    LoadPreRequiredData();
                    IsLoadPreData = false;
                }
                // Starts fully locked in view mode. The checks below turn on only what the current
                // step, status and rights allow.
                TabControlMainIndex = 0;
                IsAddHeader = false;
                IsEditHeader = false;
                EnablebtnbtnPrintAck = true;
                IsEnableInspectionMain = false;
                IsEnablePaymentMain = false;
                EnableControl = false;
                objucApplicantAddress.EnabledControl = false;
                objucApplicantAddress.blnIsSearchedAddress = true;
                
                // oncmdCancel passes rowGlobalPacker and objdbmlAddressRowTemp back to CopyObject
                // to undo an abandoned header edit, so they are set up here from the loaded
                // record. rowGlobalPacker is a separate object from the one rowPacker is bound to.
                GeneralColl<dbmlPacker>.CopyObject(objreturndbmlPacker.objdbmlPacker.FirstOrDefault(), rowPacker);
                GeneralColl<dbmlPacker>.CopyObject(rowPacker, rowGlobalPacker);
                GeneralColl<dbmlAddress>.CopyObject(objreturndbmlPacker.objdbmlAddress.FirstOrDefault(), objucApplicantAddress.objdbmlAddressRow);
                GeneralColl<dbmlAddress>.CopyObject(objucApplicantAddress.objdbmlAddressRow, objdbmlAddressRowTemp);
                
                // A record whose status equals the final workflow type id opens the payment tab
                // with both print buttons on and licence editing off.
                if (objreturndbmlPacker.objdbmlPacker.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetFinalWorkFlowTypeId())
                {
                    IsEnablePaymentMain = true;
                    IsEnabledBtnPrintLicense = true;
                    IsEnabledBtnPrinReceipt = true;
                    IsEnabledBtnEditLicense = false;
                }

                // Remembered so a later edit save reloads this same record.
                intPKPackerId = objreturndbmlPacker.objdbmlPacker.FirstOrDefault().PackerId;
                // rowPacker is then bound to the loaded object itself, so user edits change that
                // object while the cancel snapshot stays a separate instance.
                rowPacker = objreturndbmlPacker.objdbmlPacker.FirstOrDefault();

                // Only the present-address row is bound. If the record has none, an empty address
                // is used so the control never holds null.
                objucApplicantAddress.objdbmlAddressRow = objreturndbmlPacker.objdbmlAddress.Where(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetPresentAddressTypeId()).FirstOrDefault();
                objucApplicantAddress.objdbmlAddressRow = objucApplicantAddress.objdbmlAddressRow;

                if (objucApplicantAddress.objdbmlAddressRow == null)
                {
                    objucApplicantAddress.objdbmlAddressRow = new dbmlAddress();
                }

                objdbmlWorkFlowActivityView = objreturndbmlPacker.objdbmlWorkFlowActivityView;
                // Shows the workflow position using the current row's step, status and assigned
                // user.
                objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(intBusinessProcessId,
                    intPKPackerId, objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId, objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId,
                    objdbmlWorkFlowActivityView.FirstOrDefault().UserId);

                // The attachment control is pointed at this record before its documents are
                // fetched.
                objucAttachment.DocId = intPKPackerId;
                objucAttachment.GetDocumentsByBPIdDocId(intBusinessProcessId, intPKPackerId);

                objdbmlWorkFlowActivityView = objreturndbmlPacker.objdbmlWorkFlowActivityView;

                // Track data is cleared here and fetched again only when the track tab is
                // selected.
                objucTrack.DSQueryTrack = null;
                

                // This local variable shadows the step list field. It is the step matching the
                // current activity row, or null when the list lacks it, for example while the list
                // is still the empty placeholder.
                dbmlWorkFlow objdbmlWorkFlow = this.objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault();
                // There are three outer cases: the record is held by this user, unclaimed (UserId
                // 0), or held by another user. Only an Open record held by this user gets panels
                // enabled by element rights.
                if (objdbmlWorkFlow != null && objdbmlWorkFlowActivityView.FirstOrDefault().UserId == SecurityInfoClient.UserId)
                {
                    if (objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetOpenStatus())
                    {
                        //Attachment Control
                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetPackerAttachmentElementId()).ToList().Count > 0)
                        {
                            // Attachment editing needs the packer attachment element right at this
                            // step.
                            objucAttachment.EnabledControl = true;
                        }

                        //Inspection
                        if (objdbmlWorkFlow.PropertyId == CommonHardCodeFunctions.GetInspectionWorkFlowTypeId() && objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetPackerInspectionElementId()).ToList().Count > 0)
                        {
                            // The inspection panel opens only at an inspection-type step and with
                            // the inspection element right. Its Edit button is enabled and the
                            // inspection tab selected.
                            IsEnableInspectionMain = true;

                            EnableDisableInspectionButtonControl(true, false, false);
                            TabControlMainIndex = 1;
                        }

                        //Payment/License
                        if (objdbmlWorkFlow.PropertyId == CommonHardCodeFunctions.GetBankDetailWorkFlowTypeId() && objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetPackerLicenseAndBankDetailElementId()).ToList().Count > 0)
                        {
                            // The payment/licence panel opens only at a bank-detail step and with
                            // the licence and bank detail element right.
                            IsEnablePaymentMain = true;

                            EnableDisableLicenseButtonControl(true, false, false);
                            TabControlMainIndex = 2;

                            // Printing needs a licence number and issue date already on the
                            // record.
                            if (rowPacker.LicenseNo != null && rowPacker.LicenseIssueDate != null)
                            {
                                IsEnabledBtnPrintLicense = true;
                                IsEnabledBtnPrinReceipt = true;
                            }
                        }

                        //Approval
                        if (objdbmlWorkFlow.PropertyId == CommonHardCodeFunctions.GetApproveWorkTypeFlowId())
                        {
                            // At an approval step the licence panel is shown but all its buttons
                            // are off, so the approver can read the details but not change them.
                            IsEnablePaymentMain = true;

                            EnableDisableLicenseButtonControl(false, false, false);
                            TabControlMainIndex = 2;

                            if (rowPacker.LicenseNo != null && rowPacker.LicenseIssueDate != null)
                            {
                                IsEnabledBtnPrintLicense = true;
                                IsEnabledBtnPrinReceipt = true;
                            }
                        }

                        //ucButtonControl Control
                        objucButtonControl.EnableDisableActions("Acceptsearch");
                    }
                    else if (objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetHoldStatus())
                    {
                        // A held record shows only the status change actions so it can be taken
                        // off hold.
                        objucButtonControl.EnableDisableActions("holdchangestatus");
                    }
                    else
                    {
                        // Any other status of a record held by this user shows the submit actions.
                        objucButtonControl.EnableDisableActions("submitsearch");
                    }
                }
                else if (objdbmlWorkFlowActivityView.FirstOrDefault().UserId == 0)
                {
                    // UserId 0 marks an unclaimed pending record, where the bar offers accept.
                    objucButtonControl.EnableDisableActions("Pendingsearch");
                }
                else
                {
                    // A record held by another user is view-only apart from what the bar allows
                    // for that case.
                    objucButtonControl.EnableDisableActions("Othersearch");
                }

                // IsBaseEdit comes from the button control and overrides the rights result. When
                // it is true, attachments and the current step's panel are enabled whoever holds
                // the record. When it is false they are turned off, though the step's tab is still
                // selected.
                if (objucButtonControl.IsBaseEdit == true)
                {
                    objucAttachment.EnabledControl = true;
                    //Inspection
                    if (objdbmlWorkFlow != null && objdbmlWorkFlow.PropertyId == CommonHardCodeFunctions.GetInspectionWorkFlowTypeId())
                    {
                        IsEnableInspectionMain = true;
                        TabControlMainIndex = 1;
                    }
                    //Payment/License
                    if (objdbmlWorkFlow != null && objdbmlWorkFlow.PropertyId == CommonHardCodeFunctions.GetBankDetailWorkFlowTypeId())
                    {
                        IsEnablePaymentMain = true;
                        TabControlMainIndex = 2;
                    }
                }
                else
                {
                    objucAttachment.EnabledControl = false;

                    //Inspection
                    if (objdbmlWorkFlow != null && objdbmlWorkFlow.PropertyId == CommonHardCodeFunctions.GetInspectionWorkFlowTypeId())
                    {
                        IsEnableInspectionMain = false;
                        TabControlMainIndex = 1;
                    }
                    //Payment/License
                    if (objdbmlWorkFlow != null && objdbmlWorkFlow.PropertyId == CommonHardCodeFunctions.GetBankDetailWorkFlowTypeId())
                    {
                        IsEnablePaymentMain = false;
                        TabControlMainIndex = 2;
                    }
                }
            }
            catch (Exception)
            {
                // Rethrown so that PackerGetByPackerIdCompleted's handler reports it and clears
                // isBusy.
                throw;
            }
        }

        // used in Change Status
        private void SetRightsAfterChangeStatus()
        {
            // Recomputes what the user may do after accept, submit, release or status change. It
            // reads the new first activity row and the rights that RefreshWorkFlowElementLink
            // fetched just before. Unlike SetSearchedDocument it loads nothing and starts by
            // switching every panel and print button off, so nothing enabled at the old step
            // carries over. Its IsBaseEdit branch also sets the panel buttons and covers the
            // approval step.
            try
            {
                // Local step for the new current activity row; it is null if the step list lacks
                // it, which skips the rights-based enabling.
                dbmlWorkFlow objdbmlWorkFlow = this.objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault();
                objucAttachment.EnabledControl = false;
                IsEnableInspectionMain = false;
                IsEnablePaymentMain = false;
                // Back to the first tab until a step-specific panel below selects its own.
                TabControlMainIndex = 0;                
                IsEnabledBtnPrintLicense = false;
                IsEnabledBtnPrinReceipt = false;

                // Same three cases as in SetSearchedDocument: held by this user, unclaimed (UserId
                // 0), or held by someone else.
                if (objdbmlWorkFlow != null && objdbmlWorkFlowActivityView.FirstOrDefault().UserId == SecurityInfoClient.UserId)
                {
                    if (objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetOpenStatus())
                    {
                        //Attachment Control
                        if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetPackerAttachmentElementId()).ToList().Count > 0)
                        {
                            // Attachment editing follows the attachment element right for the new
                            // step.
                            objucAttachment.EnabledControl = true;
                        }

                        //Inspection
                        if (objdbmlWorkFlow.PropertyId == CommonHardCodeFunctions.GetInspectionWorkFlowTypeId() && objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetPackerInspectionElementId()).ToList().Count > 0)
                        {
                            // Inspection panel for an inspection-type step when the inspection
                            // element right is present.
                            IsEnableInspectionMain = true;

                            EnableDisableInspectionButtonControl(true, false, false);
                            TabControlMainIndex = 1;
                        }

                        //Payment/License
                        if (objdbmlWorkFlow.PropertyId == CommonHardCodeFunctions.GetBankDetailWorkFlowTypeId() && objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetPackerLicenseAndBankDetailElementId()).ToList().Count > 0)
                        {
                            // Payment/licence panel for a bank-detail step when the licence and
                            // bank detail right is present.
                            IsEnablePaymentMain = true;

                            EnableDisableLicenseButtonControl(true, false, false);
                            TabControlMainIndex = 2;

                            if (rowPacker.LicenseNo != null && rowPacker.LicenseIssueDate != null)
                            {
                                IsEnabledBtnPrintLicense = true;
                                IsEnabledBtnPrinReceipt = true;
                            }
                        }

                        //Approval
                        if (objdbmlWorkFlow.PropertyId == CommonHardCodeFunctions.GetApproveWorkTypeFlowId())
                        {
                            // Approval step: the panel is visible, its buttons stay off, and
                            // printing depends on a saved licence number and issue date.
                            IsEnablePaymentMain = true;

                            EnableDisableLicenseButtonControl(false, false, false);
                            TabControlMainIndex = 2;

                            if (rowPacker.LicenseNo != null && rowPacker.LicenseIssueDate != null)
                            {
                                IsEnabledBtnPrintLicense = true;
                                IsEnabledBtnPrinReceipt = true;
                            }
                        }

                        //ucButtonControl Control
                        objucButtonControl.EnableDisableActions("Acceptsearch");

                    }
                    else if (objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetHoldStatus())
                    {
                        // Held record: status change actions only.
                        objucButtonControl.EnableDisableActions("holdchangestatus");
                    }
                    else
                    {
                        objucButtonControl.EnableDisableActions("submitsearch");
                    }
                }
                else if (objdbmlWorkFlowActivityView.FirstOrDefault().UserId == 0)
                {
                    // Unclaimed record: pending actions, from which it can be accepted.
                    objucButtonControl.EnableDisableActions("Pendingsearch");
                }
                else
                {
                    objucButtonControl.EnableDisableActions("Othersearch");
                }

                // The base-edit override from the button control also restores panel buttons and
                // print buttons, which the reset at the top had turned off.
                if (objucButtonControl.IsBaseEdit == true)
                {
                    objucAttachment.EnabledControl = true;
                    //Inspection
                    if (objdbmlWorkFlow != null && objdbmlWorkFlow.PropertyId == CommonHardCodeFunctions.GetInspectionWorkFlowTypeId())
                    {
                        IsEnableInspectionMain = true;

                        EnableDisableInspectionButtonControl(true, false, false);
                        TabControlMainIndex = 1;
                    }
                    //Payment/License
                    if (objdbmlWorkFlow != null && objdbmlWorkFlow.PropertyId == CommonHardCodeFunctions.GetBankDetailWorkFlowTypeId())
                    {
                        IsEnablePaymentMain = true;

                        EnableDisableLicenseButtonControl(true, false, false);
                        TabControlMainIndex = 2;

                        if (rowPacker.LicenseNo != null && rowPacker.LicenseIssueDate != null)
                        {
                            IsEnabledBtnPrintLicense = true;
                            IsEnabledBtnPrinReceipt = true;
                        }
                    }
                    //Approval
                    if (objdbmlWorkFlow != null && objdbmlWorkFlow.PropertyId == CommonHardCodeFunctions.GetApproveWorkTypeFlowId())
                    {
                        IsEnablePaymentMain = true;

                        EnableDisableLicenseButtonControl(false, false, false);
                        TabControlMainIndex = 2;

                        if (rowPacker.LicenseNo != null && rowPacker.LicenseIssueDate != null)
                        {
                            IsEnabledBtnPrintLicense = true;
                            IsEnabledBtnPrinReceipt = true;
                        }
                    }
                }
                else
                {
                    objucAttachment.EnabledControl = false;

                    //Inspection
                    if (objdbmlWorkFlow != null && objdbmlWorkFlow.PropertyId == CommonHardCodeFunctions.GetInspectionWorkFlowTypeId())
                    {
                        IsEnableInspectionMain = false;
                        TabControlMainIndex = 1;
                    }
                    //Payment/License
                    if (objdbmlWorkFlow != null && objdbmlWorkFlow.PropertyId == CommonHardCodeFunctions.GetBankDetailWorkFlowTypeId())
                    {
                        IsEnablePaymentMain = false;
                        TabControlMainIndex = 2;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(this.GetType().Assembly.GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        
        /// <summary>
        /// Header check run by oncmdSave. Each empty item adds one line, so the user sees them all
        /// in one message. The result is false if any line was added or an exception occurred.
        /// Names and locality must be filled in both fields of each pair.
        /// </summary>
        private bool CheckValidate()
        {
            bool blnFlag = true;
            string strMessage = string.Empty;

            try
            {
                if (string.IsNullOrEmpty(rowPacker.ApplicantName) || string.IsNullOrEmpty(rowPacker.ApplicantNameLL))
                {
                    strMessage += "Select Applicant's Name  \n";
                }

                // A registration number of null or 0 counts as not entered.
                if (rowPacker.ApplicantRegNo == null || rowPacker.ApplicantRegNo == 0)
                {
                    strMessage += "Select Registration No.  \n";
                    // MVVM Light delivers the "RegNo" string only to recipients registered with
                    // this token, so the view can react to the empty registration number.
                    Messenger.Default.Send<string>("RegNo", "LicenseForPackagingViewModel");
                }

                if (string.IsNullOrEmpty(rowPacker.ContactPersonName) || string.IsNullOrEmpty(rowPacker.ContactPersonNameLL))
                {
                    strMessage += "Select Contact Person's Name  \n";
                }

                if (string.IsNullOrEmpty(objucApplicantAddress.objdbmlAddressRow.Locality) || string.IsNullOrEmpty(objucApplicantAddress.objdbmlAddressRow.LocalityHindi))
                {
                    strMessage += "Select Applicant's Locality \n";
                }

                // District, tehsil, village/town and state ids of null or 0 count as not selected.
                if (objucApplicantAddress.objdbmlAddressRow.DistrictId == null || objucApplicantAddress.objdbmlAddressRow.DistrictId == 0)
                {
                    strMessage += "Select Applicant's District \n";                    
                }

                if (objucApplicantAddress.objdbmlAddressRow.TehsilId == null || objucApplicantAddress.objdbmlAddressRow.TehsilId == 0)
                {
                    strMessage += "Select Applicant's Tehsil \n";
                }

                if (objucApplicantAddress.objdbmlAddressRow.VillageTownId == null || objucApplicantAddress.objdbmlAddressRow.VillageTownId == 0)
                {
                    strMessage += "Select  Applicant's Village / Town \n";
                }

                if (objucApplicantAddress.objdbmlAddressRow.StateId == null || objucApplicantAddress.objdbmlAddressRow.StateId == 0)
                {
                    strMessage += "Select Applicant's State \n";
                }
                
                if (string.IsNullOrEmpty(rowPacker.MobileNo))
                {
                    strMessage += "Select Contact Person's Mobile No.  \n";
                }
                               
                // An empty message means every check passed.
                if (strMessage != null && strMessage != "")
                {
                    blnFlag = false;
                    commonStatic.MessageBoxInformation(strMessage);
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
        /// Runs before a submit. Only forward and approve actions are checked, and only at
        /// inspection or bank-detail steps, whose details must be complete before the record leaves
        /// the step. Other actions and step types pass.
        /// </summary>
        private bool CheckSubmitDocValidate()
        {
            bool blnFlag = true;
            string strMessage = string.Empty;

            try
            {
                // If the current step is not in the list or has no type, this lookup throws and
                // the catch makes the result false, showing the exception text.
                intWFTypeId = objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault().PropertyId.Value;
                if (ActionId == CommonHardCodeFunctions.GetForwardStatus() || ActionId == CommonHardCodeFunctions.GetApproveStatus())
                {
                    if (intWFTypeId == CommonHardCodeFunctions.GetInspectionWorkFlowTypeId())
                    {
                        // Without a record, a single generic line replaces the field checks.
                        if (rowPacker != null)
                        {
                            if (!rowPacker.InspectionDate.HasValue)
                            {
                                strMessage += "Select Inspection Date \n";
                            }
                            if (!rowPacker.InspectionTime.HasValue)
                            {
                                strMessage += "Select Inspection Time \n";
                            }
                            if (!rowPacker.InspectionEmpId.HasValue)
                            {
                                strMessage += "Select Inspect By \n";
                            }
                            
                        }
                        else
                        {
                            strMessage += "Set Inspection Details. \n";
                        }
                        
                        // The header line is added only when something was reported, and the whole
                        // text is shown once.
                        if (strMessage != null && strMessage != "")
                        {
                            blnFlag = false;
                            strMessage = "Inspection details not complete : \n" + strMessage;
                            commonStatic.MessageBoxInformation(strMessage);
                        }
                    }
                    if (intWFTypeId == CommonHardCodeFunctions.GetBankDetailWorkFlowTypeId())
                    {
                        if (rowPacker != null)
                        {
                            if (!rowPacker.PaymentDate.HasValue)
                            {
                                strMessage += "Select Payment Date \n";
                            }
                            // Only a null receipt number is reported here, while amount and
                            // licence number also reject 0.
                            if (rowPacker.PaymentReceiptNo == null)
                            {
                                strMessage += "Select Payment Receipt No. \n";
                            }
                            if (rowPacker.PaymentAmount == null || rowPacker.PaymentAmount == 0)
                            {
                                strMessage += "Select Payment Amount \n";
                            }
                            if (rowPacker.LicenseNo == null || rowPacker.LicenseNo == 0)
                            {
                                strMessage += "Select License No. \n";
                            }
                            if (!rowPacker.LicenseIssueDate.HasValue)
                            {
                                strMessage += "Select License Issue Date \n";
                            }
                            if (!rowPacker.LicenseValidityDate.HasValue)
                            {
                                strMessage += "Select License Validity Date\n";
                            }
                        }
                        else
                        {
                            strMessage += "Set Payment / License Detail. \n";
                        }
                        
                        if (strMessage != null && strMessage != "")
                        {
                            blnFlag = false;
                            strMessage = "Payment / License not complete : \n" + strMessage;
                            commonStatic.MessageBoxInformation(strMessage);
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
        /// <summary>
        /// Stamps the record and address before a save. In add mode the keys and acknowledgement id
        /// are zeroed and the creation fields set, so the insert starts without a key. In every
        /// mode the address is tied to this business process as the present address, and the record
        /// gets the current office and update user and time.
        /// </summary>
        private void SetValueDocument(int intStatusPropertyId)
        {
            try
            {
                if (IsAddHeader)
                {
                    rowPacker.PackerId = 0;
                    rowPacker.OfficeId = Common.SecurityInfoClient.OfficeId;
                    rowPacker.BPId = intBusinessProcessId;
                    rowPacker.AcknowledgementId = 0;

                    rowPacker.CreateId = SecurityInfoClient.UserId;
                    rowPacker.CreateDate = DateTime.Now;

                    objucApplicantAddress.objdbmlAddressRow.AddressId = 0;
                }
                
                // Set on every save, so an address loaded without these values is stored as this
                // process's present address.
                objucApplicantAddress.objdbmlAddressRow.BPId = intBusinessProcessId;
                objucApplicantAddress.objdbmlAddressRow.AddressTypePropId = CommonHardCodeFunctions.GetPresentAddressTypeId();
                
                rowPacker.OfficeId = SecurityInfoClient.OfficeId;
                rowPacker.UpdateId = SecurityInfoClient.UserId;
                rowPacker.UpdateDate = DateTime.Now;
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(this.GetType().Assembly.GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region Rights
        /// <summary>
        /// Header mode flags. oncmdAdd and oncmdEdit set them, oncmdSave and oncmdCancel branch on
        /// them, and save, cancel, record load and DisableControls clear them. In these paths
        /// setting one clears the other, so at most one is true.
        /// </summary>
        bool IsAddHeader = false;
        bool IsEditHeader = false;
        #endregion
        /// <summary>
        /// Called from OnNavigatedTo whenever a business process id arrives, so commands, cancel
        /// snapshots and the inspector query are recreated on each such navigation. The command
        /// properties stay null until then.
        /// </summary>
        public void InitializeCommands()
        {
            try
            {
                cmdGetPrintAck = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(oncmdGetPrintAck);            
                cmdGetData = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(oncmdGetData);
                // Fresh snapshot objects, so a cancel before any record is loaded restores empty
                // values.
                rowGlobalPacker = new dbmlPacker();
                objdbmlAddressRowTemp = new dbmlAddress();
          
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

                cmducButtonControl = new RelayCommand<object>(oncmducButtonControl);
                cmducWorkFlow = new RelayCommand<object>(oncmducWorkFlow);
                cmducAttachment = new RelayCommand<object>(oncmducAttachment);

                cmdMouseDoubleClickSearch = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(oncmdMouseDoubleClickSearch);
                cmdGDLoadSearch = new RelayCommand<RoutedEventArgs>(oncmdGDLoadSearch);

                cmdDocStatusChange = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(oncmdDocStatusChange);
                cmdSubmitDoc = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(oncmdSubmitDoc);

                cmdRCTabItemChanged = new RelayCommand<object>(oncmdRCTabItemChanged);

                cmdEditInspection = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(oncmdEditInspection);
                cmdSaveInspection = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(oncmdSaveInspection);
                cmdCancelInspection = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(oncmdCancelInspection);

                // Runs the inspector lookup query now, so the inspection panel's list is ready
                // before it is opened.
                EmployeeGetByDesignationId();
                cmdRefreshInspectorlookup = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(oncmdRefreshInspectorlookup);

                cmdEditLicense = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(oncmdEditLicense);
                cmdSaveLicense = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(oncmdSaveLicense);
                cmdCancelLicense = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(oncmdCancelLicense);
                cmdPrintLicense = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(oncmdPrintLicense);
                cmdPrintReceipt = new DevExpress.Xpf.Core.Commands.DelegateCommand<object>(oncmdPrintReceipt);

                cmdReportViewerLoad = new RelayCommand<RoutedEventArgs>(oncmdReportViewerLoad);

                cmdLostFocus = new RelayCommand<RoutedEventArgs>(oncmdLostFocus);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(this.GetType().Assembly.GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        
        #region Commands

        #region WnMSearch Command
        public RelayCommand<RoutedEventArgs> cmdGDLoadSearch { get; private set; }
        /// <summary>
        /// Captures the search window from the view's load event once and gives it the business
        /// process id, so its search is scoped to this process. Later loads are ignored.
        /// </summary>
        private void oncmdGDLoadSearch(RoutedEventArgs obj)
        {
            if (obj != null && objcwPackerSearchView == null)
            {
                objcwPackerSearchView = (cwPackerSearchView)obj.OriginalSource;
                objcwPackerSearchView.BPId = intBusinessProcessId;
            }
        }
        public ICommand cmdMouseDoubleClickSearch { get; private set; }
        /// <summary>
        /// Showing reloads the search list for the process first, so each opening shows current
        /// records.
        /// </summary>
        private void ShowWnMSearchWindow(bool blnShow)
        {
            try
            {
                if (blnShow)
                {
                    objcwPackerSearchView.PackerGetByBPId();
                    objcwPackerSearchView.ShowHandlerDialog();
                }
                else
                {
                    objcwPackerSearchView.HideHandlerDialog();
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(this.GetType().Assembly.GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Loads the record picked in the search grid. A load starts only for the grid named
        /// "grdPacker", with a focused data row (handle 0 or above) that has a PackerId value. The
        /// window is hidden in every case, including on error.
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
                        if (grdSearch.Name == "grdPacker")
                        {
                            if (grdSearch.View.FocusedRowHandle >= 0 && grdSearch.GetFocusedRowCellValue("PackerId") != null)
                            {
                                // The picked row is read from the search window's own grid, which
                                // the name check ties to the grid that raised the command.
                                dbmlPackerSearchView objdbmlPackerSearchView = (dbmlPackerSearchView)objcwPackerSearchView.grdPacker.GetFocusedRow();
                                if (objdbmlPackerSearchView != null)
                                {
                                    isBusy = true;
                                    // The load answers through PackerGetByPackerIdCompleted. The
                                    // finally below clears isBusy as soon as the request is
                                    // started, and the completion handler clears it again.
                                    Agent.PackerGetByPackerId(objdbmlPackerSearchView.PackerId, PackerGetByPackerIdCompleted);
                                }
                            }
                        }
                    }
                }
                ShowWnMSearchWindow(false);
            }
            catch (Exception ex)
            {
                ShowWnMSearchWindow(false);
                ExceptionHandleClass.MessageBoxExceptionHandle(this.GetType().Assembly.GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
                isBusy = false;
            }
        }
        #endregion


        #region Report Command
        public RelayCommand<RoutedEventArgs> cmdReportViewerLoad { get; private set; }
        /// <summary>
        /// Captures the report viewer once from its load event; the acknowledgement, licence and
        /// receipt print commands use it.
        /// </summary>
        private void oncmdReportViewerLoad(RoutedEventArgs obj)
        {
            if (obj != null && objucReportViewerView == null)
            {
                objucReportViewerView = (ucReportViewerView)obj.OriginalSource;
            }
        }
        #endregion

        # region Button Control Command

        /// <summary>
        /// Commands wired to the shared button bar, whose enabled actions are set through
        /// EnableDisableActions with a state name.
        /// </summary>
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
        /// Prepares a blank record when the first-step rights allow adding. It clears the form,
        /// puts the bar in add mode, loads the address lookups, unlocks header and address, fills
        /// the state from the user's session and the application date from the server, and resets
        /// the workflow display to the start of the process.
        /// </summary>
        private void oncmdAdd(object obj)
        {
            try
            {
                if (IsRightsForAdd())
                {
                    ClearAll();
                    TabControlMainIndex = 0;
                    objucButtonControl.EnableDisableActions("add");

                    LoadPreRequiredData();
                    
                    // Add mode decides the insert branch in oncmdSave and the clearing branch in
                    // oncmdCancel.
                    IsAddHeader = true;
                    IsEditHeader = false;
                    EnableControlRegNo = true;
                    IsEnableInspectionMain = false;
                    IsEnablePaymentMain = false;
                    EnableControl = true;

                    EnablebtnbtnPrintAck = false;

                    objucApplicantAddress.EnabledControl = true;

                    // The state defaults to the user's session state in all three forms.
                    objucApplicantAddress.objdbmlAddressRow.StateId = SecurityInfoClient.StateId;
                    objucApplicantAddress.objdbmlAddressRow.StateHindi = SecurityInfoClient.StateHindi;
                    objucApplicantAddress.objdbmlAddressRow.State = SecurityInfoClient.StateEnglish;

                    // Marks the address as newly entered rather than loaded.
                    objucApplicantAddress.blnIsSearchedAddress = false;

                    objucAttachment.EnabledControl = false;

                    // A new record has no activity yet, so the workflow control shows the process
                    // from its start.
                    objucWorkFlow.SetWorkFlowByBPId(intBusinessProcessId);

                    rowPacker.ApplicationDate = Agent.GetServerDate();

                    // Sends the "ApplicantName" string to recipients registered with this token.
                    Messenger.Default.Send<string>("ApplicantName", "LicenseForPackagingViewModel");                    
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(this.GetType().Assembly.GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Switches the loaded record into header edit when the user has the header element right
        /// at its current step. While the record is at an inspection-type step, editing is refused
        /// without a message.
        /// </summary>
        private void oncmdEdit(object obj)
        {
            try
            {
                if (objdbmlBPWFElementLinkView.ToList().Where(itm => itm.ElementId == CommonHardCodeFunctions.GetPackerHeaderElementId()).ToList().Count > 0)
                {
                    dbmlWorkFlow objdbmlWorkFlow = this.objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault();
                    if (objdbmlWorkFlow.PropertyId == CommonHardCodeFunctions.GetInspectionWorkFlowTypeId()) return;
                    
                    // The bar goes into edit mode, and oncmdSave then takes the EditSaveFunction
                    // branch because IsEditHeader is set.
                    objucButtonControl.EnableDisableActions("edit");

                    IsAddHeader = false;
                    IsEditHeader = true;
                    EnableControl = true;
                    objucApplicantAddress.EnabledControl = true;

                    Messenger.Default.Send<string>("ApplicantName", "LicenseForPackagingViewModel");                    
                }                
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(this.GetType().Assembly.GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// After confirmation, deletes the record last loaded from the server
        /// (objreturndbmlPacker), not whatever rowPacker holds. The call returns its status
        /// directly, and success clears the form.
        /// </summary>
        private void oncmdDelete(object obj)
        {
            try
            {
                if (commonStatic.MessageBoxConfirmation("Do you want to Delete.") == System.Windows.MessageBoxResult.Yes)
                {
                    isBusy = true;
                    intPKPackerId = objreturndbmlPacker.objdbmlPacker.FirstOrDefault().PackerId;
                    returndbmlStatus objreturndbmlStatus = Agent.PackerDelete(intPKPackerId);
                    if (objreturndbmlStatus.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                    {
                        objucButtonControl.EnableDisableActions("delete");
                        ClearAll();
                        isBusy = false;
                        commonStatic.MessageBoxInformation("Delete Successfully!");
                    }
                    else
                    {
                        isBusy = false;
                        commonStatic.MessageBoxError(objreturndbmlStatus.objdbmlStatus.Status);
                    }
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(this.GetType().Assembly.GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Validates the header, asks for confirmation, then inserts in add mode or hands over to
        /// EditSaveFunction in edit mode. With neither flag set, nothing is saved.
        /// </summary>
        private void oncmdSave(object obj)
        {
            try
            {
                if (CheckValidate())
                {
                    returndbmlPacker objreturndbmlPacker = new returndbmlPacker();
                    ObservableCollection<dbmlPacker> objdbmlPacker = new ObservableCollection<dbmlPacker>();
                    ObservableCollection<dbmlAddress> objdbmlAddress = new ObservableCollection<dbmlAddress>();
                    if (commonStatic.MessageBoxConfirmation("Do You Want to Save") == System.Windows.MessageBoxResult.Yes)
                    {
                        if (IsAddHeader)
                        {
                            isBusy = true;

                            SetValueDocument(CommonHardCodeFunctions.GetOpenStatus());

                            objdbmlPacker.Add(rowPacker);
                            objdbmlAddress.Add(objucApplicantAddress.objdbmlAddressRow);

                            objreturndbmlPacker.objdbmlPacker = objdbmlPacker;
                            objreturndbmlPacker.objdbmlAddress = objdbmlAddress;                            

                            // The insert returns its result directly. On success its objPKTable
                            // carries the new key.
                            returndbmlPacker objreturndbmlPackerInsert = Agent.PackerInsert(objreturndbmlPacker);

                            if (objreturndbmlPackerInsert.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                            {
                                // isBusy stays set on success; the completion handler of the
                                // reload below clears it.
                                IsAddHeader = IsEditHeader = false;
                                EnableControlRegNo = false;                                
                                
                                objucButtonControl.EnableDisableActions("save");

                                commonStatic.MessageBoxInformation("Data Saved Successfully!");
                                // The new key becomes intPKPackerId, so later edit saves reload
                                // this record.
                                intPKPackerId = objreturndbmlPackerInsert.objPKTable.PKTableId;

                                Agent.PackerGetByPackerId(intPKPackerId, PackerGetByPackerIdCompleted);
                            }
                            else
                            {
                                isBusy = false;
                                commonStatic.MessageBoxError(objreturndbmlPackerInsert.objdbmlStatus.Status);
                            }
                        }
                        else if (IsEditHeader)
                        {
                            EditSaveFunction();                                                        
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(this.GetType().Assembly.GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Undoes the current header mode. The add branch clears both flags first, so at most one
        /// branch runs.
        /// </summary>
        private void oncmdCancel(object obj)
        {
            try
            {
                // Cancelling an add discards the entry and returns the form to its locked, empty
                // state.
                if (IsAddHeader)
                {
                    ClearAll();
                    EnablebtnbtnPrintAck = false;
                    objucButtonControl.EnableDisableActions("addcancel");

                    EnableControlRegNo = false;
                    IsAddHeader = false;
                    IsEditHeader = false;
                    EnableControl = false;                    
                    objucApplicantAddress.EnabledControl = false;
                }
                // Cancelling an edit restores header and address from the snapshots set up when
                // the record was loaded.
                if (IsEditHeader)
                {
                    objucButtonControl.EnableDisableActions("editcancel");

                    IsAddHeader = false;
                    IsEditHeader = false;
                    IsAddHeader = false;
                    IsEditHeader = false;
                    EnableControl = false;
                    objucApplicantAddress.EnabledControl = false;

                    objucApplicantAddress.blnIsSearchedAddress = true;

                    GeneralColl<dbmlPacker>.CopyObject(rowGlobalPacker, rowPacker);
                    GeneralColl<dbmlAddress>.CopyObject(objdbmlAddressRowTemp, objucApplicantAddress.objdbmlAddressRow);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(this.GetType().Assembly.GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        private void oncmdSearch(object obj)
        {
            try
            {                
                ShowWnMSearchWindow(true);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(this.GetType().Assembly.GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Claims or gives up the record at its current step. An unclaimed pending or
        /// revert-pending row can be accepted; an Open row held by this user can be released. In
        /// any other state nothing happens.
        /// </summary>
        private void oncmdAccept(object obj)
        {
            try
            {
                // This local collection shadows the field and is the payload sent to the service;
                // the current rows are read through this.objdbmlWorkFlowActivityView.
                ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView = new ObservableCollection<dbmlWorkFlowActivityView>();
                dbmlWorkFlowActivityView row = new dbmlWorkFlowActivityView();
                dbmlWorkFlowActivityView rowPending = new dbmlWorkFlowActivityView();
                // Both rows start from the current activity row and are then changed for their own
                // role.
                GeneralColl<dbmlWorkFlowActivityView>.CopyObject(this.objdbmlWorkFlowActivityView.FirstOrDefault(), row);
                GeneralColl<dbmlWorkFlowActivityView>.CopyObject(this.objdbmlWorkFlowActivityView.FirstOrDefault(), rowPending);

                // Revert-pending is accepted like pending, so a record sent back by a revert can
                // be claimed the same way.
                if ((this.objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetPendingStatus() || this.objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetRevertPendingStatus()) && this.objdbmlWorkFlowActivityView.FirstOrDefault().UserId == 0)
                {
                    if (commonStatic.MessageBoxConfirmation("Do You Want to Accept?") == System.Windows.MessageBoxResult.Yes)
                    {
                        strSubmitOperation = "accept";
                        // Accept keeps the copied row's ids and sends it through
                        // WorkFlowActivityEdit, turning the existing row into Open held by this
                        // user.
                        row.OfficeId = SecurityInfoClient.OfficeId;
                        row.ActivityPropId = CommonHardCodeFunctions.GetAcceptActivityId();
                        row.StatusPropertyId = CommonHardCodeFunctions.GetOpenStatus();
                        row.Active = true;
                        row.UserId = SecurityInfoClient.UserId;

                        objdbmlWorkFlowActivityView.Add(row);

                        AgentCommon.WorkFlowActivityEdit(objdbmlWorkFlowActivityView, WorkFlowActivityEditCompleted);
                    }
                }
                else if (this.objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId == CommonHardCodeFunctions.GetOpenStatus() && this.objdbmlWorkFlowActivityView.FirstOrDefault().UserId == SecurityInfoClient.UserId)
                {
                    if (commonStatic.MessageBoxConfirmation("Do You Want to Release?") == System.Windows.MessageBoxResult.Yes)
                    {
                        // Release writes two new rows (their ids zeroed).
                        strSubmitOperation = "release";

                        // The first row is an inactive release entry for this user. The second is
                        // an active pending row with UserId 0, which returns the record to the
                        // unclaimed pool at the same step.
                        row.WorkFlowActivityId = 0;
                        row.AuditId = 0;
                        row.OfficeId = SecurityInfoClient.OfficeId;
                        row.ActivityPropId = CommonHardCodeFunctions.GetReleaseActivityId();
                        row.StatusPropertyId = CommonHardCodeFunctions.GetReleaseStatus();
                        row.Active = false;
                        row.UserId = SecurityInfoClient.UserId;

                        rowPending.WorkFlowActivityId = 0;
                        rowPending.AuditId = 0;
                        rowPending.OfficeId = SecurityInfoClient.OfficeId;
                        rowPending.ActivityPropId = CommonHardCodeFunctions.GetPendingActivityId();
                        rowPending.StatusPropertyId = CommonHardCodeFunctions.GetPendingStatus();
                        rowPending.Active = true;
                        rowPending.UserId = 0;

                        objdbmlWorkFlowActivityView.Add(row);
                        objdbmlWorkFlowActivityView.Add(rowPending);

                        AgentCommon.WorkFlowActivityInsert(objdbmlWorkFlowActivityView, WorkFlowActivityInsertCompleted);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(this.GetType().Assembly.GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Opens the change-status window with the hold action list and cleared choice and remark;
        /// oncmdDocStatusChange does the write.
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
                ExceptionHandleClass.MessageBoxExceptionHandle(this.GetType().Assembly.GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Opens the submit window for the record's current step. It records the step's Sequence
        /// for BindWorkFlow, refuses while that step's inspection or licence panel is being edited,
        /// picks the action list by step type, clears target and remark, then selects the first
        /// action.
        /// </summary>
        private void oncmdSubmit(object obj)
        {
            try
            {
                // These lookups assume the current step is in the list with Sequence and
                // PropertyId set; otherwise the handler reports the exception and no window opens.
                intWFSequence = objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault().Sequence.Value;
                int intWFTypeIdTemp = objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault().PropertyId.Value;

                if (intWFTypeIdTemp == CommonHardCodeFunctions.GetInspectionWorkFlowTypeId())
                {
                    // Unsaved inspection edits would not go into the submit, so submitting waits
                    // until they are saved or cancelled.
                    if (EnableControlInspection == true)
                    {
                        commonStatic.MessageBoxInformation("Inspection details is in edit mode.");
                        return;
                    }
                }
                if (intWFTypeIdTemp == CommonHardCodeFunctions.GetBankDetailWorkFlowTypeId())
                {
                    if (EnableControlLicense == true)
                    {
                        commonStatic.MessageBoxInformation("Payment and License details is in edit mode.");
                        return;
                    }
                }                

                // Create and approval steps have their own action lists; every other step type
                // uses the general list.
                if (intWFTypeIdTemp == CommonHardCodeFunctions.GetCreateWorkFlowTypeId())
                {
                    lstActivityStatus = CommonHardCodeFunctions.GetActivityStatusListCreate();
                }
                else if (intWFTypeIdTemp == CommonHardCodeFunctions.GetApproveWorkTypeFlowId())
                {
                    lstActivityStatus = CommonHardCodeFunctions.GetActivityStatusListApprove();
                }
                else
                {
                    lstActivityStatus = CommonHardCodeFunctions.GetActivityStatusList();
                }

                // Cleared before ActionId is assigned, because the ActionId setter runs
                // BindWorkFlow, which may preselect a target that must not then be overwritten.
                WorkFlowId = null;
                Remark = null;

                // Selecting the first action runs BindWorkFlow through the setter, so the target
                // list is ready when the window appears.
                ActionId = lstActivityStatus.FirstOrDefault().StatusId;

                ShowSubmitWindow(true);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(this.GetType().Assembly.GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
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
                ExceptionHandleClass.MessageBoxExceptionHandle(this.GetType().Assembly.GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
       
        #endregion

        #region Submit Command

        public ICommand cmdSubmitDoc { get; private set; }
        /// <summary>
        /// Shows or hides the submit window captured through cmducAttachment.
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
                ExceptionHandleClass.MessageBoxExceptionHandle(this.GetType().Assembly.GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Writes the submit chosen in the window. It requires an action, passes
        /// CheckSubmitDocValidate, and for revert also requires a target step. It then inserts
        /// either a closing row plus a pending row for the target step, or a single row that stays
        /// at the current step.
        /// </summary>
        private void oncmdSubmitDoc(object obj)
        {
            try
            {
                if (ActionId != null && ActionId != null && ActionId != 0)
                {
                    if (CheckSubmitDocValidate())
                    {
                        // A revert with no target step (null or 0) is refused.
                        if (ActionId == CommonHardCodeFunctions.GetRevertStatus() && ((WorkFlowId == null) || (WorkFlowId != null && WorkFlowId == 0)))
                        {
                            commonStatic.MessageBoxInformation("Select WorkFlow");
                        }
                        else
                        {
                            ObservableCollection<dbmlWorkFlowActivityView> tbldocactivity = new ObservableCollection<dbmlWorkFlowActivityView>();
                            dbmlWorkFlowActivityView row = new dbmlWorkFlowActivityView();
                            dbmlWorkFlowActivityView rowPending = new dbmlWorkFlowActivityView();

                            // Both rows start from the current activity row.
                            GeneralColl<dbmlWorkFlowActivityView>.CopyObject(this.objdbmlWorkFlowActivityView.FirstOrDefault(), row);
                            GeneralColl<dbmlWorkFlowActivityView>.CopyObject(this.objdbmlWorkFlowActivityView.FirstOrDefault(), rowPending);

                            // Two rows are written when the action moves the record and it is not
                            // at the last step, or for any revert. Example with Sequences 1, 2, 3:
                            // forward from 2 writes a closed submit row plus a pending row at step
                            // 3. Approve at step 3 or reject at any step writes a single active
                            // row with that status.
                            if ((ActionId != CommonHardCodeFunctions.GetRejectStatus() && (this.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId != objdbmlWorkFlow.Where(itm => itm.Sequence == objdbmlWorkFlow.Max(seq => seq.Sequence)).FirstOrDefault().WorkFlowId))
                                || ActionId == CommonHardCodeFunctions.GetRevertStatus())
                            {
                                row.WorkFlowActivityId = 0;
                                row.AuditId = 0;
                                row.OfficeId = SecurityInfoClient.OfficeId;
                                row.ActivityPropId = CommonHardCodeFunctions.GetSubmitActivityId();
                                // The closing row records which step the record was sent to.
                                row.StatusWorkflowId = WorkFlowId;
                                row.StatusPropertyId = ActionId.Value;
                                row.Active = false;
                                row.UserId = SecurityInfoClient.UserId;
                                row.Remark = Remark;

                                rowPending.WorkFlowActivityId = 0;
                                rowPending.AuditId = 0;
                                rowPending.OfficeId = SecurityInfoClient.OfficeId;
                                rowPending.ActivityPropId = CommonHardCodeFunctions.GetPendingActivityId();
                                // The pending row carries the record to the target step, so a
                                // target must be set on this path.
                                rowPending.WorkFlowId = WorkFlowId.Value;
                                rowPending.StatusWorkflowId = WorkFlowId;
                                // A distinct revert-pending status marks records sent back;
                                // oncmdAccept accepts both statuses.
                                if (ActionId == CommonHardCodeFunctions.GetRevertStatus())
                                {
                                    rowPending.StatusPropertyId = CommonHardCodeFunctions.GetRevertPendingStatus();
                                }
                                else
                                {
                                    rowPending.StatusPropertyId = CommonHardCodeFunctions.GetPendingStatus();
                                }
                                rowPending.Active = true;
                                // The pending row is unassigned (UserId 0) and remembers who sent
                                // it in PriorUserId.
                                rowPending.PriorUserId = SecurityInfoClient.UserId;
                                rowPending.UserId = 0;
                                rowPending.Remark = Remark;

                                tbldocactivity.Add(row);
                                tbldocactivity.Add(rowPending);
                            }
                            else
                            {
                                // At the last step, or on reject, a single active row holds the
                                // chosen status at the current step.
                                row.WorkFlowActivityId = 0;
                                row.AuditId = 0;
                                row.OfficeId = SecurityInfoClient.OfficeId;
                                row.ActivityPropId = CommonHardCodeFunctions.GetSubmitActivityId();
                                row.StatusPropertyId = ActionId.Value;
                                row.Active = true;
                                row.UserId = SecurityInfoClient.UserId;
                                row.Remark = Remark;

                                tbldocactivity.Add(row);
                            }

                            // Tells WorkFlowActivityInsertCompleted to run the submit branch.
                            strSubmitOperation = "submit";

                            AgentCommon.WorkFlowActivityInsert(tbldocactivity, WorkFlowActivityInsertCompleted);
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
                ExceptionHandleClass.MessageBoxExceptionHandle(this.GetType().Assembly.GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region Change Status Command

        public ICommand cmdDocStatusChange { get; private set; }
        /// <summary>
        /// Shows or hides the change-status window captured through cmducAttachment.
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
                ExceptionHandleClass.MessageBoxExceptionHandle(this.GetType().Assembly.GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Writes a status change, such as putting the record on hold. A non-blank remark is
        /// required, and the status changes only when one was picked. Like EditSaveFunction it
        /// stamps the current activity row itself, because the variable refers to the same
        /// collection, and then inserts that collection.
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
                    if (HoldActionId != null && HoldActionId != 0) objdbmlWorkFlowActivityViewTemp.FirstOrDefault().StatusPropertyId = HoldActionId.Value;

                    objdbmlWorkFlowActivityViewTemp.FirstOrDefault().Active = true;
                    objdbmlWorkFlowActivityViewTemp.FirstOrDefault().UserId = SecurityInfoClient.UserId;
                    objdbmlWorkFlowActivityViewTemp.FirstOrDefault().Remark = HoldRemark;

                    // Tells WorkFlowActivityInsertCompleted to run the change-status branch.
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
                ExceptionHandleClass.MessageBoxExceptionHandle(this.GetType().Assembly.GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #endregion

        #region User Control

        #region ButtonControl Command
        public RelayCommand<object> cmducButtonControl { get; private set; }
        /// <summary>
        /// Captures the button bar once and sets it up for the process with step 0, since no
        /// workflow step is known yet; WorkFlowGetByBPIdCompleted sets it up again for the first
        /// step.
        /// </summary>
        private void oncmducButtonControl(object obj)
        {
            if (obj != null && objucButtonControl == null)
            {
                objucButtonControl = (ucButtonControl)obj;
                objucButtonControl.EnableDisableActionsPageLoad(intBusinessProcessId, 0);
            }
        }
        #endregion

        #region ucWorkFlow Command
        public RelayCommand<object> cmducWorkFlow { get; private set; }
        /// <summary>
        /// Captures the workflow control once and shows the process's workflow before any record is
        /// loaded.
        /// </summary>
        private void oncmducWorkFlow(object obj)
        {
            if (obj != null && objucWorkFlow == null)
            {
                objucWorkFlow = (ucWorkFlow)obj;
                objucWorkFlow.SetWorkFlowByBPId(intBusinessProcessId);
            }
        }
        #endregion

        #region ucAttachment Command
        public RelayCommand<object> cmducAttachment { get; private set; }

        /// <summary>
        /// Shared load handler for several controls. Each is captured once by type, and the address
        /// only when its name is "ucApplicantAddress". Once the attachment and address controls are
        /// both present, the first call fetches the workflow steps, and a record requested through
        /// navigation is loaded.
        /// </summary>
        private void oncmducAttachment(object obj)
        {
            try
            {
                if (obj != null)
                {
                    if (obj is ucAttachment && objucAttachment == null)
                    {
                        objucAttachment = (ucAttachment)obj;
                        objucAttachment.LoadDocuments(intBusinessProcessId);
                    }

                    if (obj is ucTrack && objucTrack == null)
                    {
                        objucTrack = (ucTrack)obj;                        
                    }
                    
                    //ucAddress
                    if (obj is ucPresentAddress)
                    {
                        if (((ucPresentAddress)obj).Name == "ucApplicantAddress" && objucApplicantAddress == null)
                        {
                            objucApplicantAddress = (ucPresentAddress)obj;
                        }
                    }

                    //SubmitWindow
                    if (obj is ucSubmitWindow && objucSubmitWindow == null)
                    {
                        objucSubmitWindow = (ucSubmitWindow)obj;
                    }

                    //ChangeStatus
                    if (obj is ucChangeStatusWindow && objucChangeStatusWindow == null)
                    {
                        objucChangeStatusWindow = (ucChangeStatusWindow)obj;
                    }

                    if (objucAttachment != null && objucApplicantAddress != null && objucAttachment != null)
                    {
                        // The empty placeholder makes later calls skip this fetch while the reply
                        // is still pending.
                        if (objdbmlWorkFlow == null)
                        {
                            objdbmlWorkFlow = new ObservableCollection<dbmlWorkFlow>();
                            Agent.WorkFlowGetByBPId(intBusinessProcessId, WorkFlowGetByBPIdCompleted);
                        }
                        
                        // The navigation record is loaded here rather than in OnNavigatedTo
                        // because applying it needs these controls. Resetting the id to zero stops
                        // later control loads from loading it again.
                        if (intNavPKPackerId > 0)
                        {
                            isBusy = true;
                            Agent.PackerGetByPackerId(intNavPKPackerId, PackerGetByPackerIdCompleted);
                            intNavPKPackerId = 0;
                        }
                    }                   
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(this.GetType().Assembly.GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region RC TabItemChanged
        public RelayCommand<object> cmdRCTabItemChanged { get; private set; }
        /// <summary>
        /// Track data is loaded only when the track tab is selected and a record has been loaded,
        /// and it is fetched again on each such selection.
        /// </summary>
        private void oncmdRCTabItemChanged(object obj)
        {
            if (obj != null && obj is DXTabControl)
            {
                DXTabControl tabpg = obj as DXTabControl;
                DXTabItem item = (DXTabItem)tabpg.SelectedItem;

                if (item.Name == "dxTabItmTrack")
                {
                    if (objreturndbmlPacker != null && objreturndbmlPacker.objdbmlPacker != null && objreturndbmlPacker.objdbmlPacker.Count > 0)
                    {
                        objucTrack.LoadData(intBusinessProcessId, objreturndbmlPacker.objdbmlPacker.FirstOrDefault().PackerId);
                    }
                }
            }
        }
        #endregion
        #endregion
        #endregion

        #region Load Data & Worklfow Initialization

        /// <summary>
        /// Stores the document types linked to the process on success; otherwise it shows the
        /// server's message and clears isBusy.
        /// </summary>
        void DocumentTypeLinkGetByBusinessProcessIdCompleted(object sender, DocumentTypeLinkGetByBusinessProcessIdCompletedEventArgs e)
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
                ExceptionHandleClass.MessageBoxExceptionHandle(this.GetType().Assembly.GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Stores the process's workflow steps, then takes the step with the lowest Sequence as the
        /// starting step. Its element rights become both the current and the add rights, and the
        /// button bar is set up for it. Example: with Sequences 1, 2, 3, the rights of step 1 are
        /// used.
        /// </summary>
        void WorkFlowGetByBPIdCompleted(object sender, WorkFlowGetByBPIdCompletedEventArgs e)
        {
            try
            {
                int intWorkFlowId;
                returndbmlWorkFlow objreturndbmlWorkFlow = e.Result;
                if (objreturndbmlWorkFlow != null && objreturndbmlWorkFlow.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                {
                    objdbmlWorkFlow = objreturndbmlWorkFlow.objdbmlWorkFlow;
                    if (objreturndbmlWorkFlow.objdbmlWorkFlow != null && objreturndbmlWorkFlow.objdbmlWorkFlow.Count > 0)
                    {
                        intWorkFlowId = objreturndbmlWorkFlow.objdbmlWorkFlow.Where(lstRow => lstRow.Sequence == objreturndbmlWorkFlow.objdbmlWorkFlow.Min(itm => itm.Sequence)).FirstOrDefault().WorkFlowId;

                        // The rights call returns its result directly, so the rights are in place
                        // before the button bar is set up.
                        returndbmlBPWFElementLinkView objreturndbmlBPWFElementLinkView = Agent.ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(intBusinessProcessId, intWorkFlowId);

                        objucButtonControl.EnableDisableActionsPageLoad(intBusinessProcessId, intWorkFlowId);

                        if (objreturndbmlBPWFElementLinkView != null && objreturndbmlBPWFElementLinkView.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                        {
                            objdbmlBPWFElementLinkView = objreturndbmlBPWFElementLinkView.objdbmlBPWFElementLinkView;
                            // Both fields get the same collection. Later record loads replace only
                            // objdbmlBPWFElementLinkView, so the add rights stay those of the
                            // first step.
                            objdbmlBPWFElementLinkViewForAdd = objreturndbmlBPWFElementLinkView.objdbmlBPWFElementLinkView;
                        }
                        else
                        {
                            isBusy = false;
                            commonStatic.MessageBoxError(objreturndbmlBPWFElementLinkView.objdbmlStatus.Status);
                        }
                        // A packer that arrived before the steps was set up without them, and its
                        // rights were just replaced, so it is loaded again against them.
                        if (objreturndbmlPacker != null)
                        {
                            Agent.PackerGetByPackerId(objreturndbmlPacker.objdbmlPacker.FirstOrDefault().PackerId, PackerGetByPackerIdCompleted);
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
                ExceptionHandleClass.MessageBoxExceptionHandle(this.GetType().Assembly.GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #endregion

        #region Completed Event
        /// <summary>
        /// Shared completion for the submit, release and status change inserts. On success it takes
        /// the server's activity rows as current and refreshes the rights for the new step before
        /// DisableControls and the per-operation updates, because SetRightsAfterChangeStatus reads
        /// those rights. An unknown tag only refreshes and locks.
        /// </summary>
        void WorkFlowActivityInsertCompleted(object sender, WorkFlowActivityInsertCompletedEventArgs e)
        {
            try
            {
                returndbmlWorkFlowActivity objreturndbmlWorkFlowActivity = e.Result;
                if (objreturndbmlWorkFlowActivity != null && objreturndbmlWorkFlowActivity.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                {
                    objdbmlWorkFlowActivityView = objreturndbmlWorkFlowActivity.objdbmlWorkFlowActivity;

                    RefreshWorkFlowElementLink();

                    DisableControls();

                    if (objdbmlWorkFlowActivityView != null)
                    {
                        // The tag was set by the command that started the insert; accept uses
                        // WorkFlowActivityEditCompleted instead.
                        switch (strSubmitOperation.ToLower())
                        {
                            case "submit":
                                ShowSubmitWindow(false);                                
                                objucButtonControl.EnableDisableActions("submit");
                                // The workflow control is moved to the row's new step, status and
                                // holder.
                                objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(intBusinessProcessId, objdbmlWorkFlowActivityView.FirstOrDefault().DocId, objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId, objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId, objdbmlWorkFlowActivityView.FirstOrDefault().UserId);
                                commonStatic.MessageBoxInformation("Application Submitted Successfully!");
                                SetRightsAfterChangeStatus();
                                break;
                            case "changestatus":
                                ShowChangeStatusWindow(false);
                                // The bar state depends on whether the new status is hold.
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
                                // After release the record is unclaimed again, and the rights
                                // recomputation shows it as pending.
                                objucButtonControl.EnableDisableActions("release");
                                objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(intBusinessProcessId, objdbmlWorkFlowActivityView.FirstOrDefault().DocId, objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId, objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId, objdbmlWorkFlowActivityView.FirstOrDefault().UserId);
                                commonStatic.MessageBoxInformation("Application Released Successfully!");
                                SetRightsAfterChangeStatus();
                                break;
                            default:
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
                ExceptionHandleClass.MessageBoxExceptionHandle(this.GetType().Assembly.GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Completion of accept. On success the server's rows become current, the bar goes into its
        /// accepted state, and, when rows came back, rights, the workflow display and panel states
        /// are refreshed for this user as the holder.
        /// </summary>
        void WorkFlowActivityEditCompleted(object sender, WorkFlowActivityEditCompletedEventArgs e)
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
                        objucWorkFlow.SetWorkFlowByBPIdDocIdWorkFlowIdDocStatusIdUserId(intBusinessProcessId, objdbmlWorkFlowActivityView.FirstOrDefault().DocId, objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId, objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId, objdbmlWorkFlowActivityView.FirstOrDefault().UserId);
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
                ExceptionHandleClass.MessageBoxExceptionHandle(this.GetType().Assembly.GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        
        /// <summary>
        /// Completion of the record loads started in this class. It keeps the result in
        /// objreturndbmlPacker and sets up the button bar and element rights for the record's
        /// current step, taken from its first activity row. It then clears isBusy and applies the
        /// record through SetSearchedDocument; rights come first because SetSearchedDocument checks
        /// them.
        /// </summary>
        void PackerGetByPackerIdCompleted(object sender, PackerGetByPackerIdCompletedEventArgs e)
        {
            try
            {
                returndbmlPacker objreturndbmlPacker = e.Result;
                if (objreturndbmlPacker != null && objreturndbmlPacker.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                {
                    this.objreturndbmlPacker = objreturndbmlPacker;

                    objucButtonControl.EnableDisableActionsPageLoad(intBusinessProcessId, objreturndbmlPacker.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId);

                    returndbmlBPWFElementLinkView objreturndbmlBPWFElementLinkView = Agent.ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(intBusinessProcessId, objreturndbmlPacker.objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId);
                    if (objreturndbmlBPWFElementLinkView != null && objreturndbmlBPWFElementLinkView.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                    {
                        objdbmlBPWFElementLinkView = objreturndbmlBPWFElementLinkView.objdbmlBPWFElementLinkView;
                    }
                    else
                    {
                        // On a rights failure the message is shown and the record is still applied
                        // with the previous rights.
                        commonStatic.MessageBoxError(objreturndbmlBPWFElementLinkView.objdbmlStatus.Status);
                    }
                    isBusy = false;
                    SetSearchedDocument();
                }
                else
                {
                    isBusy = false;
                    commonStatic.MessageBoxError(objreturndbmlPacker.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(this.GetType().Assembly.GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Makes a loaded record the basis of a new one. Header and address are taken from it with
        /// acknowledgement, reference and status cleared, LinkId set to the loaded PackerId, and
        /// the address id zeroed, matching the zeroed keys of add mode.
        /// </summary>
        void ActivePackerGetByPackerIdCompleted(object sender, PackerGetByPackerIdCompletedEventArgs e)
        {
            try
            {
                returndbmlPacker objreturndbmlPacker = e.Result;
                if (objreturndbmlPacker != null && objreturndbmlPacker.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                {
                    AddSettings();

                    this.objreturndbmlPacker = objreturndbmlPacker;

                    GeneralColl<dbmlPacker>.CopyObject(this.objreturndbmlPacker.objdbmlPacker.FirstOrDefault(), rowPacker);

                    rowPacker.AcknowledgementId = 0;

                    rowPacker.AcknowledgementId = 0;
                    rowPacker.LinkId = this.objreturndbmlPacker.objdbmlPacker.FirstOrDefault().PackerId;
                    rowPacker.RefPackerId = 0;
                    rowPacker.StatusPropertyId = 0;

                    objucApplicantAddress.blnIsSearchedAddress = true;

                    // The present address is taken only when the loaded record has one; otherwise
                    // the address control keeps its current row.
                    if (this.objreturndbmlPacker.objdbmlAddress.Where(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetPresentAddressTypeId()).FirstOrDefault() != null)
                    {
                        objucApplicantAddress.objdbmlAddressRow = this.objreturndbmlPacker.objdbmlAddress.Where(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetPresentAddressTypeId()).FirstOrDefault();
                        objucApplicantAddress.objdbmlAddressRow.AddressId = 0;
                    }
                }
                else
                {
                    isBusy = false;
                    commonStatic.MessageBoxError(objreturndbmlPacker.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(this.GetType().Assembly.GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region DayChange

        /// <summary>
        /// Enables the inspection panel; the rights methods and the inspection edit command set it.
        /// </summary>
        public bool IsEnableInspectionMain
        {
            get { return _IsEnableInspectionMain; }
            set
            {
                _IsEnableInspectionMain = value;
                this.RaisePropertyChanged("IsEnableInspectionMain");
            }
        }
        bool _IsEnableInspectionMain = false;

        public bool IsEnabledBtnEditInspection
        {
            get { return _IsEnabledBtnEditInspection; }
            set
            {
                _IsEnabledBtnEditInspection = value;
                this.RaisePropertyChanged("IsEnabledBtnEditInspection");
            }
        }
        bool _IsEnabledBtnEditInspection = false;

        public bool IsEnabledBtnSaveInspection
        {
            get { return _IsEnabledBtnSaveInspection; }
            set
            {
                _IsEnabledBtnSaveInspection = value;
                this.RaisePropertyChanged("IsEnabledBtnSaveInspection");
            }
        }
        bool _IsEnabledBtnSaveInspection = false;

        public bool IsEnabledBtnCancelInspection
        {
            get { return _IsEnabledBtnCancelInspection; }
            set
            {
                _IsEnabledBtnCancelInspection = value;
                this.RaisePropertyChanged("IsEnabledBtnCancelInspection");
            }
        }
        bool _IsEnabledBtnCancelInspection = false;

        /// <summary>
        /// True while inspection details are being edited. EditSaveFunction clears it, and
        /// oncmdSubmit refuses to submit an inspection step while it is set.
        /// </summary>
        public bool EnableControlInspection
        {
            get { return _EnableControlInspection; }
            set
            {
                _EnableControlInspection = value;
                this.RaisePropertyChanged("EnableControlInspection");
            }
        }
        bool _EnableControlInspection = false;

        /// <summary>
        /// Sets the inspection panel's Edit, Save and Cancel buttons. (true, false, false) is view
        /// mode and (false, true, true) is edit mode.
        /// </summary>
        private void EnableDisableInspectionButtonControl(bool blnEdit, bool blnSave, bool blnCancel)
        {
            IsEnabledBtnEditInspection = blnEdit;
            IsEnabledBtnSaveInspection = blnSave;
            IsEnabledBtnCancelInspection = blnCancel;
        }
        /// <summary>
        /// Inspection check run before an inspection save. Unlike the submit check, an inspector id
        /// of 0 is also rejected. With no record the check passes.
        /// </summary>
        private bool CheckInspectionValidate()
        {
            bool blnFlag = true;
            string strMessage = string.Empty;

            try
            {
                if (rowPacker != null)
                {
                    if (!rowPacker.InspectionDate.HasValue)
                    {
                        strMessage += "Select Inspection Date \n";
                    }
                    if (!rowPacker.InspectionTime.HasValue)
                    {
                        strMessage += "Select Inspection Time \n";
                    }
                    if (rowPacker.InspectionEmpId == null || rowPacker.InspectionEmpId == 0)
                    {
                        strMessage += "Select Inspect By \n";
                    }
                }                

                if (strMessage != null && strMessage != "")
                {
                    blnFlag = false;
                    commonStatic.MessageBoxInformation(strMessage);
                }
            }
            catch (Exception ex)
            {
                blnFlag = false;
                commonStatic.MessageBoxInformation(ex.Message);
            }
            return blnFlag;
        }

        public ICommand cmdEditInspection { get; private set; }

        public ICommand cmdSaveInspection { get; private set; }

        public ICommand cmdCancelInspection { get; private set; }

        /// <summary>
        /// Starts inspection editing. It takes a fresh snapshot for cancel, unlocks the panel,
        /// switches its buttons to save/cancel, and defaults an empty inspection date to today.
        /// </summary>
        private void oncmdEditInspection(object obj)
        {
            try
            {
                rowGlobalPacker = new dbmlPacker();

                IsEnableInspectionMain = true;

                EnableControlInspection = true;

                EnableDisableInspectionButtonControl(false, true, true);

                GeneralColl<dbmlPacker>.CopyObject(rowPacker, rowGlobalPacker);
                if (!rowPacker.InspectionDate.HasValue)
                {
                    rowPacker.InspectionDate = DateTime.Now.Date;
                }
                // Sends the "InspectionDate" string to recipients registered with this token.
                Messenger.Default.Send("InspectionDate", "LicenseForPackagingViewModel");
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(this.GetType().Assembly.GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// The inspection fields are part of the packer record, so saving them goes through the
        /// full record edit in EditSaveFunction.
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
                ExceptionHandleClass.MessageBoxExceptionHandle(this.GetType().Assembly.GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Leaves edit mode and restores the record from the snapshot taken when editing started.
        /// </summary>
        private void oncmdCancelInspection(object obj)
        {
            try
            {
                EnableControlInspection = false;

                EnableDisableInspectionButtonControl(true, false, false);

                GeneralColl<dbmlPacker>.CopyObject(rowGlobalPacker, rowPacker);
            }
            catch (Exception ex)
            {
                commonStatic.MessageBoxError(ex.Message.ToString());
            }
        }


        /// <summary>
        /// Data service context returned by the agent, kept alongside the employee query.
        /// </summary>
        public DataServiceContext DSClient
        {
            get { return _DSClient; }
            set
            {
                _DSClient = value;
            }
        }
        DataServiceContext _DSClient;

        public DataServiceQuery DSEmployee
        {
            get { return _DSEmployee; }
            set
            {
                _DSEmployee = value;
                this.RaisePropertyChanged("DSEmployee");
            }
        }
        DataServiceQuery _DSEmployee;
        /// <summary>
        /// Builds the inspector lookup: employees of the designation returned by
        /// GetLMODesignationId in the user's office. The refresh command runs it again so newly
        /// added employees appear.
        /// </summary>
        private void EmployeeGetByDesignationId()
        {
            DSClient = Agent.GetDataServiceClient();
            this.DSEmployee = Agent.DSEmployeeGetByDesignationIdOfficeId(CommonHardCodeFunctions.GetLMODesignationId(), SecurityInfoClient.OfficeId);            
        }

        public ICommand cmdRefreshInspectorlookup { get; private set; }
        private void oncmdRefreshInspectorlookup(object obj)
        {
            try
            {
                EmployeeGetByDesignationId();
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(this.GetType().Assembly.GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }


        /// <summary>
        /// Locks every editable area and clears both header modes; it is called after an activity
        /// insert, before the rights are applied for the new step.
        /// </summary>
        void DisableControls()
        {
            objucApplicantAddress.EnabledControl = false;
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
        /// Fetches element rights for the step in the first activity row and sets up the button bar
        /// for that step. It must run before SetRightsAfterChangeStatus, which reads these rights.
        /// </summary>
        private void RefreshWorkFlowElementLink()
        {
            int intWorkFlowId = objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId;

            returndbmlBPWFElementLinkView objreturndbmlBPWFElementLinkView = Agent.ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(intBusinessProcessId, intWorkFlowId);

            if (objreturndbmlBPWFElementLinkView != null && objreturndbmlBPWFElementLinkView.objdbmlStatus.StatusId == (int)EnumStatus.Success)
            {
                objdbmlBPWFElementLinkView = objreturndbmlBPWFElementLinkView.objdbmlBPWFElementLinkView;
            }
            else
            {
                // On failure the old rights stay in place and the button bar is still set up for
                // the new step.
                commonStatic.MessageBoxError(objreturndbmlBPWFElementLinkView.objdbmlStatus.Status);
            }

            objucButtonControl.EnableDisableActionsPageLoad(intBusinessProcessId, objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId);
        }

        #endregion

        #region GetData From Dealer Master Command
        public ICommand cmdGetData { get; private set; }

        /// <summary>
        /// Fetches a registered dealer, manufacturer or repairer by the entered registration number
        /// to prefill the applicant; an empty number only shows a prompt.
        /// </summary>
        private void oncmdGetData(object obj)
        {
            try
            {
                if (rowPacker != null)
                {
                    if (rowPacker.ApplicantRegNo != null)
                    {
                        Agent.DealerManufecturerRepairerViewGetByApplicantRegNo(Convert.ToInt32(rowPacker.ApplicantRegNo), DealerManufecturerRepairerViewGetByApplicantRegNoCompleted);
                    }
                    else
                    {
                        commonStatic.MessageBoxInformation("Please enter Registration No.");
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(this.GetType().Assembly.GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Prefills name fields, establishment date, email, mobile and present address from the
        /// first matching registration. A success with no rows shows "Record not found".
        /// </summary>
        private void DealerManufecturerRepairerViewGetByApplicantRegNoCompleted(object sender, DealerManufecturerRepairerViewGetByApplicantRegNoCompletedEventArgs e)
        {
            try
            {
                returndbmlDealerManufecturerRepairerView objreturndbmlDealerManufecturerRepairerView = e.Result;
                if (objreturndbmlDealerManufecturerRepairerView != null && objreturndbmlDealerManufecturerRepairerView.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                {
                    if (objreturndbmlDealerManufecturerRepairerView.objDealerManufecturerRepairerView.Count > 0 && objreturndbmlDealerManufecturerRepairerView != null)
                    {
                        // Address lookups are loaded before the address is bound, and only the
                        // first time.
                        if (IsLoadPreData)
                        {
                            LoadPreRequiredData();
                            IsLoadPreData = false;
                        }
                        objucApplicantAddress.blnIsSearchedAddress = true;

                        rowPacker.ApplicantName = objreturndbmlDealerManufecturerRepairerView.objDealerManufecturerRepairerView.FirstOrDefault().ApplicantName;
                        rowPacker.ApplicantNameLL = objreturndbmlDealerManufecturerRepairerView.objDealerManufecturerRepairerView.FirstOrDefault().ApplicantNameLL;

                        rowPacker.DateOfEstablishment = objreturndbmlDealerManufecturerRepairerView.objDealerManufecturerRepairerView.FirstOrDefault().DateOfEstablishment;

                        rowPacker.EmailId = objreturndbmlDealerManufecturerRepairerView.objDealerManufecturerRepairerView.FirstOrDefault().EmailId;
                        rowPacker.MobileNo = objreturndbmlDealerManufecturerRepairerView.objDealerManufecturerRepairerView.FirstOrDefault().MobileNo;

                        // Falls back to an empty address when the registration has no present
                        // address, so the control never holds null.
                        objucApplicantAddress.objdbmlAddressRow = objreturndbmlDealerManufecturerRepairerView.objdbmlAddress.Where(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetPresentAddressTypeId()).FirstOrDefault() ?? new dbmlAddress();
                    }
                    else
                    {
                        commonStatic.MessageBoxInformation("Record not found");
                    }
                }
                else
                {
                    isBusy = false;
                    commonStatic.MessageBoxError(objreturndbmlDealerManufecturerRepairerView.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(this.GetType().Assembly.GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion

        #region Print Acknowledgement
        /// <summary>
        /// Enables the acknowledgement print button. It is turned on when a record is loaded and
        /// off on add or add cancel.
        /// </summary>
        public bool EnablebtnbtnPrintAck
        {
            get { return _EnablebtnbtnPrintAck; }
            set
            {
                _EnablebtnbtnPrintAck = value;
                this.RaisePropertyChanged("EnablebtnbtnPrintAck");
            }
        }
        bool _EnablebtnbtnPrintAck = false;
        public ICommand cmdGetPrintAck { get; private set; }

        /// <summary>
        /// Prints the acknowledgement for the record on screen when it has an acknowledgement id or
        /// a non-zero key, passing both PackerId and BPId to the report.
        /// </summary>
        private void oncmdGetPrintAck(object obj)
        {
            try
            {
                if (rowPacker != null)
                {
                    if (rowPacker.AcknowledgementId != null || rowPacker.PackerId != 0)
                    {
                        objucReportViewerView.ReportSettingGetByHeaderIdBPId("rptWMPackerAcknowledgement", rowPacker.PackerId, rowPacker.BPId);
                        objucReportViewerView.ShowHandlerDialog();
                    }
                }

            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(this.GetType().Assembly.GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #endregion

        #region LicenseAndBankDetail

        /// <summary>
        /// Print buttons for licence and receipt; they are enabled only when a licence number and
        /// issue date are on the record, when the record is at the final status, or right after an
        /// edit save.
        /// </summary>
        public bool IsEnabledBtnPrintLicense
        {
            get { return _IsEnabledBtnPrintLicense; }
            set
            {
                _IsEnabledBtnPrintLicense = value;
                this.RaisePropertyChanged("IsEnabledBtnPrintLicense");
            }
        }
        bool _IsEnabledBtnPrintLicense = false;
        public bool IsEnabledBtnPrinReceipt
        {
            get { return _IsEnabledBtnPrinReceipt; }
            set
            {
                _IsEnabledBtnPrinReceipt = value;
                this.RaisePropertyChanged("IsEnabledBtnPrinReceipt");
            }
        }
        bool _IsEnabledBtnPrinReceipt = false;

        public bool IsEnabledBtnEditLicense
        {
            get { return _IsEnabledBtnEditLicense; }
            set
            {
                _IsEnabledBtnEditLicense = value;
                this.RaisePropertyChanged("IsEnabledBtnEditLicense");
            }
        }
        bool _IsEnabledBtnEditLicense = false;

        public bool IsEnabledBtnSaveLicense
        {
            get { return _IsEnabledBtnSaveLicense; }
            set
            {
                _IsEnabledBtnSaveLicense = value;
                this.RaisePropertyChanged("IsEnabledBtnSaveLicense");
            }
        }
        bool _IsEnabledBtnSaveLicense = false;

        /// <summary>
        /// True while payment/licence details are being edited. EditSaveFunction clears it, and
        /// oncmdSubmit refuses to submit a bank-detail step while it is set.
        /// </summary>
        public bool EnableControlLicense
        {
            get { return _EnableControlLicense; }
            set
            {
                _EnableControlLicense = value;
                this.RaisePropertyChanged("EnableControlLicense");
            }
        }
        bool _EnableControlLicense = false;

        public bool IsEnabledBtnCancelLicense
        {
            get { return _IsEnabledBtnCancelLicense; }
            set
            {
                _IsEnabledBtnCancelLicense = value;
                this.RaisePropertyChanged("IsEnabledBtnCancelLicense");
            }
        }
        bool _IsEnabledBtnCancelLicense = false;

        /// <summary>
        /// Set when licence editing starts; bound by the view for the licence and bank detail
        /// sections.
        /// </summary>
        public bool IsLicenseDetail
        {
            get { return _IsLicenseDetail; }
            set
            {
                _IsLicenseDetail = value;
                this.RaisePropertyChanged("IsLicenseDetail");
            }
        }
        bool _IsLicenseDetail = false;
        public bool IsBankDetail
        {
            get { return _IsBankDetail; }
            set
            {
                _IsBankDetail = value;
                this.RaisePropertyChanged("IsBankDetail");
            }
        }
        bool _IsBankDetail = false;

        /// <summary>
        /// Enables the payment/licence panel; the rights methods set it for bank-detail and
        /// approval steps and for records at the final status.
        /// </summary>
        public bool IsEnablePaymentMain
        {
            get { return _IsEnablePaymentMain; }
            set
            {
                _IsEnablePaymentMain = value;
                this.RaisePropertyChanged("IsEnablePaymentMain");
            }
        }
        bool _IsEnablePaymentMain = false;

        /// <summary>
        /// Sets the licence panel's Edit, Save and Cancel buttons, with the same view and edit
        /// patterns as the inspection panel.
        /// </summary>
        private void EnableDisableLicenseButtonControl(bool blnEdit, bool blnSave, bool blnCancel)
        {
            IsEnabledBtnEditLicense = blnEdit;
            IsEnabledBtnSaveLicense = blnSave;
            IsEnabledBtnCancelLicense = blnCancel;
        }
        /// <summary>
        /// Licence check run before a licence save. It reports empty payment and licence fields,
        /// requires the issue date to be on or before today and on or after the application date,
        /// and recomputes the validity date.
        /// </summary>
        private bool CheckLicenseValidate()
        {
            bool blnFlag = true;
            string strMessage = string.Empty;
            
            try
            {
                if (rowPacker != null)
                {
                    if (!rowPacker.PaymentDate.HasValue)
                    {
                        strMessage += "Select Payment Date \n";
                    }
                    if (rowPacker.PaymentAmount == null || rowPacker.PaymentAmount == 0)
                    {
                        strMessage += "Select Payment Amount \n";
                    }
                   
                    if (!rowPacker.LicenseIssueDate.HasValue)
                    {
                        strMessage += "Select License Issue Date \n";
                    }

                    if (!rowPacker.LicenseValidityDate.HasValue)
                    {
                        strMessage += "Select License Validity Date\n";
                    }

                    // The date rules run only when an issue date exists. Example: application 10
                    // May, issue 5 May, today 20 May gives "Issue date should not be less than
                    // Application date".
                    if (rowPacker.LicenseIssueDate.HasValue && rowPacker.ApplicationDate != null)
                    {
                        DateTime dtIssue = Convert.ToDateTime(rowPacker.LicenseIssueDate);
                        DateTime dtAppDate = Convert.ToDateTime(rowPacker.ApplicationDate);
                        DateTime dtValidity = Convert.ToDateTime(rowPacker.LicenseValidityDate);

                        if (dtIssue.Date > DateTime.Now.Date)
                        {
                            strMessage += "Issue date should not be greater than current date \n";
                            // Sends the "dtIssue" string to recipients registered with this token
                            // after either date rule fails.
                            Messenger.Default.Send("dtIssue", "LicenseForPackagingViewModel");
                        }
                        if (dtAppDate.Date > dtIssue.Date)
                        {
                            strMessage += "Issue date should not be less than Application date \n";
                            Messenger.Default.Send("dtIssue", "LicenseForPackagingViewModel");
                        }

                        // The validity date is recomputed from the issue date during the check, so
                        // the saved validity follows the issue date whatever was entered.
                        SetLicenseValidityDate();
                    }

                }

                if (strMessage != null && strMessage != "")
                {
                    blnFlag = false;
                    commonStatic.MessageBoxInformation(strMessage);
                }
            }
            catch (Exception ex)
            {
                blnFlag = false;
                commonStatic.MessageBoxInformation(ex.Message);
            }
            return blnFlag;
        }

        public ICommand cmdEditLicense { get; private set; }
        
        public ICommand cmdSaveLicense { get; private set; }
        
        public ICommand cmdCancelLicense { get; private set; }

        public ICommand cmdPrintLicense { get; private set; }

        public ICommand cmdPrintReceipt { get; private set; }

        /// <summary>
        /// Starts licence editing. It takes a fresh snapshot for cancel, unlocks the panel, and
        /// fills empty values: licence year from today, payment amount 500, issue date today, and a
        /// validity date computed from the issue date.
        /// </summary>
        private void oncmdEditLicense(object obj)
        {
            try
            {
                rowGlobalPacker = new dbmlPacker();

                IsLicenseDetail = true;
                IsBankDetail = true;

                EnableControlLicense = true;

                EnableDisableLicenseButtonControl(false, true, true);

                GeneralColl<dbmlPacker>.CopyObject(rowPacker, rowGlobalPacker);
                if (!rowPacker.LicenseYear.HasValue)
                {
                    rowPacker.LicenseYear = Convert.ToInt32(DateTime.Now.Year);
                }
                if (rowPacker.PaymentAmount == null || rowPacker.PaymentAmount == 0)
                {
                    rowPacker.PaymentAmount = 500;
                }
                if (!rowPacker.LicenseIssueDate.HasValue)
                {
                    rowPacker.LicenseIssueDate = DateTime.Now.Date;
                }
                if (rowPacker.LicenseIssueDate.HasValue && !rowPacker.LicenseValidityDate.HasValue)
                {
                    SetLicenseValidityDate();
                }

                // Sends the "PaymentDate" string to recipients registered with this token.
                Messenger.Default.Send("PaymentDate", "LicenseForPackagingViewModel");
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(this.GetType().Assembly.GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// After the licence check, asks the server about the receipt number. Success saves through
        /// EditSaveFunction; RecordExistAlreadyCannotBeAdded keeps editing open with a prompt; any
        /// other status shows the server's message.
        /// </summary>
        private void oncmdSaveLicense(object obj)
        {
            try
            {
                if (CheckLicenseValidate())
                {
                    returndbmlStatus objreturndbmlStatus = Agent.WMCheckDuplicateReceiptFromWMJumpingStartReceiptNo();
                    if (objreturndbmlStatus.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                    {
                        EditSaveFunction();
                    }
                    else if (objreturndbmlStatus.objdbmlStatus.StatusId == (int)EnumStatus.RecordExistAlreadyCannotBeAdded)
                    {
                        commonStatic.MessageBoxInformation("Please Close Ending Receipt No");
                        EnableControlLicense = true;
                    }
                    else
                    {
                        commonStatic.MessageBoxError(objreturndbmlStatus.objdbmlStatus.Status);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(this.GetType().Assembly.GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Leaves licence edit mode and restores the record from the snapshot taken when editing
        /// started.
        /// </summary>
        private void oncmdCancelLicense(object obj)
        {
            try
            {
                EnableControlLicense = false;

                EnableDisableLicenseButtonControl(true, false, false);

                GeneralColl<dbmlPacker>.CopyObject(rowGlobalPacker, rowPacker);
            }
            catch (Exception ex)
            {
                commonStatic.MessageBoxError(ex.Message.ToString());
            }
        }
        /// <summary>
        /// Prints the licence report for the record's PackerId in the report viewer captured at
        /// load.
        /// </summary>
        private void oncmdPrintLicense(object obj)
        {
            try
            {
                if (rowPacker != null)
                {                    
                    objucReportViewerView.ReportSetting("rptWMPackerLicense", rowPacker.PackerId);                    
                    objucReportViewerView.ShowHandlerDialog();
                }
            }
            catch (Exception ex)
            {
                commonStatic.MessageBoxError(ex.Message.ToString());
            }
        }
        /// <summary>
        /// Prints the payment receipt report for the record's PackerId.
        /// </summary>
        private void oncmdPrintReceipt(object obj)
        {
            try
            {
                if (rowPacker != null)
                {
                    objucReportViewerView.ReportSetting("rptWMPackerPaymentReceipt", rowPacker.PackerId);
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
        /// On focus loss, recomputes the validity date whenever an issue date is present, first
        /// clearing an existing validity date so it follows the new issue date.
        /// </summary>
        private void oncmdLostFocus(RoutedEventArgs obj)
        {
            if (obj != null)
            {
                if (rowPacker != null && rowPacker.LicenseIssueDate != null && rowPacker.LicenseValidityDate == null)
                {
                    SetLicenseValidityDate();
                }
                else if (rowPacker.LicenseIssueDate != null && rowPacker.LicenseValidityDate != null)
                {
                    rowPacker.LicenseValidityDate = null;
                    SetLicenseValidityDate();
                }
            }
        } 
        /// <summary>
        /// Computes the licence validity date from the issue date. The outer loop runs once because
        /// start and end year are both the issue year. The inner loop walks the months from the
        /// issue month to 12, and each pass overwrites the result, so the December pass is the one
        /// that stays.
        /// </summary>
        private void SetLicenseValidityDate()
        {
            // A new DateTimeFormatInfo is culture-independent, so month names come out in English;
            // the text is then parsed with the current culture.
            DateTimeFormatInfo mfi = new DateTimeFormatInfo();
            rowPacker.LicenseValidityDate = null;
            DateTime dtTemp = Convert.ToDateTime(rowPacker.LicenseIssueDate);

            int YearFrom = Convert.ToDateTime(dtTemp).Year;
            int MonthFrom = Convert.ToDateTime(dtTemp).Month;
            int YearTo = Convert.ToDateTime(dtTemp).Year;
            int i = YearFrom;
            // YearFrom and YearTo are the same year, and the break below ends the loop after its
            // single pass.
            for (; i <= YearTo; i++)
            {
                int j = MonthFrom;
                for (; j <= 12; j++)
                {
                    // Builds text such as "December / 2024" from the month name and the four-digit
                    // year.
                    DateTime dt = Convert.ToDateTime(mfi.GetMonthName(j) + " / " + i.ToString().Substring(0, 4));
                    // Example: issue date 15 March 2024 gives ten passes, for months 3 to 12. The
                    // last one sets the date parsed from "December / 2024" plus 30 days; if that
                    // text parses as 1 December, the result is 31 December 2024.
                    rowPacker.LicenseValidityDate = Convert.ToDateTime(dt).AddDays(30); ;
                }
                if (j == 13)
                {
                    j = 1;
                }
                if (YearTo == i)
                {
                    break;                    
                }
            }
        }
        #endregion
        #region Navigation Methods
        /// <summary>
        /// Interaction request the view listens to for showing the navigation confirmation dialog.
        /// </summary>
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;
        public IInteractionRequest NavigationInteractionRequest
        {
            get
            {
                return navigationInteractionRequest;
            }
        }
        private bool _confirmNavigation;
        /// <summary>
        /// When true, leaving the view asks the user first; when false, navigation proceeds at
        /// once.
        /// </summary>
        public bool ConfirmNavigation
        {
            get
            {
                return _confirmNavigation;
            }
            set
            {
                _confirmNavigation = value;
                RaisePropertyChanged(() => this.ConfirmNavigation);
            }
        }
        /// <summary>
        /// Prism calls this before navigating away. Without the flag it continues straight away;
        /// otherwise it raises the confirmation and passes the user's answer to the continuation,
        /// which decides whether navigation happens.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (!this.ConfirmNavigation)
            {
                continuationCallback(true);
                return;
            }

            this.navigationInteractionRequest.Raise(new Confirmation { Content = "Proceed with navigation?", Title = "Confirm Navigation" },
                c => continuationCallback(c.Confirmed));
        }
        /// <summary>
        /// Lets Prism reuse this instance only when the requested BusinessProcessId matches the
        /// process already shown in CurrentItem; a different process gets a new view model.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            bool Flag = false;
            string id = navigationContext.Parameters["BusinessProcessId"];
            if (CurrentItem != null && CurrentItem.BusinessProcessId == Convert.ToInt32(id))
            {
                Flag = true;
            }
            return Flag;
        }
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Takes the business process and optional record from the navigation parameters, resolves
        /// the process entry for the title, and creates the commands. Nothing happens when no
        /// BusinessProcessId is given.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            int intId;
            string id = navigationContext.Parameters["BusinessProcessId"];

            if (!string.IsNullOrEmpty(id))
            {
                int.TryParse(id, out intId);
                intBusinessProcessId = intId;

                // An empty DocId means no record; a value is kept for oncmducAttachment to load
                // once the controls are ready.
                intNavPKPackerId = string.IsNullOrEmpty(navigationContext.Parameters["DocId"]) ? 0 : Convert.ToInt32(navigationContext.Parameters["DocId"]);

                CurrentItem = commonStatic.dbmlBusinessProcessList.FirstOrDefault(item => item.BusinessProcessId == Convert.ToInt32(id));

                // The title shows "Hindi / English" when both titles exist, otherwise whichever
                // exists, and otherwise the business process name.
                if (!string.IsNullOrEmpty(CurrentItem.ViewTitleHindi) && !string.IsNullOrEmpty(CurrentItem.ViewTitle))
                {
                    ViewTitle = Convert.ToString(CurrentItem.ViewTitleHindi) + " / " + Convert.ToString(CurrentItem.ViewTitle);
                }
                else
                {
                    ViewTitle = (!string.IsNullOrEmpty(CurrentItem.ViewTitleHindi)) ? Convert.ToString(CurrentItem.ViewTitleHindi) : (!string.IsNullOrEmpty(CurrentItem.ViewTitle)) ? Convert.ToString(CurrentItem.ViewTitle) : CurrentItem.BusinessProcessName;
                }
                
                RaisePropertyChanged(() => this.CurrentItem);
                // Commands are created here, after the process id is known, because
                // InitializeCommands also starts the inspector query for the user's office.
                InitializeCommands();
                isBusy = false;                
            }
        }
        #endregion
    }
}

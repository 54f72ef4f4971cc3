/*
 * Backs a Prism and MVVM Light view for a single header record (dbmlWMHeader). Its fields hold
 * service agents, child-control references, loaded service results and bindable flags, and most
 * property setters raise change notification through the base class. The add handler branches on
 * intBusinessProcessId. The edit handler checks the loaded workflow collections before unlocking
 * controls, and the delete handler removes the first loaded header through the master agent and
 * then resets the screen. These handlers use objreturndbmlWMHeader, objucButtonControl, the two
 * address controls and the workflow collections without null checks, so those must be filled
 * before the commands run; any exception ends in the shared message-box handler.
 */
#region "USING"

using System; // Add for DateTime type
using System.Collections.Generic;
using System.Data.Services.Client;
using System.Windows;
using System.Windows.Input;

using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;

using WnMModule.ChildWindow;

using Common;
using Common.CustomControls;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;

using WnMModule.Services;
using System.Linq;
using Microsoft.Practices.Prism.Events;

using System.Collections.ObjectModel;
using Common.SmartePDSService;
using SmartePDSService = Common.SmartePDSService;
using System.Windows.Controls;

using System.Reflection;

#endregion

namespace WnMModule.ViewModels.StampingandSealingRegistration
{
    public partial class WeightandMeasuresViewModel : Common.VMbase, IConfirmNavigationRequest, INavigationAware
    {
        #region Implementation

        /*PREDEFINED DECLARATION AREA : START*/
        private Common.ServiceAgent.MasterWCFAgent.MasterWCFagent Agent = new Common.ServiceAgent.MasterWCFAgent.MasterWCFagent();
        /// <summary>
        /// Each service agent is created once per view model by a field initializer, which runs
        /// before the constructor body. Agent, the master agent declared just above, is the one
        /// oncmdDelete uses to remove the header.
        /// </summary>
        private Common.ServiceAgent.CommonWCFAgent.CommonWCFAgent AgentCommon = new Common.ServiceAgent.CommonWCFAgent.CommonWCFAgent();
        private Common.ServiceAgent.FPSWCFAgent.FPSWCFAgent FPSAgent = new Common.ServiceAgent.FPSWCFAgent.FPSWCFAgent();

        /// <summary>
        /// Starts at 0. oncmdDelete overwrites it with the id of the first loaded header just
        /// before calling the delete service, so after a delete it still holds the removed id.
        /// </summary>
        private int intPKWMHeaderId = 0;
        private int intNavWMHeaderId = 0;
        private bool blnucEdit = false;
        private string strSubmitOperation = string.Empty;
        private bool IsLoadPreData = true;
        /// <summary>
        /// oncmdEdit keeps these two flags opposite: it clears IsAddHeader and sets IsEditHeader
        /// when it enters edit mode.
        /// </summary>
        private bool IsAddHeader = false;
        private bool IsEditHeader = false;
        private bool IsMailSent = false;   

        private DateTime objServerDateTime;
        private ucSubmitWindow objucSubmitWindow;
        private ucChangeStatusWindow objucChangeStatusWindow;
        private cwWnMSearchView objcwWnMSearchView;
        private cwActiveWnMSearchView objcwActiveWnMSearchView;
        private Common.CustomControls.ucReportViewerView objucReportViewerView;
        /// <summary>
        /// oncmdEdit and oncmdDelete call EnableDisableActions on this control with the strings
        /// "edit" and "delete". If the field has not been assigned, the resulting exception is
        /// reported by their catch blocks.
        /// </summary>
        private ucButtonControl objucButtonControl;
        private ucWorkFlow objucWorkFlow;
        private ucAttachment objucAttachment;
        private ucWnMInspectionView objucWnMInspection;
        private UcPaymentandLicense objucWnMLicense;        
        /// <summary>
        /// Applicant and firm addresses use two separate instances of the same control type.
        /// oncmdEdit unlocks both and clears blnIsSearchedAddress on each.
        /// </summary>
        private ucPresentAddress objucApplicantAddress;
        private ucPresentAddress objucFirmAddress;
        private ucTrack objucTrack;

        /// <summary>
        /// Starts null. oncmdDelete reads the WMHeaderId of the first element of its
        /// objdbmlWMHeader, so a delete can only succeed after a result with at least one header
        /// row is loaded.
        /// </summary>
        private SmartePDSService.returndbmlWMHeader objreturndbmlWMHeader = null;
        private SmartePDSService.returndbmlSMS objreturndbmlSMS = null;
        private SmartePDSService.returndbmlEmployee returndbmlEmployee = null;
        private SmartePDSService.returndbmlWMHeaderViewForReport objreturndbmlWMHeaderViewForReport = null;

        /// <summary>
        /// intBusinessProcessId selects the branch in oncmdAdd and is passed to
        /// GetWnMHeaderElementId in oncmdEdit. It stays at its default of 0 until something assigns
        /// it.
        /// </summary>
        private int intBusinessProcessId;
        private int intWFSequence;
        private int intWFTypeId;

        private DataServiceContext _DSClient;
        private DataServiceQuery _DSNatureOfBussiGetAll;
        /// <summary>
        /// Declared readonly, so it can only be assigned in the constructor, which is where it is
        /// created.
        /// </summary>
        private readonly InteractionRequest<Confirmation> navigationInteractionRequest;
        private bool _confirmNavigation;

        private SmartePDSService.dbmlWMHeader _rowWMHeader;
        /// <summary>
        /// Gets or sets the rowWMHeader
        /// </summary>

        public SmartePDSService.dbmlWMHeader rowWMHeader
        {
            get { return this._rowWMHeader; }
            set
            {
                this._rowWMHeader = value;
                // The value is stored before the notification is raised, so bound controls read
                // the new row. The notification is raised even when the same row is assigned
                // again.
                this.RaisePropertyChanged("rowWMHeader");
            }
        }


        /// <summary>
        /// Unlike rowWMHeader, this setter raises no change notification, so replacing the row does
        /// not refresh any binding to it.
        /// </summary>
        private SmartePDSService.dbmlWMHeader _rowGlobalWMHeader;

        public SmartePDSService.dbmlWMHeader rowGlobalWMHeader
        {
            get { return this._rowGlobalWMHeader; }
            set
            {
                this._rowGlobalWMHeader = value;
            }
        }

        /// <summary>
        /// Both address holders start as empty dbmlAddress instances rather than null. Their
        /// setters do not notify bindings when replaced.
        /// </summary>
        private SmartePDSService.dbmlAddress _objApplicantAddressRowTemp = new SmartePDSService.dbmlAddress();
        public SmartePDSService.dbmlAddress objApplicantAddressRowTemp
        {
            get { return this._objApplicantAddressRowTemp; }
            set
            {
                this._objApplicantAddressRowTemp = value;
            }
        }

        private SmartePDSService.dbmlAddress _objFirmAddressRowTemp = new SmartePDSService.dbmlAddress();
        public SmartePDSService.dbmlAddress objFirmAddressRowTemp
        {
            get { return this._objFirmAddressRowTemp; }
            set
            {
                this._objFirmAddressRowTemp = value;
            }
        }

        private ObservableCollection<SmartePDSService.dbmlWMInspection> _listInspection;

        public ObservableCollection<SmartePDSService.dbmlWMInspection> listInspection
        {
            get { return this._listInspection; }
            set
            {
                this._listInspection = value;
                this.RaisePropertyChanged("listInspection");
            }
        }

        private SmartePDSService.dbmlWMInspection _rowWMInspection;
        /// <summary>
        /// Gets or sets the rowWMInspection
        /// </summary>

        public SmartePDSService.dbmlWMInspection rowWMInspection
        {
            get { return this._rowWMInspection; }
            set
            {
                this._rowWMInspection = value;
                this.RaisePropertyChanged("rowWMInspection");
            }
        }

        /// <summary>
        /// These four collections are not notified when replaced. oncmdEdit reads
        /// objdbmlBPWFElementLinkView, objdbmlWorkFlow and objdbmlWorkFlowActivityView, and all
        /// three are null until assigned.
        /// </summary>
        private ObservableCollection<Common.SmartePDSService.dbmlDocument> _objdbmlDocument;
        public ObservableCollection<Common.SmartePDSService.dbmlDocument> objdbmlDocument
        {
            get { return _objdbmlDocument; }
            set { _objdbmlDocument = value; }
        }

        private ObservableCollection<Common.SmartePDSService.dbmlWorkFlow> _objdbmlWorkFlow;
        public ObservableCollection<Common.SmartePDSService.dbmlWorkFlow> objdbmlWorkFlow
        {
            get { return _objdbmlWorkFlow; }
            set { _objdbmlWorkFlow = value; }
        }

        private ObservableCollection<Common.SmartePDSService.dbmlWorkFlowActivityView> _objdbmlWorkFlowActivityView;
        public ObservableCollection<Common.SmartePDSService.dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView
        {
            get { return _objdbmlWorkFlowActivityView; }
            set { _objdbmlWorkFlowActivityView = value; }
        }

        private ObservableCollection<Common.SmartePDSService.dbmlBPWFElementLinkView> _objdbmlBPWFElementLinkView;
        public ObservableCollection<Common.SmartePDSService.dbmlBPWFElementLinkView> objdbmlBPWFElementLinkView
        {
            get { return _objdbmlBPWFElementLinkView; }
            set { _objdbmlBPWFElementLinkView = value; }
        }

        /// <summary>
        /// Unlike objdbmlBPWFElementLinkView, this collection starts empty, so code that reads it
        /// sees zero items rather than null.
        /// </summary>
        private ObservableCollection<Common.SmartePDSService.dbmlBPWFElementLinkView> _objdbmlBPWFElementLinkViewForAdd = new ObservableCollection<Common.SmartePDSService.dbmlBPWFElementLinkView>();
        public ObservableCollection<Common.SmartePDSService.dbmlBPWFElementLinkView> objdbmlBPWFElementLinkViewForAdd
        {
            get { return _objdbmlBPWFElementLinkViewForAdd; }
            set { _objdbmlBPWFElementLinkViewForAdd = value; }
        }

        /// <summary>
        /// Starts as an empty collection and notifies bindings when the whole collection is
        /// replaced.
        /// </summary>
        private ObservableCollection<Common.SmartePDSService.dbmlWorkFlow> _dbmlLstWorkFlow = new ObservableCollection<Common.SmartePDSService.dbmlWorkFlow>();
        public ObservableCollection<Common.SmartePDSService.dbmlWorkFlow> dbmlLstWorkFlow
        {
            get { return _dbmlLstWorkFlow; }
            set
            {
                _dbmlLstWorkFlow = value;
                this.RaisePropertyChanged("dbmlLstWorkFlow");
            }
        }


        /// <summary>
        /// Starts as an empty list. Only replacing the whole list raises a notification; adding
        /// items to the list does not.
        /// </summary>
        private List<Common.ActivityStatus> _lstActivityStatus = new List<Common.ActivityStatus>();
        public List<Common.ActivityStatus> lstActivityStatus
        {
            get { return _lstActivityStatus; }
            set
            {
                _lstActivityStatus = value;
                this.RaisePropertyChanged("lstActivityStatus");
            }
        }

        /// <summary>
        /// Index 0 is the first tab. oncmdAdd sets it back to 0 after an add that passes the rights
        /// check.
        /// </summary>
        private int _TabControlMainIndex = 0;
        public int TabControlMainIndex
        {
            get
            {
                return _TabControlMainIndex;
            }
            set
            {
                _TabControlMainIndex = value;
                this.RaisePropertyChanged("TabControlMainIndex");
            }
        }

        /// <summary>
        /// The field starts false, but the constructor sets it to true. oncmdDelete clears it on
        /// success, on a failed status and in its catch block.
        /// </summary>
        private bool _isBusy = false;
        public bool isBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                this.RaisePropertyChanged("isBusy");
            }
        }

        private string _ViewTitle = "";
        public string ViewTitle
        {
            get { return _ViewTitle; }
            set
            {
                _ViewTitle = value;
                this.RaisePropertyChanged("ViewTitle");
            }
        }

        /// <summary>
        /// Read once from SecurityInfoClient.DateFormat when the view model is built. A later
        /// change there is not picked up unless this setter is called.
        /// </summary>
        private string _dateFormat = SecurityInfoClient.DateFormat;
        public string dateFormat
        {
            get
            {
                return _dateFormat;
            }
            set
            {
                _dateFormat = value;
                this.RaisePropertyChanged("dateFormat");
            }
        }

        /// <summary>
        /// Starts false. oncmdEdit sets it to true when it enters edit mode.
        /// </summary>
        private bool _EnableControl = false;
        public bool EnableControl
        {
            get { return _EnableControl; }
            set
            {
                _EnableControl = value;
                this.RaisePropertyChanged("EnableControl");
            }
        }

        private bool _EnableControlRegNo = false;
        public bool EnableControlRegNo
        {
            get { return _EnableControlRegNo; }
            set
            {
                _EnableControlRegNo = value;
                this.RaisePropertyChanged("EnableControlRegNo");
            }
        }

        private bool _CopyAddessChecked = false;
        private bool _IsEnabledCopyAddressess = false;
        private int intAddressId = 0;
        private int intAddressTypePropId = 0;
        private bool _IsChecked = false;
        private bool _EnablebtnbtnPrintAck = false;

        private System.Nullable<int> _ActionId;
        public System.Nullable<int> ActionId
        {
            get { return _ActionId; }
            set
            {
                _ActionId = value;
                this.RaisePropertyChanged("ActionId");                
                // Every assignment calls BindWorkFlow after the notification, even when the value
                // is unchanged. Setting ActionId from code therefore also triggers that call.
                BindWorkFlow();
            }
        }

        private System.Nullable<int> _WorkFlowId;
        public System.Nullable<int> WorkFlowId
        {
            get { return _WorkFlowId; }
            set
            {
                _WorkFlowId = value;
                this.RaisePropertyChanged("WorkFlowId");
            }
        }

        private string _Remark = string.Empty;
        public string Remark
        {
            get { return _Remark; }
            set
            {
                _Remark = value;
                this.RaisePropertyChanged("Remark");
            }
        }

        private bool _EnabledWF = false;
        public bool EnabledWF
        {
            get { return _EnabledWF; }
            set
            {
                _EnabledWF = value;
                this.RaisePropertyChanged("EnabledWF");
            }
        }

        private System.Nullable<int> _HoldActionId;
        public System.Nullable<int> HoldActionId
        {
            get { return _HoldActionId; }
            set
            {
                _HoldActionId = value;
                this.RaisePropertyChanged("HoldActionId");
            }
        }

        private string _HoldRemark = string.Empty;
        public string HoldRemark
        {
            get { return _HoldRemark; }
            set
            {
                _HoldRemark = value;
                this.RaisePropertyChanged("HoldRemark");
            }
        }

        /// <summary>
        /// Each of the Istxt…Enable flags below starts false and raises a notification under its
        /// own property name.
        /// </summary>
        private bool _IstxtAppDateEnable = false;
        public bool IstxtAppDateEnable
        {
            get { return _IstxtAppDateEnable; }
            set
            {
                _IstxtAppDateEnable = value;
                this.RaisePropertyChanged("IstxtAppDateEnable");
            }
        }

        private bool _IstxtShopOwnerEnable = false;
        public bool IstxtShopOwnerEnable
        {
            get { return _IstxtShopOwnerEnable; }
            set
            {
                _IstxtShopOwnerEnable = value;
                this.RaisePropertyChanged("IstxtShopOwnerEnable");
            }
        }

        private bool _IstxtShopOwnerHindiEnable = false;
        public bool IstxtShopOwnerHindiEnable
        {
            get { return _IstxtShopOwnerHindiEnable; }
            set
            {
                _IstxtShopOwnerHindiEnable = value;
                this.RaisePropertyChanged("IstxtShopOwnerHindiEnable");
            }
        }

        private bool _IstxtFatherHusbandEnable = false;
        public bool IstxtFatherHusbandEnable
        {
            get { return _IstxtFatherHusbandEnable; }
            set
            {
                _IstxtFatherHusbandEnable = value;
                this.RaisePropertyChanged("IstxtFatherHusbandEnable");
            }
        }

        private bool _IstxtFatherHusbandHindiEnable = false;
        public bool IstxtFatherHusbandHindiEnable
        {
            get { return _IstxtFatherHusbandHindiEnable; }
            set
            {
                _IstxtFatherHusbandHindiEnable = value;
                this.RaisePropertyChanged("IstxtFatherHusbandHindiEnable");
            }
        }

        private bool _IstxtAadhaarEnable = false;
        public bool IstxtAadhaarEnable
        {
            get
            {
                return _IstxtAadhaarEnable;
            }
            set
            {
                _IstxtAadhaarEnable = value;
                this.RaisePropertyChanged("IstxtAadhaarEnable");
            }
        }

        /// <summary>
        /// Field initializers have already run when this body starts. The constructor turns isBusy
        /// on and creates the navigation confirmation request. An exception is shown rather than
        /// rethrown, so the object is still created.
        /// </summary>
        public WeightandMeasuresViewModel(IDataService dataService, IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            try
            {
                isBusy = true;
                navigationInteractionRequest = new InteractionRequest<Confirmation>();
            }
            catch (Exception ex)
            {
                // The handler receives the assembly name, the reflected type name, the current
                // method name and the exception message. Each catch block in this class uses the
                // same call pattern.
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Gets the CUSTOM Command for Add
        /// </summary>

        public ICommand cmdAdd
        {
            // Each command property has a private setter, so only this class can assign it; bound
            // views read it through the getter.
            get;
            private set;
        }

        /// <summary>
        /// Gets the CUSTOM Command for Edit
        /// </summary> 
        public ICommand cmdEdit
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the CUSTOM Command for Delete
        /// </summary>

        public ICommand cmdDelete
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the CUSTOM Command for Save
        /// </summary>
        public ICommand cmdSave
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the CUSTOM Command for Search
        /// </summary>
        public ICommand cmdSearch
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the CUSTOM Command for Cancel
        /// </summary>

        public ICommand cmdCancel
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the CUSTOM Command for Accept
        /// </summary>
        public ICommand cmdAccept
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the CUSTOM Command for ChangeStatus
        /// </summary>
        public ICommand cmdChangeStatus
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the CUSTOM Command for Submit
        /// </summary>

        public ICommand cmdSubmit
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the CUSTOM Command for Close
        /// </summary>

        public ICommand cmdClose
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the CUSTOM Command for Close- while popping out the view as child window
        /// </summary>
        public ICommand CloseCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the CUSTOM Command for Add
        /// </summary>

        private void oncmdAdd(object obj)
        {
            try
            {
                // Nothing below runs unless IsRightsForAdd returns true, and that includes the tab
                // reset.
                if (IsRightsForAdd() == true)
                {

                    // Alteration business-process ids call ActiveShowSearchWindow(true), and
                    // renewal ids call AddSettings. An id in neither group matches no case, so the
                    // switch does nothing and only the tab reset follows.
                    switch (intBusinessProcessId)
                    {
                        case (int)EnumValueMaping.FormCodeforAlteration.OthersFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.ElectronicInstrumentFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.FlowMeterFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.PetrolPumpFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.TankLorryFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.AutoTaxiMeterFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.CaratWeightFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.CylinderKnobFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.SheetMetalFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.IronHexagonalFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.ConicalLitersFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.ClothMeterFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.BeamScalesFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.BeamScalesDiaFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.PegMeasuresFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.CounterScaleFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.SpringBalancesFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.SteelTapeFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.NonAutomaticWtInstrumentFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.SelfSemiIndicatingInstrumentFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.AutomaticWtInstrumentFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.PlatformBalanceFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.ElectronicBalanceFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.PlatformBalanceProFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.DispendingUnitFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.BulletTankFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.StorageTankFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.VolumeFilterFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.ProvenMeasuresFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.DiscontinueTotalMachineFormBPIdforAlt:
                        case (int)EnumValueMaping.FormCodeforAlteration.LengthMeasuresFormBPIdforAlt:
                            this.ActiveShowSearchWindow(true);
                            break;
                        case (int)FormCode.WeightandMeasuresRenewalBpId:
                        case (int)FormCode.AutoTaxiMeterRenewalBpId:
                        case (int)FormCode.ElectronicInstrumentRenewalBpId:
                        case (int)FormCode.FlowMeterRenewalBpId:
                        case (int)FormCode.PetrolPumpRenewalBpId:
                        case (int)FormCode.TankLorryRenewalBpId:
                        case (int)FormCode.ProvenMeasuresRenewalBpId:
                        case (int)FormCode.CaratWeightRenewalBpId:
                        case (int)FormCode.CylinderKnobRenewalBpId:
                        case (int)FormCode.SheetMetalRenewalBpId:
                        case (int)FormCode.IronHexagonalRenewalBpId:
                        case (int)FormCode.ConicalLitersRenewalBpId:
                        case (int)FormCode.ClothMeterRenewalBpId:
                        case (int)FormCode.BeamScalesRenewalBpId:
                        case (int)FormCode.BeamScalesDiaRenewalBpId:
                        case (int)FormCode.PegMeasuresRenewalBpId:
                        case (int)FormCode.CounterScaleRenewalBpId:
                        case (int)FormCode.SpringBalancesRenewalBpId:
                        case (int)FormCode.SteelTapeRenewalBpId:
                        case (int)FormCode.NonAutomaticWtInstrumentBpId:
                        case (int)FormCode.SelfSemiIndicatingInstrumentBpId:
                        case (int)FormCode.AutomaticWtInstrumentBpId:
                        case (int)FormCode.PlatformBalanceRenewalBpId:
                        case (int)FormCode.ElectronicBalanceRenewalBpId:
                        case (int)FormCode.PlatformBalanceProRenewalBpId:
                        case (int)FormCode.DispendingUnitRenewalBpId:
                        case (int)FormCode.BulletTankRenewalBpId:
                        case (int)FormCode.StorageTankRenewalBpId:
                        case (int)FormCode.VolumeFilterRenewalBpId:
                        case (int)FormCode.DiscontinueTotalMachineBpId:
                        case (int)FormCode.LengthMeasuresRenewalBpId:
                            this.AddSettings();
                            break;
                    }

                    // This runs after either branch, or after no match, provided the rights check
                    // passed.
                    TabControlMainIndex = 0;
                }
            }
            catch (Exception ex)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Gets the CUSTOM Command for Edit
        /// </summary>

        private void oncmdEdit(object obj)
        {
            try
            {
                // Editing continues only if at least one element link carries the header element
                // id for the current business process. With no such link, the handler returns
                // without changing anything.
                if (objdbmlBPWFElementLinkView.Where(itm => itm.ElementId == CommonHardCodeFunctions.GetWnMHeaderElementId(intBusinessProcessId)).ToList().Count > 0)
                {
                    // Takes the WorkFlowId of the first activity row and looks up the workflow
                    // with that id. If the activity list is empty or no workflow matches, the next
                    // line dereferences null and control passes to the catch block.
                    var rowCurrWorkFlow = objdbmlWorkFlow.Where(itm => itm.WorkFlowId == objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowId).FirstOrDefault();

                    // When the current workflow's PropertyId equals the inspection workflow type
                    // id, the handler changes nothing. Only other workflow types reach the edit
                    // setup.
                    if (rowCurrWorkFlow.PropertyId == CommonHardCodeFunctions.GetInspectionWorkFlowTypeId())
                    {

                    }
                    else
                    {
                        // The button control is switched to its edit state before the flags and
                        // enabled properties change.
                        objucButtonControl.EnableDisableActions("edit");
                        IsAddHeader = false;
                        IsEditHeader = true;

                        EnableControl = true;
                        IsEnabledCopyAddressess = true;

                        // Both address controls are unlocked and their blnIsSearchedAddress is
                        // cleared, in step with EnableControl for the header fields.
                        objucApplicantAddress.EnabledControl = true;
                        objucFirmAddress.EnabledControl = true;
                        objucApplicantAddress.blnIsSearchedAddress = false;
                        objucFirmAddress.blnIsSearchedAddress = false;

                        // MVVM Light Send<string>(message, token) delivers the string
                        // "ApplicantName" only to recipients registered for string messages with
                        // the token "WeightandMeasuresViewModel".
                        GalaSoft.MvvmLight.Messaging.Messenger.Default.Send<string>("ApplicantName", "WeightandMeasuresViewModel");
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Gets the CUSTOM Command for Delete
        /// </summary>

        private void oncmdDelete(object obj)
        {
            try
            {
                // Nothing is deleted unless the user answers Yes.
                if (commonStatic.MessageBoxConfirmation("Do you want to Delete.") == MessageBoxResult.Yes)
                {
                    isBusy = true;
                    // Uses the first header in the last loaded result. If that result or its list
                    // is null or empty, an exception is thrown here and handled by the catch
                    // block, which clears isBusy.
                    intPKWMHeaderId = objreturndbmlWMHeader.objdbmlWMHeader.FirstOrDefault().WMHeaderId;
                    SmartePDSService.returndbmlStatus objreturndbmlStatus = Agent.WMHeaderDelete(intPKWMHeaderId);
                    // Success depends only on StatusId being EnumStatus.Success. Any other id
                    // shows the service's Status text as an error.
                    if (objreturndbmlStatus.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                    {
                        // On success, the buttons switch to their delete state and ClearAll runs
                        // before the busy flag is cleared and the message is shown.
                        objucButtonControl.EnableDisableActions("delete");
                        ClearAll();
                        // isBusy is cleared before each message box so the busy indicator does not
                        // stay on while the box waits for the user.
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
                // The busy flag is cleared here as well, because the exception may be thrown after
                // isBusy was set to true above.
                isBusy = false;
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        #endregion
    }
}

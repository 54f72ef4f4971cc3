/*
 * A WPF user control that shows and edits an inspection record and the charge totals on its
 * header. It acts as its own binding source: its many properties raise PropertyChanged so the XAML
 * can show or hide grid columns and enable the edit, save and cancel buttons. LoadInspectionData
 * stores the header and the ids. It then asks the master service agent, asynchronously, for the
 * matching inspections, and the callback it passes takes over from there. CalcGrandTotal reads the
 * charge text boxes and writes the result into rowWMHeader.GrandTotal, choosing the labour source
 * by business process id.
 */
using System;
using System.Reflection;
using System.Windows.Controls;
using Common;
using Common.ServiceAgent.MasterWCFAgent;
using Common.ServiceAgent.CommodityWCFAgent;
using Common.ServiceAgent.FICWCFAgent;
using System.ComponentModel;
using Common.SmartePDSService;
using System.Windows.Input;
using System.Data.Services.Client;
using System.Windows;
using System.Collections.ObjectModel;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using GalaSoft.MvvmLight.Command;
using DevExpress.Xpf.Core;

namespace WnMModule.ChildWindow
{
    public partial class ucWnMInspectionView : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Taken from SecurityInfoClient once, when the control is constructed. The setter raises a
        /// change so bound date fields reformat when it is replaced.
        /// </summary>
        string _dateFormat = SecurityInfoClient.DateFormat;
        public string dateFormat { get { return _dateFormat; } set { _dateFormat = value; RaisePropertyChanged("dateFormat"); } }

        #region Global Declaration(private members)
        /// <summary>
        /// LoadInspectionData sets these three ids. intBPId then picks which branch CalcGrandTotal
        /// takes, so it must be set before totals are calculated.
        /// </summary>
        public int intWMHeaderId, intBPId, intAckId;
        public bool IsAddInspection = false;
        bool IsAdd = false;
        public bool IsEdit = false;
        /// <summary>
        /// Added to the grand total only in the tank lorry branch of CalcGrandTotal. It starts at
        /// 0, so that branch adds nothing from it unless it is assigned elsewhere.
        /// </summary>
        decimal decFinalTotal = 0;
        decimal decAmountTemp = 0;
        public int intWorkflowId = 0;

        /// <summary>
        /// An instance of the empty clsHookManager class declared at the end of this file, so it
        /// carries no state or behaviour.
        /// </summary>
        clsHookManager objclsHookManager = new clsHookManager();
        returndbmlWMInspection objreturndbmlWMInspection;

        /// <summary>
        /// Each control instance creates its own three agents. Agent supplies DSClient in the
        /// constructor and runs the inspection lookup in LoadInspectionData.
        /// </summary>
        MasterWCFagent Agent = new MasterWCFagent();
        CommodityWCFAgent AgentCommodity = new CommodityWCFAgent();
        FICWCFagent AgentFIC = new FICWCFagent();
        /// <summary>
        /// Set from the local clock when the control is created, not from a server call.
        /// </summary>
        DateTime dtServerDate = DateTime.Now;
        dbmlWMHeader _rowGlobalWMHeader = new dbmlWMHeader();
        ObservableCollection<dbmlEquipementView> _objdbmlEquipementViewList = new ObservableCollection<dbmlEquipementView>();
        bool _AllowGridEdit = false;
        int _intRowHandle = 0;
        /// <summary>
        /// Starts as a standalone GridControl that is not part of the visual tree.
        /// SetFocusedGridColumn acts on whatever grid propGrd references at the time it is called.
        /// </summary>
        GridControl _Propgrd = new GridControl();

        bool _IsEnabledBtnEditInspection = false;
        bool _IsEnabledBtnSaveInspection = false;
        bool _IsEnabledBtnCancelInspection = false;

        bool _IsEnabledEdit = false;

        /// <summary>
        /// All column visibility flags start false, so every optional column is hidden until its
        /// IsVisible property is set.
        /// </summary>
        bool _IsVisibleNozelNo = false;
        bool _IsVisibleNewOldFlag = false;
        bool _IsVisibleDestroy = false;
        bool _IsVisibleRenew = false;
        bool _IsVisibleDenominationEquipId = false;
        bool _IsVisibleRegistrationNo = false;
        bool _IsVisibleMeterNo = false;
        bool _IsVisibleAreaPermit = false;
        bool _IsVisibleClass = false;
        bool _IsVisibleMake = false;
        bool _IsVisibleSerialNo = false;
        bool _IsVisibleCapacity = false;
        bool _IsVisibleNos = false;
        bool _IsVisibleType = false;
        bool _IsVisibleFlowRate = false;
        bool _IsVisibleDispensingUnitNo = false;
        bool _IsVisibleItemDispensed = false;
        bool _IsVisibleRate = false;
        bool _IsVisibleQuantity = false;
        bool _IsVisibleAmount = false;
        bool _IsVisibleValidPeriod = false;
        bool _IsVisibleRemark = false;
        bool _IsVisibleCompartmentNo = false;
        bool _IsVisibleCompartmentCapacity = false;
        bool _IsVisibleProofLine = false;
        bool _IsVisibleDipLine = false;
        bool _IsVisibleDipPipeHeight = false;
        bool _IsVisibleDatumPlateHeight = false;
        bool _IsVisibleDeadStock = false;
        bool _IsVisibleTankNo = false;
        bool _IsVisibleInternerDiameter = false;
        bool _IsVisibleHeightOfTank = false;
        bool _IsVisibleDipRefoint = false;
        bool _IsVisibleMethodofCalibration = false;
        bool _IsVisibleTankContent = false;

        string _txtRitchTxtEdit = "";

        decimal decTotal = 0;
        /// <summary>
        /// Starts at -1, not 0.
        /// </summary>
        public int intPersistId = -1;

        #endregion

        #region Constructor
        /// <summary>
        /// InitializeComponent runs first so that named elements exist before anything else.
        /// Setting DataContext to the control itself makes every XAML binding resolve against the
        /// properties declared here.
        /// </summary>
        public ucWnMInspectionView()
        {
            InitializeComponent();
            DataContext = this;
            InitializeCommands();
            DSClient = Agent.GetDataServiceClient();
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// CalcGrandTotal writes GrandTotal on this object, so it must be non-null before totals
        /// are calculated. Otherwise the resulting exception is caught and reported, and no total
        /// is written.
        /// </summary>
        public dbmlWMHeader rowWMHeader { get { return _rowWMHeader; } set { _rowWMHeader = value; RaisePropertyChanged("rowWMHeader"); } }
        /// <summary>
        /// Unlike rowWMHeader, this setter raises no change notification, so bindings do not see a
        /// reassignment.
        /// </summary>
        public dbmlWMHeader rowGlobalWMHeader { get { return _rowGlobalWMHeader; } set { _rowGlobalWMHeader = value; } }


        /// <summary>
        /// Has no initializer, so it is null until LoadInspectionData or a caller assigns
        /// rowWMHeader.
        /// </summary>
        dbmlWMHeader _rowWMHeader;
        public dbmlWMHeader rowWMInspectionHeader { get { return _rowWMInspectionHeader; } set { _rowWMInspectionHeader = value; RaisePropertyChanged("rowWMInspectionHeader"); } }

        dbmlWMHeader _rowWMInspectionHeader;
        public ObservableCollection<dbmlWMInspection> listInspection { get { return _listInspection; } set { _listInspection = value; RaisePropertyChanged("listInspection"); } }

        ObservableCollection<dbmlWMInspection> _listInspection;
        /// <summary>
        /// A plain holder with no change notification, like the other Global properties.
        /// </summary>
        public ObservableCollection<dbmlWMInspection> listGlobalInspection { get { return _listGlobalInspection; } set { _listGlobalInspection = value; } }


        ObservableCollection<dbmlWMInspection> _listGlobalInspection;
        public dbmlWMInspection rowWMInspection { get { return _rowWMInspection; } set { _rowWMInspection = value; RaisePropertyChanged("rowWMInspection"); } }

        dbmlWMInspection _rowWMInspection;
        public dbmlWMInspection rowGlobalWMInspection { get { return _rowGlobalWMInspection; } set { _rowGlobalWMInspection = value; } }

        dbmlWMInspection _rowGlobalWMInspection;



        /// <summary>
        /// Reassigning this collection notifies no binding, because the setter raises no change.
        /// </summary>
        public ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView
        {
            get { return _objdbmlWorkFlowActivityView; }
            set { _objdbmlWorkFlowActivityView = value; }
        }

        ObservableCollection<dbmlWorkFlowActivityView> _objdbmlWorkFlowActivityView;
        /// <summary>
        /// Assigned in the constructor from Agent.GetDataServiceClient().
        /// </summary>
        public DataServiceContext DSClient { get { return _DSClient; } set { _DSClient = value; } }

        DataServiceContext _DSClient;
        public DataServiceQuery DSEmployee { get { return _DSEmployee; } set { _DSEmployee = value; } }

        DataServiceQuery _DSEmployee;
        public DataServiceQuery DSRepair { get { return _DSRepair; } set { _DSRepair = value; } }

        DataServiceQuery _DSRepair;
        public ObservableCollection<dbmlEquipementView> objdbmlEquipementViewList { get { return _objdbmlEquipementViewList; } set { _objdbmlEquipementViewList = value; RaisePropertyChanged("objdbmlEquipementViewList"); } }
        public bool AllowGridEdit { get { return _AllowGridEdit; } set { _AllowGridEdit = value; RaisePropertyChanged("AllowGridEdit"); } }

        public int intRowHandle { get { return _intRowHandle; } set { _intRowHandle = value; } }
        GridControl propGrd { get { return _Propgrd; } set { _Propgrd = value; } }

        bool _EnableControl = false;
        public bool EnableControl { get { return _EnableControl; } set { _EnableControl = value; RaisePropertyChanged("EnableControl"); } }
        public bool IsEnabledBtnEditInspection { get { return _IsEnabledBtnEditInspection; } set { _IsEnabledBtnEditInspection = value; RaisePropertyChanged("IsEnabledBtnEditInspection"); } }
        public bool IsEnabledBtnSaveInspection { get { return _IsEnabledBtnSaveInspection; } set { _IsEnabledBtnSaveInspection = value; RaisePropertyChanged("IsEnabledBtnSaveInspection"); } }
        public bool IsEnabledBtnCancelInspection { get { return _IsEnabledBtnCancelInspection; } set { _IsEnabledBtnCancelInspection = value; RaisePropertyChanged("IsEnabledBtnCancelInspection"); } }

        /// <summary>
        /// Turning edit on enables only the edit button. Turning it off disables all three buttons.
        /// Both branches set EnableControl to false, so the input controls stay locked either way.
        /// This setter raises no change for IsEnabledEdit itself; its effects reach the view
        /// through the button and EnableControl properties.
        /// </summary>
        public bool IsEnabledEdit
        {
            get { return _IsEnabledEdit; }
            set
            {
                _IsEnabledEdit = value;
                if (_IsEnabledEdit == true)
                {
                    EnableDisableInspectionButtonControl(true, false, false);
                    EnableControl = false;
                }
                else
                {
                    EnableDisableInspectionButtonControl(false, false, false);
                    EnableControl = false;
                }
            }
        }
        
        /// <summary>
        /// Each of these setters raises its own property name, which must match exactly for the
        /// bound column to show or hide.
        /// </summary>
        public bool IsVisibleNozelNo { get { return _IsVisibleNozelNo; } set { _IsVisibleNozelNo = value; RaisePropertyChanged("IsVisibleNozelNo"); } }
        public bool IsVisibleNewOldFlag { get { return _IsVisibleNewOldFlag; } set { _IsVisibleNewOldFlag = value; RaisePropertyChanged("IsVisibleNewOldFlag"); } }
        public bool IsVisibleDestroy { get { return _IsVisibleDestroy; } set { _IsVisibleDestroy = value; RaisePropertyChanged("IsVisibleDestroy"); } }
        public bool IsVisibleRenew { get { return _IsVisibleRenew; } set { _IsVisibleRenew = value; RaisePropertyChanged("IsVisibleRenew"); } }
        public bool IsVisibleDenominationEquipId { get { return _IsVisibleDenominationEquipId; } set { _IsVisibleDenominationEquipId = value; RaisePropertyChanged("IsVisibleDenominationEquipId"); } }
        public bool IsVisibleRegistrationNo { get { return _IsVisibleRegistrationNo; } set { _IsVisibleRegistrationNo = value; RaisePropertyChanged("IsVisibleRegistrationNo"); } }
        public bool IsVisibleMeterNo { get { return _IsVisibleMeterNo; } set { _IsVisibleMeterNo = value; RaisePropertyChanged("IsVisibleMeterNo"); } }
        public bool IsVisibleAreaPermit { get { return _IsVisibleAreaPermit; } set { _IsVisibleAreaPermit = value; RaisePropertyChanged("IsVisibleAreaPermit"); } }
        public bool IsVisibleClass { get { return _IsVisibleClass; } set { _IsVisibleClass = value; RaisePropertyChanged("IsVisibleClass"); } }
        public bool IsVisibleMake { get { return _IsVisibleMake; } set { _IsVisibleMake = value; RaisePropertyChanged("IsVisibleMake"); } }
        public bool IsVisibleSerialNo { get { return _IsVisibleSerialNo; } set { _IsVisibleSerialNo = value; RaisePropertyChanged("IsVisibleSerialNo"); } }
        public bool IsVisibleCapacity { get { return _IsVisibleCapacity; } set { _IsVisibleCapacity = value; RaisePropertyChanged("IsVisibleCapacity"); } }
        public bool IsVisibleNos { get { return _IsVisibleNos; } set { _IsVisibleNos = value; RaisePropertyChanged("IsVisibleNos"); } }
        public bool IsVisibleType { get { return _IsVisibleType; } set { _IsVisibleType = value; RaisePropertyChanged("IsVisibleType"); } }
        public bool IsVisibleFlowRate { get { return _IsVisibleFlowRate; } set { _IsVisibleFlowRate = value; RaisePropertyChanged("IsVisibleFlowRate"); } }
        public bool IsVisibleDispensingUnitNo { get { return _IsVisibleDispensingUnitNo; } set { _IsVisibleDispensingUnitNo = value; RaisePropertyChanged("IsVisibleDispensingUnitNo"); } }
        public bool IsVisibleItemDispensed { get { return _IsVisibleItemDispensed; } set { _IsVisibleItemDispensed = value; RaisePropertyChanged("IsVisibleItemDispensed"); } }
        public bool IsVisibleRate { get { return _IsVisibleRate; } set { _IsVisibleRate = value; RaisePropertyChanged("IsVisibleRate"); } }
        public bool IsVisibleQuantity { get { return _IsVisibleQuantity; } set { _IsVisibleQuantity = value; RaisePropertyChanged("IsVisibleQuantity"); } }
        public bool IsVisibleAmount { get { return _IsVisibleAmount; } set { _IsVisibleAmount = value; RaisePropertyChanged("IsVisibleAmount"); } }
        public bool IsVisibleValidPeriod { get { return _IsVisibleValidPeriod; } set { _IsVisibleValidPeriod = value; RaisePropertyChanged("IsVisibleValidPeriod"); } }
        public bool IsVisibleRemark { get { return _IsVisibleRemark; } set { _IsVisibleRemark = value; RaisePropertyChanged("IsVisibleRemark"); } }
        public bool IsVisibleCompartmentNo { get { return _IsVisibleCompartmentNo; } set { _IsVisibleCompartmentNo = value; RaisePropertyChanged("IsVisibleCompartmentNo"); } }
        public bool IsVisibleCompartmentCapacity { get { return _IsVisibleCompartmentCapacity; } set { _IsVisibleCompartmentCapacity = value; RaisePropertyChanged("IsVisibleCompartmentCapacity"); } }
        public bool IsVisibleProofLine { get { return _IsVisibleProofLine; } set { _IsVisibleProofLine = value; RaisePropertyChanged("IsVisibleProofLine"); } }
        public bool IsVisibleDipLine { get { return _IsVisibleDipLine; } set { _IsVisibleDipLine = value; RaisePropertyChanged("IsVisibleDipLine"); } }
        public bool IsVisibleDipPipeHeight { get { return _IsVisibleDipPipeHeight; } set { _IsVisibleDipPipeHeight = value; RaisePropertyChanged("IsVisibleDipPipeHeight"); } }
        public bool IsVisibleDatumPlateHeight { get { return _IsVisibleDatumPlateHeight; } set { _IsVisibleDatumPlateHeight = value; RaisePropertyChanged("IsVisibleDatumPlateHeight"); } }
        public bool IsVisibleDeadStock { get { return _IsVisibleDeadStock; } set { _IsVisibleDeadStock = value; RaisePropertyChanged("IsVisibleDeadStock"); } }
        public bool IsVisibleTankNo { get { return _IsVisibleTankNo; } set { _IsVisibleTankNo = value; RaisePropertyChanged("IsVisibleTankNo"); } }
        public bool IsVisibleInternerDiameter { get { return _IsVisibleInternerDiameter; } set { _IsVisibleInternerDiameter = value; RaisePropertyChanged("IsVisibleInternerDiameter"); } }
        public bool IsVisibleHeightOfTank { get { return _IsVisibleHeightOfTank; } set { _IsVisibleHeightOfTank = value; RaisePropertyChanged("IsVisibleHeightOfTank"); } }
        public bool IsVisibleDipRefoint { get { return _IsVisibleDipRefoint; } set { _IsVisibleDipRefoint = value; RaisePropertyChanged("IsVisibleDipRefoint"); } }
        public bool IsVisibleMethodofCalibration { get { return _IsVisibleMethodofCalibration; } set { _IsVisibleMethodofCalibration = value; RaisePropertyChanged("IsVisibleMethodofCalibration"); } }
        public bool IsVisibleTankContent { get { return _IsVisibleTankContent; } set { _IsVisibleTankContent = value; RaisePropertyChanged("IsVisibleTankContent"); } }

        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        public string txtRitchTxtEdit { get { return _txtRitchTxtEdit; } set { _txtRitchTxtEdit = value; RaisePropertyChanged("txtRitchTxtEdit"); } }
        #endregion

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when there are no subscribers. WPF refreshes only bindings whose path
        /// equals propertyName, so a misspelt name updates nothing.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Move focus of grid to next column through enter
        /// </summary>
        private void Grid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // PreviewKeyDown tunnels down before the grid handles the key. Marking Enter handled
            // stops the grid's own Enter behaviour, and focus then moves to the next focusable
            // element instead. Every other key passes through untouched.
            var originalSource = e.OriginalSource as UIElement;
            if (e.Key == Key.Return)
            {
                e.Handled = true;
                // OriginalSource is cast with "as", so if Enter arrives from a source that is not
                // a UIElement, originalSource is null and this line throws.
                originalSource.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Looks up a column by field name, makes it the current column and opens its editor, so
        /// typing starts in that cell.
        /// </summary>
        private void SetFocusedGridColumn(string strColumnFieldName)
        {
            propGrd.CurrentColumn = propGrd.Columns[strColumnFieldName];
            propGrd.View.ShowEditor();
        }

        /// <summary>
        /// The arguments map in order to the edit, save and cancel button flags. Each flag raises
        /// its own change.
        /// </summary>
        private void EnableDisableInspectionButtonControl(bool blnEditInspection, bool blnSaveInspection, bool blnCancelInspection)
        {
            IsEnabledBtnEditInspection = blnEditInspection;
            IsEnabledBtnSaveInspection = blnSaveInspection;
            IsEnabledBtnCancelInspection = blnCancelInspection;
        }

        /// <summary>
        /// Every parse uses decimal.TryParse, which sets its output to 0 on failure, so a blank or
        /// non-numeric field adds 0 instead of throwing. Parsing follows the current culture, so
        /// the text must use its decimal separator.
        /// </summary>
        private void CalcGrandTotal()
        {
            try
            {
                // Tank lorry renewal or alteration: labour comes from txtTankLoryAmount, and
                // decFinalTotal is added as well.
                if (intBPId == (int)FormCode.TankLorryRenewalBpId || intBPId == (int)EnumValueMaping.FormCodeforAlteration.TankLorryFormBPIdforAlt)
                {
                    decimal decLabourTotal = 0;
                    decimal.TryParse(txtTankLoryAmount.Text, out decLabourTotal);

                    decimal decOtherCharges = new decimal(0);
                    decimal.TryParse(txtOtherCharges.Text, out decOtherCharges);

                    decimal decCarriageCharges = new decimal(0);
                    decimal.TryParse(txtCarriageCharges.Text, out decCarriageCharges);

                    decimal decConveyance = new decimal(0);
                    decimal.TryParse(txtConveyanceCharges.Text, out decConveyance);

                    decimal decAdjusting = new decimal(0);
                    decimal.TryParse(txtAdjustingCharges.Text, out decAdjusting);

                    // For example, a tank lorry amount of 100, decFinalTotal 0, other charges 10,
                    // carriage 5, conveyance left blank and adjusting 2 give 100 + 0 + 10 + 5 + 0
                    // + 2 = 117.
                    decimal decGrandTotal = decLabourTotal + decFinalTotal + decOtherCharges + decCarriageCharges + decConveyance + decAdjusting;

                    rowWMHeader.GrandTotal = decGrandTotal;
                }
                else if (intBPId == (int)FormCode.AutoTaxiMeterRenewalBpId || intBPId == (int)EnumValueMaping.FormCodeforAlteration.AutoTaxiMeterFormBPIdforAlt)
                {

                    // Auto taxi meter renewal or alteration: labour comes from txtAmount, and
                    // decFinalTotal is not included.
                    decimal decLabourTotal = 0;
                    decimal.TryParse(txtAmount.Text, out decLabourTotal);

                    decimal decOtherCharges = new decimal(0);
                    decimal.TryParse(txtOtherCharges.Text, out decOtherCharges);

                    decimal decCarriageCharges = new decimal(0);
                    decimal.TryParse(txtCarriageCharges.Text, out decCarriageCharges);

                    decimal decConveyance = new decimal(0);
                    decimal.TryParse(txtConveyanceCharges.Text, out decConveyance);

                    decimal decAdjusting = new decimal(0);
                    decimal.TryParse(txtAdjustingCharges.Text, out decAdjusting);

                    decimal decGrandTotal = decLabourTotal + decOtherCharges + decCarriageCharges + decConveyance + decAdjusting;

                    rowWMHeader.GrandTotal = decGrandTotal;
                }
                else
                {
                    // Every other process takes labour from the displayed total summary text of
                    // the amount column. That text must parse as a plain decimal in the current
                    // culture, or labour counts as 0.
                    decimal decLabourTotal = new decimal(0);
                    decimal.TryParse(colAmount.TotalSummaryText, out decLabourTotal);

                    decimal decOtherCharges = new decimal(0);
                    decimal.TryParse(txtOtherCharges.Text, out decOtherCharges);

                    decimal decCarriageCharges = new decimal(0);
                    decimal.TryParse(txtCarriageCharges.Text, out decCarriageCharges);

                    decimal decConveyance = new decimal(0);
                    decimal.TryParse(txtConveyanceCharges.Text, out decConveyance);

                    decimal decAdjusting = new decimal(0);
                    decimal.TryParse(txtAdjustingCharges.Text, out decAdjusting);

                    // For example, a summary of 250 with other charges 20 and the rest blank gives
                    // 250 + 20 = 270.
                    decimal decGrandTotal = decLabourTotal + decOtherCharges + decCarriageCharges + decConveyance + decAdjusting;

                    rowWMHeader.GrandTotal = decGrandTotal;
                }
            }

            catch (Exception ex)
            {
                // Reports the assembly name, class name, method name and message. If the failure
                // comes before the assignment, GrandTotal keeps its previous value.
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// The service call is asynchronous: it returns at once, and the results arrive later in
        /// WMInspectionGetByWMHeaderIdAckIdCompleted. The office id comes from SecurityInfoClient.
        /// The catch sees only failures raised while the call is being set up.
        /// </summary>
        public void LoadInspectionData(dbmlWMHeader rowWMHeader, int intFPSHeaderId, int intBusinessProcessId, int intAckId)
        {
            try
            {
                // The rowWMHeader and intAckId parameters hide the property and field of the same
                // names, so "this." is needed to assign them. Setting the property also raises its
                // change.
                this.rowWMHeader = rowWMHeader;
                // The parameter intFPSHeaderId is stored as intWMHeaderId and is passed to the
                // lookup as the header id.
                intWMHeaderId = intFPSHeaderId;
                intBPId = intBusinessProcessId;
                this.intAckId = intAckId;
                Agent.WMInspectionGetByWMHeaderIdAckId(intFPSHeaderId, intAckId, intBPId, SecurityInfoClient.OfficeId, WMInspectionGetByWMHeaderIdAckIdCompleted);
            }
            catch (Exception ex)
            {
                commonStatic.MessageBoxError(ex.Message.ToString());
            }
        }
        #endregion
    }

    /// <summary>
    /// Declares no members. It exists only as the type of objclsHookManager.
    /// </summary>
    class clsHookManager { }
}

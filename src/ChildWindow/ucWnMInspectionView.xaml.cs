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
        string _dateFormat = SecurityInfoClient.DateFormat;
        public string dateFormat { get { return _dateFormat; } set { _dateFormat = value; RaisePropertyChanged("dateFormat"); } }

        #region Global Declaration(private members)
        /// <summary>
        /// intBPId chooses which grand-total formula CalcGrandTotal uses.
        /// </summary>
        public int intWMHeaderId, intBPId, intAckId;
        public bool IsAddInspection = false;
        bool IsAdd = false;
        public bool IsEdit = false;
        decimal decFinalTotal = 0;
        decimal decAmountTemp = 0;
        public int intWorkflowId = 0;

        clsHookManager objclsHookManager = new clsHookManager();
        returndbmlWMInspection objreturndbmlWMInspection;

        MasterWCFagent Agent = new MasterWCFagent();
        CommodityWCFAgent AgentCommodity = new CommodityWCFAgent();
        FICWCFagent AgentFIC = new FICWCFagent();
        /// <summary>
        /// This is the client clock at construction time, not the server's time.
        /// </summary>
        DateTime dtServerDate = DateTime.Now;
        dbmlWMHeader _rowGlobalWMHeader = new dbmlWMHeader();
        ObservableCollection<dbmlEquipementView> _objdbmlEquipementViewList = new ObservableCollection<dbmlEquipementView>();
        bool _AllowGridEdit = false;
        int _intRowHandle = 0;
        GridControl _Propgrd = new GridControl();

        bool _IsEnabledBtnEditInspection = false;
        bool _IsEnabledBtnSaveInspection = false;
        bool _IsEnabledBtnCancelInspection = false;

        bool _IsEnabledEdit = false;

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
        /// A value of -1 means no id has been assigned yet.
        /// </summary>
        public int intPersistId = -1;

        #endregion

        #region Constructor
        public ucWnMInspectionView()
        {
            InitializeComponent();
            // The control is its own DataContext, so XAML bindings go straight to the properties
            // below and rely on the PropertyChanged events they raise.
            DataContext = this;
            InitializeCommands();
            // A single data service context is created per view and reused for every query made
            // from it.
            DSClient = Agent.GetDataServiceClient();
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// The setter notifies the view, so assigning a new header refreshes every bound header
        /// field, GrandTotal included.
        /// </summary>
        public dbmlWMHeader rowWMHeader { get { return (dbmlWMHeader)_rowWMHeader; } set { _rowWMHeader = (dbmlWMHeader)value; RaisePropertyChanged("rowWMHeader"); } }
        /// <summary>
        /// The Global copies do not raise PropertyChanged, so assigning them never refreshes the
        /// view.
        /// </summary>
        public dbmlWMHeader rowGlobalWMHeader { get { return (dbmlWMHeader)_rowGlobalWMHeader; } set { _rowGlobalWMHeader = (dbmlWMHeader)value; } }


        dbmlWMHeader _rowWMHeader;
        public dbmlWMHeader rowWMInspectionHeader { get { return (dbmlWMHeader)_rowWMInspectionHeader; } set { _rowWMInspectionHeader = (dbmlWMHeader)value; RaisePropertyChanged("rowWMInspectionHeader"); } }

        dbmlWMHeader _rowWMInspectionHeader;
        public ObservableCollection<dbmlWMInspection> listInspection { get { return (ObservableCollection<dbmlWMInspection>)_listInspection; } set { _listInspection = (ObservableCollection<dbmlWMInspection>)value; RaisePropertyChanged("listInspection"); } }

        ObservableCollection<dbmlWMInspection> _listInspection;
        public ObservableCollection<dbmlWMInspection> listGlobalInspection { get { return (ObservableCollection<dbmlWMInspection>)_listGlobalInspection; } set { _listGlobalInspection = (ObservableCollection<dbmlWMInspection>)value; } }


        ObservableCollection<dbmlWMInspection> _listGlobalInspection;
        public dbmlWMInspection rowWMInspection { get { return (dbmlWMInspection)_rowWMInspection; } set { _rowWMInspection = (dbmlWMInspection)value; RaisePropertyChanged("rowWMInspection"); } }

        dbmlWMInspection _rowWMInspection;
        public dbmlWMInspection rowGlobalWMInspection { get { return (dbmlWMInspection)_rowGlobalWMInspection; } set { _rowGlobalWMInspection = (dbmlWMInspection)value; } }

        dbmlWMInspection _rowGlobalWMInspection;



        public ObservableCollection<dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView
        {
            get { return _objdbmlWorkFlowActivityView; }
            set { _objdbmlWorkFlowActivityView = (ObservableCollection<dbmlWorkFlowActivityView>)value; }
        }

        ObservableCollection<dbmlWorkFlowActivityView> _objdbmlWorkFlowActivityView;
        public DataServiceContext DSClient { get { return (DataServiceContext)_DSClient; } set { _DSClient = (DataServiceContext)value; } }

        DataServiceContext _DSClient;
        public DataServiceQuery DSEmployee { get { return (DataServiceQuery)_DSEmployee; } set { _DSEmployee = (DataServiceQuery)value; } }

        DataServiceQuery _DSEmployee;
        public DataServiceQuery DSRepair { get { return (DataServiceQuery)_DSRepair; } set { _DSRepair = (DataServiceQuery)value; } }

        DataServiceQuery _DSRepair;
        public ObservableCollection<dbmlEquipementView> objdbmlEquipementViewList { get { return (ObservableCollection<dbmlEquipementView>)_objdbmlEquipementViewList; } set { _objdbmlEquipementViewList = (ObservableCollection<dbmlEquipementView>)value; RaisePropertyChanged("objdbmlEquipementViewList"); } }
        public bool AllowGridEdit { get { return (bool)_AllowGridEdit; } set { _AllowGridEdit = (bool)value; RaisePropertyChanged("AllowGridEdit"); } }

        /// <summary>
        /// intRowHandle raises no change notification and is read only from code.
        /// </summary>
        public int intRowHandle { get { return (int)_intRowHandle; } set { _intRowHandle = (int)value; } }
        GridControl propGrd { get { return (GridControl)_Propgrd; } set { _Propgrd = (GridControl)value; } }

        bool _EnableControl = false;
        public bool EnableControl { get { return (bool)_EnableControl; } set { _EnableControl = (bool)value; RaisePropertyChanged("EnableControl"); } }
        public bool IsEnabledBtnEditInspection { get { return (bool)_IsEnabledBtnEditInspection; } set { _IsEnabledBtnEditInspection = (bool)value; RaisePropertyChanged("IsEnabledBtnEditInspection"); } }
        public bool IsEnabledBtnSaveInspection { get { return (bool)_IsEnabledBtnSaveInspection; } set { _IsEnabledBtnSaveInspection = (bool)value; RaisePropertyChanged("IsEnabledBtnSaveInspection"); } }
        public bool IsEnabledBtnCancelInspection { get { return (bool)_IsEnabledBtnCancelInspection; } set { _IsEnabledBtnCancelInspection = (bool)value; RaisePropertyChanged("IsEnabledBtnCancelInspection"); } }

        /// <summary>
        /// Setting this property never enables Save or Cancel. True enables only the Edit button
        /// and false disables all three. In both cases the input fields are locked through
        /// EnableControl, so editing starts only when the Edit action itself unlocks them.
        /// </summary>
        public bool IsEnabledEdit
        {
            get { return (bool)_IsEnabledEdit; }
            set
            {
                _IsEnabledEdit = (bool)value;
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
        
        public bool IsVisibleNozelNo { get { return (bool)_IsVisibleNozelNo; } set { _IsVisibleNozelNo = (bool)value; RaisePropertyChanged("IsVisibleNozelNo"); } }
        public bool IsVisibleNewOldFlag { get { return (bool)_IsVisibleNewOldFlag; } set { _IsVisibleNewOldFlag = (bool)value; RaisePropertyChanged("IsVisibleNewOldFlag"); } }
        public bool IsVisibleDestroy { get { return (bool)_IsVisibleDestroy; } set { _IsVisibleDestroy = (bool)value; RaisePropertyChanged("IsVisibleDestroy"); } }
        public bool IsVisibleRenew { get { return (bool)_IsVisibleRenew; } set { _IsVisibleRenew = (bool)value; RaisePropertyChanged("IsVisibleRenew"); } }
        public bool IsVisibleDenominationEquipId { get { return (bool)_IsVisibleDenominationEquipId; } set { _IsVisibleDenominationEquipId = (bool)value; RaisePropertyChanged("IsVisibleDenominationEquipId"); } }
        public bool IsVisibleRegistrationNo { get { return (bool)_IsVisibleRegistrationNo; } set { _IsVisibleRegistrationNo = (bool)value; RaisePropertyChanged("IsVisibleRegistrationNo"); } }
        public bool IsVisibleMeterNo { get { return (bool)_IsVisibleMeterNo; } set { _IsVisibleMeterNo = (bool)value; RaisePropertyChanged("IsVisibleMeterNo"); } }
        public bool IsVisibleAreaPermit { get { return (bool)_IsVisibleAreaPermit; } set { _IsVisibleAreaPermit = (bool)value; RaisePropertyChanged("IsVisibleAreaPermit"); } }
        public bool IsVisibleClass { get { return (bool)_IsVisibleClass; } set { _IsVisibleClass = (bool)value; RaisePropertyChanged("IsVisibleClass"); } }
        public bool IsVisibleMake { get { return (bool)_IsVisibleMake; } set { _IsVisibleMake = (bool)value; RaisePropertyChanged("IsVisibleMake"); } }
        public bool IsVisibleSerialNo { get { return (bool)_IsVisibleSerialNo; } set { _IsVisibleSerialNo = (bool)value; RaisePropertyChanged("IsVisibleSerialNo"); } }
        public bool IsVisibleCapacity { get { return (bool)_IsVisibleCapacity; } set { _IsVisibleCapacity = (bool)value; RaisePropertyChanged("IsVisibleCapacity"); } }
        public bool IsVisibleNos { get { return (bool)_IsVisibleNos; } set { _IsVisibleNos = (bool)value; RaisePropertyChanged("IsVisibleNos"); } }
        public bool IsVisibleType { get { return (bool)_IsVisibleType; } set { _IsVisibleType = (bool)value; RaisePropertyChanged("IsVisibleType"); } }
        public bool IsVisibleFlowRate { get { return (bool)_IsVisibleFlowRate; } set { _IsVisibleFlowRate = (bool)value; RaisePropertyChanged("IsVisibleFlowRate"); } }
        public bool IsVisibleDispensingUnitNo { get { return (bool)_IsVisibleDispensingUnitNo; } set { _IsVisibleDispensingUnitNo = (bool)value; RaisePropertyChanged("IsVisibleDispensingUnitNo"); } }
        public bool IsVisibleItemDispensed { get { return (bool)_IsVisibleItemDispensed; } set { _IsVisibleItemDispensed = (bool)value; RaisePropertyChanged("IsVisibleItemDispensed"); } }
        public bool IsVisibleRate { get { return (bool)_IsVisibleRate; } set { _IsVisibleRate = (bool)value; RaisePropertyChanged("IsVisibleRate"); } }
        public bool IsVisibleQuantity { get { return (bool)_IsVisibleQuantity; } set { _IsVisibleQuantity = (bool)value; RaisePropertyChanged("IsVisibleQuantity"); } }
        public bool IsVisibleAmount { get { return (bool)_IsVisibleAmount; } set { _IsVisibleAmount = (bool)value; RaisePropertyChanged("IsVisibleAmount"); } }
        public bool IsVisibleValidPeriod { get { return (bool)_IsVisibleValidPeriod; } set { _IsVisibleValidPeriod = (bool)value; RaisePropertyChanged("IsVisibleValidPeriod"); } }
        public bool IsVisibleRemark { get { return (bool)_IsVisibleRemark; } set { _IsVisibleRemark = (bool)value; RaisePropertyChanged("IsVisibleRemark"); } }
        public bool IsVisibleCompartmentNo { get { return (bool)_IsVisibleCompartmentNo; } set { _IsVisibleCompartmentNo = (bool)value; RaisePropertyChanged("IsVisibleCompartmentNo"); } }
        public bool IsVisibleCompartmentCapacity { get { return (bool)_IsVisibleCompartmentCapacity; } set { _IsVisibleCompartmentCapacity = (bool)value; RaisePropertyChanged("IsVisibleCompartmentCapacity"); } }
        public bool IsVisibleProofLine { get { return (bool)_IsVisibleProofLine; } set { _IsVisibleProofLine = (bool)value; RaisePropertyChanged("IsVisibleProofLine"); } }
        public bool IsVisibleDipLine { get { return (bool)_IsVisibleDipLine; } set { _IsVisibleDipLine = (bool)value; RaisePropertyChanged("IsVisibleDipLine"); } }
        public bool IsVisibleDipPipeHeight { get { return (bool)_IsVisibleDipPipeHeight; } set { _IsVisibleDipPipeHeight = (bool)value; RaisePropertyChanged("IsVisibleDipPipeHeight"); } }
        public bool IsVisibleDatumPlateHeight { get { return (bool)_IsVisibleDatumPlateHeight; } set { _IsVisibleDatumPlateHeight = (bool)value; RaisePropertyChanged("IsVisibleDatumPlateHeight"); } }
        public bool IsVisibleDeadStock { get { return (bool)_IsVisibleDeadStock; } set { _IsVisibleDeadStock = (bool)value; RaisePropertyChanged("IsVisibleDeadStock"); } }
        public bool IsVisibleTankNo { get { return (bool)_IsVisibleTankNo; } set { _IsVisibleTankNo = (bool)value; RaisePropertyChanged("IsVisibleTankNo"); } }
        public bool IsVisibleInternerDiameter { get { return (bool)_IsVisibleInternerDiameter; } set { _IsVisibleInternerDiameter = (bool)value; RaisePropertyChanged("IsVisibleInternerDiameter"); } }
        public bool IsVisibleHeightOfTank { get { return (bool)_IsVisibleHeightOfTank; } set { _IsVisibleHeightOfTank = (bool)value; RaisePropertyChanged("IsVisibleHeightOfTank"); } }
        public bool IsVisibleDipRefoint { get { return (bool)_IsVisibleDipRefoint; } set { _IsVisibleDipRefoint = (bool)value; RaisePropertyChanged("IsVisibleDipRefoint"); } }
        public bool IsVisibleMethodofCalibration { get { return (bool)_IsVisibleMethodofCalibration; } set { _IsVisibleMethodofCalibration = (bool)value; RaisePropertyChanged("IsVisibleMethodofCalibration"); } }
        public bool IsVisibleTankContent { get { return (bool)_IsVisibleTankContent; } set { _IsVisibleTankContent = (bool)value; RaisePropertyChanged("IsVisibleTankContent"); } }

        public string txtRitchTxtEdit { get { return (string)_txtRitchTxtEdit; } set { _txtRitchTxtEdit = (string)value; RaisePropertyChanged("txtRitchTxtEdit"); } }
        #endregion

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;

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
            var c = e.OriginalSource as UIElement;
            if (e.Key == Key.Return)
            {
                // Enter is marked handled so the grid does not commit the row or move down, and
                // focus moves to the next focusable element instead.
                e.Handled = true;
                // OriginalSource is cast with "as", so if Enter arrives from a source that is not
                // a UIElement, c is null and this line throws.
                c.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }
        #endregion

        #region Methods
        private void SetFocusedGridColumn(string strColumnFieldName)
        {
            // The field name must match an existing column; otherwise Columns returns no column
            // and the editor opens on an unintended cell or fails.
            propGrd.CurrentColumn = propGrd.Columns[strColumnFieldName];
            // ShowEditor acts on propGrd, which starts as a fresh GridControl that is not on
            // screen, so propGrd must be pointed at the live grid first.
            propGrd.View.ShowEditor();
        }

        private void EnableDisableInspectionButtonControl(bool blnEditInspection, bool blnSaveInspection, bool blnCancelInspection)
        {
            IsEnabledBtnEditInspection = blnEditInspection;
            IsEnabledBtnSaveInspection = blnSaveInspection;
            IsEnabledBtnCancelInspection = blnCancelInspection;
        }

        private void CalcGrandTotal()
        {
            try
            {
                // The grand total is assembled three ways depending on the business process id.
                // For 1197 and 1212 the labour amount comes from the tank lorry amount box and
                // decFinalTotal is added on top; for 1192 and 1213 it comes from the single amount
                // box; for every other process it is read from the grid's Amount column total
                // summary text. Each branch then adds the same four extra charges: other,
                // carriage, conveyance and adjusting.
                if (intBPId == 1197 || intBPId == 1212)
                {
                    decimal decLabourTotal = 0;
                    // TryParse leaves the value at zero when the text is empty or not a number, so
                    // a blank or mistyped charge box silently counts as zero rather than blocking
                    // the total.
                    decimal.TryParse(txtTankLoryAmount.Text, out decLabourTotal);

                    decimal decOtherCharges = new decimal(0);
                    decimal.TryParse(txtOtherCharges.Text, out decOtherCharges);

                    decimal decCarriageCharges = new decimal(0);
                    decimal.TryParse(txtCarriageCharges.Text, out decCarriageCharges);

                    decimal decConveyance = new decimal(0);
                    decimal.TryParse(txtConveyanceCharges.Text, out decConveyance);

                    decimal decAdjusting = new decimal(0);
                    decimal.TryParse(txtAdjustingCharges.Text, out decAdjusting);

                    // Only this branch includes decFinalTotal. For example, lorry amount 500,
                    // decFinalTotal 1200, other 50, carriage 0, conveyance 25 and adjusting 10
                    // gives a grand total of 1785.
                    decimal decGrandTotal = decLabourTotal + decFinalTotal + decOtherCharges + decCarriageCharges + decConveyance + decAdjusting;

                    // The result is written to the bound header row, not to a text box, so
                    // rowWMHeader must already be set by LoadInspectionData before this runs. If
                    // it is still null, the write throws and the error ends up in the catch below.
                    rowWMHeader.GrandTotal = decGrandTotal;
                }
                else if (intBPId == 1192 || intBPId == 1213)
                {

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

                    // Example: amount 800 with other 40, carriage 60, conveyance 0 and adjusting 0
                    // gives a grand total of 900.
                    decimal decGrandTotal = decLabourTotal + decOtherCharges + decCarriageCharges + decConveyance + decAdjusting;

                    rowWMHeader.GrandTotal = decGrandTotal;
                }
                else
                {
                    decimal decLabourTotal = new decimal(0);
                    // The total summary text is parsed as displayed, so a summary format that adds
                    // symbols or grouping characters the current culture cannot parse leaves the
                    // labour total at zero.
                    decimal.TryParse(colAmount.TotalSummaryText, out decLabourTotal);

                    decimal decOtherCharges = new decimal(0);
                    decimal.TryParse(txtOtherCharges.Text, out decOtherCharges);

                    decimal decCarriageCharges = new decimal(0);
                    decimal.TryParse(txtCarriageCharges.Text, out decCarriageCharges);

                    decimal decConveyance = new decimal(0);
                    decimal.TryParse(txtConveyanceCharges.Text, out decConveyance);

                    decimal decAdjusting = new decimal(0);
                    decimal.TryParse(txtAdjustingCharges.Text, out decAdjusting);

                    // Example: a column total of 1500 with other 100 and the remaining charges
                    // blank gives a grand total of 1600.
                    decimal decGrandTotal = decLabourTotal + decOtherCharges + decCarriageCharges + decConveyance + decAdjusting;

                    rowWMHeader.GrandTotal = decGrandTotal;
                }
            }

            catch (Exception ex)
            {
                // Any failure while totalling is reported in a message box that names this
                // assembly, class and method; GrandTotal keeps its previous value.
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// This is the entry point that binds a header to the screen. The ids are stored first so
        /// that CalcGrandTotal and the completion callback see the right business process and
        /// acknowledgement. The inspection rows then arrive asynchronously through
        /// WMInspectionGetByWMHeaderIdAckIdCompleted, so nothing on the screen reflects the new
        /// header until that callback runs.
        /// </summary>
        public void LoadInspectionData(dbmlWMHeader rowWMHeader, int intFPSHeaderId, int intBusinessProcessId, int intAckId)
        {
            try
            {
                this.rowWMHeader = rowWMHeader;
                intWMHeaderId = intFPSHeaderId;
                intBPId = intBusinessProcessId;
                this.intAckId = intAckId;
                // The query is scoped by header id, acknowledgement id, business process id and
                // the signed-in user's office.
                Agent.WMInspectionGetByWMHeaderIdAckId(intFPSHeaderId, intAckId, intBPId, SecurityInfoClient.OfficeId, WMInspectionGetByWMHeaderIdAckIdCompleted);
            }
            catch (Exception ex)
            {
                commonStatic.MessageBoxError(ex.Message.ToString());
            }
        }
        #endregion
    }

    class clsHookManager { }
}

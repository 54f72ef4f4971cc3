/*
 * Runs a search panel that works as an in-place modal dialog: it finds records for the form family
 * given by BPId and shows them in grdActiveWnMSearch. The caller sets BPId and DSClient, calls
 * SetParent and SetSearchHeader, and then calls ShowHandlerDialog, which disables the parent and
 * pumps the dispatcher until HideHandlerDialog runs. The three key lookups (acknowledgement,
 * license and receipt number) each map BPId to a renewal id through a switch, call the agent and
 * bind the returned list to the grid. The Get Data button instead builds a data service query and
 * binds the grid to wcfIFBDWMHeader.Data, and blnDataService records which of the two kinds of
 * source was bound last. Each lookup starts either from a button click or from keyboard focus
 * landing on that button.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Threading;
using Common;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;
using DevExpress.Xpf.Core.ServerMode;
using Loding;

namespace WnMModule.ChildWindow
{
    public partial class cwActiveWnMSearchView : UserControl, IComponentConnector
    {
        /// <summary>
        /// Element that is disabled while the panel is up and re-enabled when it hides. It stays
        /// null until SetParent runs, and both ShowHandlerDialog and HideHandlerDialog dereference
        /// it without a check.
        /// </summary>
        private UIElement _parent;
        /// <summary>
        /// One service agent is created with the view and reused by every request. The three key
        /// lookups call its WMHeaderRenewalViewGetBy methods, and the Get Data path calls
        /// DSWMHeaderRenewalViewGetByBPId.
        /// </summary>
        private MasterWCFagent Agent = new MasterWCFagent();
        /// <summary>
        /// Loop flag for ShowHandlerDialog. It is reset to false when the panel opens and set to
        /// true by HideHandlerDialog, which ends the wait loop at its next check.
        /// </summary>
        private bool _hideRequest = false;
        /// <summary>
        /// Value that ShowHandlerDialog hands back to its caller when its loop ends.
        /// </summary>
        private bool _result = false;
        String strFromDate = string.Empty;
        String strToDate = string.Empty;
        /// <summary>
        /// Form-family id, set by the caller before any lookup. Every lookup switch matches it
        /// against pairs made of a renewal id and its alteration counterpart. An id that is in none
        /// of the pairs makes the lookup buttons do nothing, with no message shown.
        /// </summary>
        public int BPId;
        /// <summary>
        /// Set to true after ActiveWMHeaderGetByBPId binds the grid to the data source, and to
        /// false after a key lookup binds a returned list. A lookup that finds no rows, fails or
        /// throws leaves it unchanged, so it reflects the last successful binding even when an
        /// empty result has since set ItemsSource to null.
        /// </summary>
        public Boolean blnDataService = false;
        /// <summary>
        /// Data service context handed to wcfIFBDWMHeader in ActiveWMHeaderGetByBPId. It starts as
        /// null, and in this class it is assigned only through the public DSClient setter.
        /// </summary>
        private System.Data.Services.Client.DataServiceContext _DSClient = default(System.Data.Services.Client.DataServiceContext);
        /// <summary>
        /// Query built last by ActiveWMHeaderGetByBPId. The agent's result is cast with as, so a
        /// returned object of any other type is stored as null.
        /// </summary>
        private System.Data.Services.Client.DataServiceQuery _DSWMHeader = default(System.Data.Services.Client.DataServiceQuery);

        /// <summary>
        /// Loads the markup and connects the named elements used throughout, such as txtAckNo,
        /// grdActiveWnMSearch and wcfIFBDWMHeader. Nothing else is initialised here, so BPId,
        /// DSClient and the parent element must be supplied by the caller afterwards.
        /// </summary>
        public cwActiveWnMSearchView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Public pass-through for _DSClient. ActiveWMHeaderGetByBPId reads it when it wires up the
        /// data source, so it should be assigned before Get Data is pressed.
        /// </summary>
        public System.Data.Services.Client.DataServiceContext DSClient
        {
            get { return _DSClient; }
            set { _DSClient = value; }
        }

        /// <summary>
        /// Public pass-through for _DSWMHeader. ActiveWMHeaderGetByBPId overwrites it whenever BPId
        /// matches one of its cases, so reading it afterwards returns the query that was bound
        /// last.
        /// </summary>
        public System.Data.Services.Client.DataServiceQuery DSWMHeader
        {
            get { return _DSWMHeader; }
            set { _DSWMHeader = value; }
        }

        /// <summary>
        /// Sets the parent element to disable while the dialog is shown.
        /// </summary>
        public void SetParent(UIElement parent)
        {
            // Must run before ShowHandlerDialog or HideHandlerDialog, because both read _parent
            // without a null check. The element is only disabled, not hidden, so it stays visible
            // behind the panel.
            _parent = parent;
        }

        /// <summary>
        /// Shows the dialog. Blocks the calling thread until the dialog is closed.
        /// </summary>
        public Boolean ShowHandlerDialog()
        {
            // The panel is shown and the parent disabled before the loop starts, because the rest
            // of this method does not run again until the panel is hidden.
            this.Visibility = Visibility.Visible;
            // Disabling _parent keeps input away from the page underneath while the panel is up.
            // HideHandlerDialog is the only place in this class that turns it back on.
            _parent.IsEnabled = false;
            // Reset so that a panel hidden earlier can be shown again. Without it, a second call
            // would find the flag still true and leave the loop at once.
            _hideRequest = false;

            // Keeps the calling thread inside this method while UI work still gets processed, so
            // the caller's next statement runs only after HideHandlerDialog sets the flag.
            // Handlers such as BtnClose_Click run from within the Invoke call below.
            while (_hideRequest == false)
            {
                // Leaves the loop once the dispatcher starts or finishes shutting down, because
                // queued work is no longer processed then and the close button could not set the
                // flag.
                if (this.Dispatcher.HasShutdownStarted || this.Dispatcher.HasShutdownFinished)
                    break;
                // Invoking an empty delegate at Background priority returns only after the
                // dispatcher has run the queued work of higher priority, such as input and
                // rendering. On each pass, clicks and key presses on the panel are therefore
                // handled.
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new ThreadStart(delegate { }));
                // Pause between passes so the loop does not spin the CPU. Each pass takes at least
                // 20 ms, so the flag is checked at most about 50 times a second, and a hide
                // request is noticed within about one pause.
                Thread.Sleep(20);
            }

            // Returned when the loop ends, whether HideHandlerDialog ended it or the dispatcher
            // shut down.
            return _result;
        }

        /// <summary>
        /// Hides the dialog and changes __hideRequest to unblock the __parent thread;
        /// </summary>
        public void HideHandlerDialog()
        {
            // Set first. The wait loop in ShowHandlerDialog sees the new value once the current
            // Invoke pass returns, which is after the two lines below have run.
            _hideRequest = true;
            // Hidden rather than Collapsed, so the panel keeps its space in the layout while it
            // cannot be seen.
            this.Visibility = Visibility.Hidden;
            // Re-enables the element that ShowHandlerDialog disabled. With no prior SetParent
            // call, _parent is null here and the line throws NullReferenceException.
            _parent.IsEnabled = true;
        }

        /// <summary>
        /// Sends a click on the acknowledgement button to GetDataByAckNo. Each case pair maps a
        /// renewal id and its alteration id to the same renewal id, which is passed as the second
        /// argument, while BPId itself is always passed as the first. Focus taken by the click is
        /// ignored by btnGetDataByAckNo_GotFocus, so the click searches once.
        /// </summary>
        private void btnGetDataByAckNo_Click(object sender, RoutedEventArgs e)
        {
            // C# rejects duplicate case labels, so every id in these pairs must be a distinct
            // value. Adding a family means adding its pair here and in each of the other lookup
            // switches.
            switch (BPId)
            {
                // OthersFormBPIdforAlt pairs with WeightandMeasuresRenewalBpId, whereas in the
                // other pairs the alteration name repeats the renewal name.
                case (int)FormCode.WeightandMeasuresRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.OthersFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.WeightandMeasuresRenewalBpId); break;
                case (int)FormCode.CaratWeightRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.CaratWeightFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.CaratWeightRenewalBpId); break;
                case (int)FormCode.CylinderKnobRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.CylinderKnobFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.CylinderKnobRenewalBpId); break;
                // Example: if BPId is SheetMetalFormBPIdforAlt, the call is
                // GetDataByAckNo(SheetMetalFormBPIdforAlt, SheetMetalRenewalBpId). If BPId is
                // SheetMetalRenewalBpId, both arguments are that renewal id.
                case (int)FormCode.SheetMetalRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.SheetMetalFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.SheetMetalRenewalBpId); break;
                case (int)FormCode.IronHexagonalRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.IronHexagonalFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.IronHexagonalRenewalBpId); break;
                case (int)FormCode.ConicalLitersRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ConicalLitersFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.ConicalLitersRenewalBpId); break;
                case (int)FormCode.ClothMeterRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ClothMeterFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.ClothMeterRenewalBpId); break;
                case (int)FormCode.BeamScalesRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.BeamScalesFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.BeamScalesRenewalBpId); break;
                // BeamScalesDia keeps its own renewal id in the lookups, although SetSearchHeader
                // gives it the same header text as BeamScales.
                case (int)FormCode.BeamScalesDiaRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.BeamScalesDiaFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.BeamScalesDiaRenewalBpId); break;
                case (int)FormCode.PegMeasuresRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.PegMeasuresFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.PegMeasuresRenewalBpId); break;
                case (int)FormCode.CounterScaleRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.CounterScaleFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.CounterScaleRenewalBpId); break;
                case (int)FormCode.SpringBalancesRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.SpringBalancesFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.SpringBalancesRenewalBpId); break;
                case (int)FormCode.SteelTapeRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.SteelTapeFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.SteelTapeRenewalBpId); break;
                case (int)FormCode.ElectronicInstrumentRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ElectronicInstrumentFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.ElectronicInstrumentRenewalBpId); break;
                case (int)FormCode.NonAutomaticWtInstrumentBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.NonAutomaticWtInstrumentFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.NonAutomaticWtInstrumentBpId); break;
                case (int)FormCode.SelfSemiIndicatingInstrumentBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.SelfSemiIndicatingInstrumentFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.SelfSemiIndicatingInstrumentBpId); break;
                case (int)FormCode.AutomaticWtInstrumentBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.AutomaticWtInstrumentFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.AutomaticWtInstrumentBpId); break;
                case (int)FormCode.PlatformBalanceRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.PlatformBalanceFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.PlatformBalanceRenewalBpId); break;
                case (int)FormCode.ElectronicBalanceRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ElectronicBalanceFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.ElectronicBalanceRenewalBpId); break;
                case (int)FormCode.PlatformBalanceProRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.PlatformBalanceProFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.PlatformBalanceProRenewalBpId); break;
                case (int)FormCode.FlowMeterRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.FlowMeterFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.FlowMeterRenewalBpId); break;
                case (int)FormCode.PetrolPumpRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.PetrolPumpFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.PetrolPumpRenewalBpId); break;
                case (int)FormCode.ProvenMeasuresRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ProvenMeasuresFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.ProvenMeasuresRenewalBpId); break;
                case (int)FormCode.TankLorryRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.TankLorryFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.TankLorryRenewalBpId); break;
                case (int)FormCode.DispendingUnitRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.DispendingUnitFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.DispendingUnitRenewalBpId); break;
                case (int)FormCode.BulletTankRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.BulletTankFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.BulletTankRenewalBpId); break;
                case (int)FormCode.StorageTankRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.StorageTankFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.StorageTankRenewalBpId); break;
                case (int)FormCode.VolumeFilterRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.VolumeFilterFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.VolumeFilterRenewalBpId); break;
                case (int)FormCode.AutoTaxiMeterRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.AutoTaxiMeterFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.AutoTaxiMeterRenewalBpId); break;
                case (int)FormCode.DiscontinueTotalMachineBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.DiscontinueTotalMachineFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.DiscontinueTotalMachineBpId); break;
                // Last pair. There is no default branch, so any other BPId falls through the
                // switch and no request is sent.
                case (int)FormCode.LengthMeasuresRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.LengthMeasuresFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.LengthMeasuresRenewalBpId); break;
            }
        }

        /// <summary>
        /// Same routing as the acknowledgement click, but it ends in GetDataByLicenseNo. A click
        /// here is not repeated by btnGetDataByLicenseNo_GotFocus, which returns while the left
        /// button is pressed.
        /// </summary>
        private void btnGetDataByLicenseNo_Click(object sender, RoutedEventArgs e)
        {
            // The case list has to stay identical to btnGetDataByLicenseNo_GotFocus. Otherwise a
            // click and a keyboard arrival would search with different parent ids for the same
            // BPId.
            switch (BPId)
            {
                // Example: if BPId is OthersFormBPIdforAlt, the call is
                // GetDataByLicenseNo(OthersFormBPIdforAlt, WeightandMeasuresRenewalBpId).
                case (int)FormCode.WeightandMeasuresRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.OthersFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.WeightandMeasuresRenewalBpId); break;
                case (int)FormCode.CaratWeightRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.CaratWeightFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.CaratWeightRenewalBpId); break;
                case (int)FormCode.CylinderKnobRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.CylinderKnobFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.CylinderKnobRenewalBpId); break;
                case (int)FormCode.SheetMetalRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.SheetMetalFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.SheetMetalRenewalBpId); break;
                case (int)FormCode.IronHexagonalRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.IronHexagonalFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.IronHexagonalRenewalBpId); break;
                case (int)FormCode.ConicalLitersRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ConicalLitersFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.ConicalLitersRenewalBpId); break;
                case (int)FormCode.ClothMeterRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ClothMeterFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.ClothMeterRenewalBpId); break;
                case (int)FormCode.BeamScalesRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.BeamScalesFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.BeamScalesRenewalBpId); break;
                case (int)FormCode.BeamScalesDiaRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.BeamScalesDiaFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.BeamScalesDiaRenewalBpId); break;
                case (int)FormCode.PegMeasuresRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.PegMeasuresFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.PegMeasuresRenewalBpId); break;
                case (int)FormCode.CounterScaleRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.CounterScaleFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.CounterScaleRenewalBpId); break;
                case (int)FormCode.SpringBalancesRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.SpringBalancesFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.SpringBalancesRenewalBpId); break;
                case (int)FormCode.SteelTapeRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.SteelTapeFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.SteelTapeRenewalBpId); break;
                case (int)FormCode.ElectronicInstrumentRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ElectronicInstrumentFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.ElectronicInstrumentRenewalBpId); break;
                case (int)FormCode.NonAutomaticWtInstrumentBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.NonAutomaticWtInstrumentFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.NonAutomaticWtInstrumentBpId); break;
                case (int)FormCode.SelfSemiIndicatingInstrumentBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.SelfSemiIndicatingInstrumentFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.SelfSemiIndicatingInstrumentBpId); break;
                case (int)FormCode.AutomaticWtInstrumentBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.AutomaticWtInstrumentFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.AutomaticWtInstrumentBpId); break;
                case (int)FormCode.PlatformBalanceRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.PlatformBalanceFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.PlatformBalanceRenewalBpId); break;
                case (int)FormCode.ElectronicBalanceRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ElectronicBalanceFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.ElectronicBalanceRenewalBpId); break;
                case (int)FormCode.PlatformBalanceProRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.PlatformBalanceProFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.PlatformBalanceProRenewalBpId); break;
                case (int)FormCode.FlowMeterRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.FlowMeterFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.FlowMeterRenewalBpId); break;
                case (int)FormCode.PetrolPumpRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.PetrolPumpFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.PetrolPumpRenewalBpId); break;
                case (int)FormCode.ProvenMeasuresRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ProvenMeasuresFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.ProvenMeasuresRenewalBpId); break;
                case (int)FormCode.TankLorryRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.TankLorryFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.TankLorryRenewalBpId); break;
                case (int)FormCode.DispendingUnitRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.DispendingUnitFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.DispendingUnitRenewalBpId); break;
                case (int)FormCode.BulletTankRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.BulletTankFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.BulletTankRenewalBpId); break;
                case (int)FormCode.StorageTankRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.StorageTankFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.StorageTankRenewalBpId); break;
                case (int)FormCode.VolumeFilterRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.VolumeFilterFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.VolumeFilterRenewalBpId); break;
                case (int)FormCode.AutoTaxiMeterRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.AutoTaxiMeterFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.AutoTaxiMeterRenewalBpId); break;
                case (int)FormCode.DiscontinueTotalMachineBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.DiscontinueTotalMachineFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.DiscontinueTotalMachineBpId); break;
                case (int)FormCode.LengthMeasuresRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.LengthMeasuresFormBPIdforAlt:
                    // Last pair. An unmatched BPId leaves the license box and the grid as they
                    // were.
                    GetDataByLicenseNo(BPId, (int)FormCode.LengthMeasuresRenewalBpId); break;
            }
        }

        /// <summary>
        /// Same routing again, ending in GetDataByReceiptNo. Only the lookup method differs from
        /// the other two click handlers.
        /// </summary>
        private void btnGetDataByReceiptNo_Click(object sender, RoutedEventArgs e)
        {
            // Keep this list in step with btnGetDataByReceiptNo_GotFocus and with the other lookup
            // switches, so that every path maps a given BPId to the same parent id.
            switch (BPId)
            {
                case (int)FormCode.WeightandMeasuresRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.OthersFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.WeightandMeasuresRenewalBpId); break;
                case (int)FormCode.CaratWeightRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.CaratWeightFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.CaratWeightRenewalBpId); break;
                case (int)FormCode.CylinderKnobRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.CylinderKnobFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.CylinderKnobRenewalBpId); break;
                case (int)FormCode.SheetMetalRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.SheetMetalFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.SheetMetalRenewalBpId); break;
                case (int)FormCode.IronHexagonalRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.IronHexagonalFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.IronHexagonalRenewalBpId); break;
                case (int)FormCode.ConicalLitersRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ConicalLitersFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.ConicalLitersRenewalBpId); break;
                case (int)FormCode.ClothMeterRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ClothMeterFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.ClothMeterRenewalBpId); break;
                case (int)FormCode.BeamScalesRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.BeamScalesFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.BeamScalesRenewalBpId); break;
                case (int)FormCode.BeamScalesDiaRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.BeamScalesDiaFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.BeamScalesDiaRenewalBpId); break;
                case (int)FormCode.PegMeasuresRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.PegMeasuresFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.PegMeasuresRenewalBpId); break;
                case (int)FormCode.CounterScaleRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.CounterScaleFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.CounterScaleRenewalBpId); break;
                // Example: if BPId is SpringBalancesFormBPIdforAlt, the call is
                // GetDataByReceiptNo(SpringBalancesFormBPIdforAlt, SpringBalancesRenewalBpId).
                case (int)FormCode.SpringBalancesRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.SpringBalancesFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.SpringBalancesRenewalBpId); break;
                case (int)FormCode.SteelTapeRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.SteelTapeFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.SteelTapeRenewalBpId); break;
                case (int)FormCode.ElectronicInstrumentRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ElectronicInstrumentFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.ElectronicInstrumentRenewalBpId); break;
                case (int)FormCode.NonAutomaticWtInstrumentBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.NonAutomaticWtInstrumentFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.NonAutomaticWtInstrumentBpId); break;
                case (int)FormCode.SelfSemiIndicatingInstrumentBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.SelfSemiIndicatingInstrumentFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.SelfSemiIndicatingInstrumentBpId); break;
                case (int)FormCode.AutomaticWtInstrumentBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.AutomaticWtInstrumentFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.AutomaticWtInstrumentBpId); break;
                case (int)FormCode.PlatformBalanceRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.PlatformBalanceFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.PlatformBalanceRenewalBpId); break;
                case (int)FormCode.ElectronicBalanceRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ElectronicBalanceFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.ElectronicBalanceRenewalBpId); break;
                case (int)FormCode.PlatformBalanceProRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.PlatformBalanceProFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.PlatformBalanceProRenewalBpId); break;
                case (int)FormCode.FlowMeterRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.FlowMeterFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.FlowMeterRenewalBpId); break;
                case (int)FormCode.PetrolPumpRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.PetrolPumpFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.PetrolPumpRenewalBpId); break;
                case (int)FormCode.ProvenMeasuresRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ProvenMeasuresFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.ProvenMeasuresRenewalBpId); break;
                case (int)FormCode.TankLorryRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.TankLorryFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.TankLorryRenewalBpId); break;
                case (int)FormCode.DispendingUnitRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.DispendingUnitFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.DispendingUnitRenewalBpId); break;
                case (int)FormCode.BulletTankRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.BulletTankFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.BulletTankRenewalBpId); break;
                case (int)FormCode.StorageTankRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.StorageTankFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.StorageTankRenewalBpId); break;
                case (int)FormCode.VolumeFilterRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.VolumeFilterFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.VolumeFilterRenewalBpId); break;
                case (int)FormCode.AutoTaxiMeterRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.AutoTaxiMeterFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.AutoTaxiMeterRenewalBpId); break;
                case (int)FormCode.DiscontinueTotalMachineBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.DiscontinueTotalMachineFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.DiscontinueTotalMachineBpId); break;
                case (int)FormCode.LengthMeasuresRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.LengthMeasuresFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.LengthMeasuresRenewalBpId); break;
            }
        }

        /// <summary>
        /// Starts the server-side listing path. ActiveWMHeaderGetByBPId has no exception handling
        /// of its own, so errors from the agent call or from the binding are caught here and
        /// reported.
        /// </summary>
        private void BtnGetData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ActiveWMHeaderGetByBPId();
            }
            catch (Exception ex)
            {
                // GetCurrentMethod is evaluated inside this handler, so the report names this
                // class and BtnGetData_Click rather than the method that threw. The message text
                // comes from ex.Message.
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Closes the panel. HideHandlerDialog ends the wait loop, and the code after the caller's
        /// ShowHandlerDialog call then continues.
        /// </summary>
        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            HideHandlerDialog();
        }

        /// <summary>
        /// Runs the acknowledgement lookup when the button receives focus, either by Return from
        /// txtAckNo through Grid_PreviewKeyDown or by Tab. Focus taken by a mouse press is left to
        /// Click, so one click looks up once.
        /// </summary>
        private void btnGetDataByAckNo_GotFocus(object sender, RoutedEventArgs e)
        {
            // Mouse.LeftButton gives the current button state, so focus that arrives by keyboard
            // while the left button happens to be held also skips the lookup.
            if (Mouse.LeftButton == MouseButtonState.Pressed)
                return;
            // Mirrors btnGetDataByAckNo_Click case for case. A change to one list needs the same
            // change in the other, or Return and a click would search with different parent ids.
            switch (BPId)
            {
                case (int)FormCode.WeightandMeasuresRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.OthersFormBPIdforAlt:
                    // Example: if BPId is WeightandMeasuresRenewalBpId, both arguments of this
                    // call are WeightandMeasuresRenewalBpId.
                    GetDataByAckNo(BPId, (int)FormCode.WeightandMeasuresRenewalBpId); break;
                case (int)FormCode.CaratWeightRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.CaratWeightFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.CaratWeightRenewalBpId); break;
                case (int)FormCode.CylinderKnobRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.CylinderKnobFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.CylinderKnobRenewalBpId); break;
                case (int)FormCode.SheetMetalRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.SheetMetalFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.SheetMetalRenewalBpId); break;
                case (int)FormCode.IronHexagonalRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.IronHexagonalFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.IronHexagonalRenewalBpId); break;
                case (int)FormCode.ConicalLitersRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ConicalLitersFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.ConicalLitersRenewalBpId); break;
                case (int)FormCode.ClothMeterRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ClothMeterFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.ClothMeterRenewalBpId); break;
                case (int)FormCode.BeamScalesRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.BeamScalesFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.BeamScalesRenewalBpId); break;
                case (int)FormCode.BeamScalesDiaRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.BeamScalesDiaFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.BeamScalesDiaRenewalBpId); break;
                case (int)FormCode.PegMeasuresRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.PegMeasuresFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.PegMeasuresRenewalBpId); break;
                case (int)FormCode.CounterScaleRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.CounterScaleFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.CounterScaleRenewalBpId); break;
                case (int)FormCode.SpringBalancesRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.SpringBalancesFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.SpringBalancesRenewalBpId); break;
                case (int)FormCode.SteelTapeRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.SteelTapeFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.SteelTapeRenewalBpId); break;
                case (int)FormCode.ElectronicInstrumentRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ElectronicInstrumentFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.ElectronicInstrumentRenewalBpId); break;
                case (int)FormCode.NonAutomaticWtInstrumentBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.NonAutomaticWtInstrumentFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.NonAutomaticWtInstrumentBpId); break;
                case (int)FormCode.SelfSemiIndicatingInstrumentBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.SelfSemiIndicatingInstrumentFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.SelfSemiIndicatingInstrumentBpId); break;
                case (int)FormCode.AutomaticWtInstrumentBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.AutomaticWtInstrumentFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.AutomaticWtInstrumentBpId); break;
                case (int)FormCode.PlatformBalanceRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.PlatformBalanceFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.PlatformBalanceRenewalBpId); break;
                case (int)FormCode.ElectronicBalanceRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ElectronicBalanceFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.ElectronicBalanceRenewalBpId); break;
                case (int)FormCode.PlatformBalanceProRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.PlatformBalanceProFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.PlatformBalanceProRenewalBpId); break;
                case (int)FormCode.FlowMeterRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.FlowMeterFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.FlowMeterRenewalBpId); break;
                case (int)FormCode.PetrolPumpRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.PetrolPumpFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.PetrolPumpRenewalBpId); break;
                case (int)FormCode.ProvenMeasuresRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ProvenMeasuresFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.ProvenMeasuresRenewalBpId); break;
                case (int)FormCode.TankLorryRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.TankLorryFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.TankLorryRenewalBpId); break;
                case (int)FormCode.DispendingUnitRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.DispendingUnitFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.DispendingUnitRenewalBpId); break;
                case (int)FormCode.BulletTankRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.BulletTankFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.BulletTankRenewalBpId); break;
                case (int)FormCode.StorageTankRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.StorageTankFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.StorageTankRenewalBpId); break;
                case (int)FormCode.VolumeFilterRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.VolumeFilterFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.VolumeFilterRenewalBpId); break;
                case (int)FormCode.AutoTaxiMeterRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.AutoTaxiMeterFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.AutoTaxiMeterRenewalBpId); break;
                case (int)FormCode.DiscontinueTotalMachineBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.DiscontinueTotalMachineFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.DiscontinueTotalMachineBpId); break;
                case (int)FormCode.LengthMeasuresRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.LengthMeasuresFormBPIdforAlt:
                    GetDataByAckNo(BPId, (int)FormCode.LengthMeasuresRenewalBpId); break;
            }
        }

        /// <summary>
        /// Runs the license lookup when focus arrives on the license button from the keyboard,
        /// either by Tab or by Return through Grid_PreviewKeyDown. While the left mouse button is
        /// pressed, the search is left to btnGetDataByLicenseNo_Click.
        /// </summary>
        private void btnGetDataByLicenseNo_GotFocus(object sender, RoutedEventArgs e)
        {
            // Focus set by a mouse press returns here, so that a single click triggers a single
            // request.
            if (Mouse.LeftButton == MouseButtonState.Pressed)
                return;
            // Same cases as btnGetDataByLicenseNo_Click. Tabbing through the panel also runs the
            // search, and an empty license box then shows its prompt.
            switch (BPId)
            {
                case (int)FormCode.WeightandMeasuresRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.OthersFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.WeightandMeasuresRenewalBpId); break;
                case (int)FormCode.CaratWeightRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.CaratWeightFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.CaratWeightRenewalBpId); break;
                case (int)FormCode.CylinderKnobRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.CylinderKnobFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.CylinderKnobRenewalBpId); break;
                case (int)FormCode.SheetMetalRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.SheetMetalFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.SheetMetalRenewalBpId); break;
                case (int)FormCode.IronHexagonalRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.IronHexagonalFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.IronHexagonalRenewalBpId); break;
                case (int)FormCode.ConicalLitersRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ConicalLitersFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.ConicalLitersRenewalBpId); break;
                case (int)FormCode.ClothMeterRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ClothMeterFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.ClothMeterRenewalBpId); break;
                case (int)FormCode.BeamScalesRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.BeamScalesFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.BeamScalesRenewalBpId); break;
                case (int)FormCode.BeamScalesDiaRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.BeamScalesDiaFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.BeamScalesDiaRenewalBpId); break;
                case (int)FormCode.PegMeasuresRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.PegMeasuresFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.PegMeasuresRenewalBpId); break;
                case (int)FormCode.CounterScaleRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.CounterScaleFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.CounterScaleRenewalBpId); break;
                case (int)FormCode.SpringBalancesRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.SpringBalancesFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.SpringBalancesRenewalBpId); break;
                case (int)FormCode.SteelTapeRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.SteelTapeFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.SteelTapeRenewalBpId); break;
                case (int)FormCode.ElectronicInstrumentRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ElectronicInstrumentFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.ElectronicInstrumentRenewalBpId); break;
                case (int)FormCode.NonAutomaticWtInstrumentBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.NonAutomaticWtInstrumentFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.NonAutomaticWtInstrumentBpId); break;
                case (int)FormCode.SelfSemiIndicatingInstrumentBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.SelfSemiIndicatingInstrumentFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.SelfSemiIndicatingInstrumentBpId); break;
                case (int)FormCode.AutomaticWtInstrumentBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.AutomaticWtInstrumentFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.AutomaticWtInstrumentBpId); break;
                case (int)FormCode.PlatformBalanceRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.PlatformBalanceFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.PlatformBalanceRenewalBpId); break;
                case (int)FormCode.ElectronicBalanceRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ElectronicBalanceFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.ElectronicBalanceRenewalBpId); break;
                case (int)FormCode.PlatformBalanceProRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.PlatformBalanceProFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.PlatformBalanceProRenewalBpId); break;
                case (int)FormCode.FlowMeterRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.FlowMeterFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.FlowMeterRenewalBpId); break;
                case (int)FormCode.PetrolPumpRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.PetrolPumpFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.PetrolPumpRenewalBpId); break;
                case (int)FormCode.ProvenMeasuresRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ProvenMeasuresFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.ProvenMeasuresRenewalBpId); break;
                case (int)FormCode.TankLorryRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.TankLorryFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.TankLorryRenewalBpId); break;
                case (int)FormCode.DispendingUnitRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.DispendingUnitFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.DispendingUnitRenewalBpId); break;
                case (int)FormCode.BulletTankRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.BulletTankFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.BulletTankRenewalBpId); break;
                case (int)FormCode.StorageTankRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.StorageTankFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.StorageTankRenewalBpId); break;
                case (int)FormCode.VolumeFilterRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.VolumeFilterFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.VolumeFilterRenewalBpId); break;
                case (int)FormCode.AutoTaxiMeterRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.AutoTaxiMeterFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.AutoTaxiMeterRenewalBpId); break;
                case (int)FormCode.DiscontinueTotalMachineBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.DiscontinueTotalMachineFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.DiscontinueTotalMachineBpId); break;
                case (int)FormCode.LengthMeasuresRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.LengthMeasuresFormBPIdforAlt:
                    GetDataByLicenseNo(BPId, (int)FormCode.LengthMeasuresRenewalBpId); break;
            }
        }

        /// <summary>
        /// Keyboard path for the receipt lookup, with the same mouse guard as the other two
        /// GotFocus handlers. Focus arriving on the receipt button by Tab or Return sends the
        /// current receipt text.
        /// </summary>
        private void btnGetDataByReceiptNo_GotFocus(object sender, RoutedEventArgs e)
        {
            // Returning while the left button is down leaves the click to
            // btnGetDataByReceiptNo_Click.
            if (Mouse.LeftButton == MouseButtonState.Pressed)
                return;
            // Same cases as btnGetDataByReceiptNo_Click. An id missing from either list makes the
            // two paths behave differently.
            switch (BPId)
            {
                case (int)FormCode.WeightandMeasuresRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.OthersFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.WeightandMeasuresRenewalBpId); break;
                case (int)FormCode.CaratWeightRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.CaratWeightFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.CaratWeightRenewalBpId); break;
                case (int)FormCode.CylinderKnobRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.CylinderKnobFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.CylinderKnobRenewalBpId); break;
                case (int)FormCode.SheetMetalRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.SheetMetalFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.SheetMetalRenewalBpId); break;
                case (int)FormCode.IronHexagonalRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.IronHexagonalFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.IronHexagonalRenewalBpId); break;
                case (int)FormCode.ConicalLitersRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ConicalLitersFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.ConicalLitersRenewalBpId); break;
                case (int)FormCode.ClothMeterRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ClothMeterFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.ClothMeterRenewalBpId); break;
                case (int)FormCode.BeamScalesRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.BeamScalesFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.BeamScalesRenewalBpId); break;
                case (int)FormCode.BeamScalesDiaRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.BeamScalesDiaFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.BeamScalesDiaRenewalBpId); break;
                case (int)FormCode.PegMeasuresRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.PegMeasuresFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.PegMeasuresRenewalBpId); break;
                case (int)FormCode.CounterScaleRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.CounterScaleFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.CounterScaleRenewalBpId); break;
                case (int)FormCode.SpringBalancesRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.SpringBalancesFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.SpringBalancesRenewalBpId); break;
                case (int)FormCode.SteelTapeRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.SteelTapeFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.SteelTapeRenewalBpId); break;
                case (int)FormCode.ElectronicInstrumentRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ElectronicInstrumentFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.ElectronicInstrumentRenewalBpId); break;
                case (int)FormCode.NonAutomaticWtInstrumentBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.NonAutomaticWtInstrumentFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.NonAutomaticWtInstrumentBpId); break;
                case (int)FormCode.SelfSemiIndicatingInstrumentBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.SelfSemiIndicatingInstrumentFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.SelfSemiIndicatingInstrumentBpId); break;
                case (int)FormCode.AutomaticWtInstrumentBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.AutomaticWtInstrumentFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.AutomaticWtInstrumentBpId); break;
                case (int)FormCode.PlatformBalanceRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.PlatformBalanceFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.PlatformBalanceRenewalBpId); break;
                case (int)FormCode.ElectronicBalanceRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ElectronicBalanceFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.ElectronicBalanceRenewalBpId); break;
                case (int)FormCode.PlatformBalanceProRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.PlatformBalanceProFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.PlatformBalanceProRenewalBpId); break;
                case (int)FormCode.FlowMeterRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.FlowMeterFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.FlowMeterRenewalBpId); break;
                case (int)FormCode.PetrolPumpRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.PetrolPumpFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.PetrolPumpRenewalBpId); break;
                case (int)FormCode.ProvenMeasuresRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ProvenMeasuresFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.ProvenMeasuresRenewalBpId); break;
                case (int)FormCode.TankLorryRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.TankLorryFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.TankLorryRenewalBpId); break;
                case (int)FormCode.DispendingUnitRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.DispendingUnitFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.DispendingUnitRenewalBpId); break;
                case (int)FormCode.BulletTankRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.BulletTankFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.BulletTankRenewalBpId); break;
                case (int)FormCode.StorageTankRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.StorageTankFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.StorageTankRenewalBpId); break;
                case (int)FormCode.VolumeFilterRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.VolumeFilterFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.VolumeFilterRenewalBpId); break;
                case (int)FormCode.AutoTaxiMeterRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.AutoTaxiMeterFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.AutoTaxiMeterRenewalBpId); break;
                case (int)FormCode.DiscontinueTotalMachineBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.DiscontinueTotalMachineFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.DiscontinueTotalMachineBpId); break;
                case (int)FormCode.LengthMeasuresRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.LengthMeasuresFormBPIdforAlt:
                    GetDataByReceiptNo(BPId, (int)FormCode.LengthMeasuresRenewalBpId); break;
            }
        }

        /// <summary>
        /// Looks up records by acknowledgement number and binds the returned list to the grid.
        /// intBPId is the view's BPId, and intParentBPId is the renewal id chosen by the calling
        /// switch; both go to WMHeaderRenewalViewGetByBPIdAckId along with the number. An empty box
        /// shows a prompt and sends nothing. A conversion failure or any other exception ends in
        /// the catch, which closes the wait form and reports the error.
        /// </summary>
        private void GetDataByAckNo(int intBPId, int intParentBPId)
        {
            try
            {
                // Emptiness is checked on Text, while the value that is sent is read from
                // EditValue below.
                if (string.IsNullOrEmpty(txtAckNo.Text) == false)
                {
                    // Chained assignment: txtReceiptNo is cleared first, then txtLicenseNo. After
                    // a search only the acknowledgement box holds a value, so the rows on screen
                    // match the one key left visible.
                    txtLicenseNo.Text = txtReceiptNo.Text = null;
                    // The wait form is shown only once input is present, so the prompt branch
                    // below never has to close it.
                    WaitClass.showPleaseWait(2);
                    // If EditValue is a string that is not a whole number within int range, such
                    // as "12A" or "99999999999", Convert.ToInt32 throws before any request is
                    // sent, and the catch handles it.
                    returndbmlWMHeaderRenewalView robjdbmlWM = Agent.WMHeaderRenewalViewGetByBPIdAckId(intBPId, intParentBPId, Convert.ToInt32(txtAckNo.EditValue));

                    // Null is tested first so that && short-circuits before objdbmlStatus is read.
                    // Success means StatusId equals EnumStatus.Success.
                    if ((robjdbmlWM != null) && robjdbmlWM.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                    {
                        // A successful reply can still carry no rows. That case goes to the else
                        // branch and shows a message instead of an empty grid.
                        if (robjdbmlWM.objdbmlWMHeaderSearchView.Count > 0)
                        {
                            // Marks the grid as holding a plain list rather than the data service
                            // source.
                            blnDataService = false;
                            // The returned collection is bound as it is and replaces whatever list
                            // or data source the grid held before.
                            grdActiveWnMSearch.ItemsSource = robjdbmlWM.objdbmlWMHeaderSearchView;
                            WaitClass.closePleaseWait();
                        }
                        else
                        {
                            // The wait form is closed before the message box is raised, so the
                            // message appears only after the wait form is gone.
                            WaitClass.closePleaseWait();
                            // Clears the rows of any earlier search, so they are not left on
                            // screen next to the not-found message.
                            grdActiveWnMSearch.ItemsSource = null;
                            // The message includes the typed text, e.g. "Records not found for
                            // this 1520 Acknowledgement No." for an entry of 1520.
                            Common.commonStatic.MessageBoxInformation("Records not found for this " + txtAckNo.Text + " Acknowledgement No.");
                        }
                    }
                    else
                    {
                        WaitClass.closePleaseWait();
                        // If there is a reply, the service's own Status text is shown. If there is
                        // no reply at all, a fixed message is shown instead.
                        Common.commonStatic.MessageBoxError(robjdbmlWM != null ? robjdbmlWM.objdbmlStatus.Status : "No result from the server.");
                    }
                }
                else
                {
                    // Reached for null or empty text. No wait form was opened, so there is nothing
                    // to close.
                    Common.commonStatic.MessageBoxInformation("Please enter Acknowledgement No.");
                }
            }
            catch (Exception ex)
            {
                // Closed before the error is reported, so the report is not raised while the wait
                // form is still up.
                WaitClass.closePleaseWait();
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
                // Runs on every exit path and calls closePleaseWait again only while
                // WaitClass.objWaitForm is still non-null after the branches above.
                if (WaitClass.objWaitForm != null)
                    WaitClass.closePleaseWait();
            }
        }

        /// <summary>
        /// Looks up by license number with the same flow as GetDataByAckNo. The text is passed as a
        /// string without conversion, so no conversion error can occur before the call; the other
        /// two boxes are cleared instead.
        /// </summary>
        private void GetDataByLicenseNo(int intBPId, int intParentBPId)
        {
            try
            {
                // IsNullOrEmpty lets whitespace-only text through, so an entry of three spaces is
                // sent to the service as a license number.
                if (string.IsNullOrEmpty(txtLicenseNo.Text) == false)
                {
                    // Clears the receipt box and then the acknowledgement box, leaving the license
                    // as the only key on screen.
                    txtAckNo.Text = txtReceiptNo.Text = null;
                    WaitClass.showPleaseWait(2);
                    // The license text goes to WMHeaderRenewalViewGetByBPIdLicenseNo exactly as
                    // typed, including any leading or trailing spaces.
                    returndbmlWMHeaderRenewalView robjdbmlWM = Agent.WMHeaderRenewalViewGetByBPIdLicenseNo(intBPId, intParentBPId, txtLicenseNo.Text);

                    if ((robjdbmlWM != null) && robjdbmlWM.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                    {
                        if (robjdbmlWM.objdbmlWMHeaderSearchView.Count > 0)
                        {
                            // A successful search with rows switches the grid back from the data
                            // service source to a plain list.
                            blnDataService = false;
                            grdActiveWnMSearch.ItemsSource = robjdbmlWM.objdbmlWMHeaderSearchView;
                            WaitClass.closePleaseWait();
                        }
                        else
                        {
                            WaitClass.closePleaseWait();
                            // An empty result clears the grid but leaves blnDataService as it was
                            // before this search.
                            grdActiveWnMSearch.ItemsSource = null;
                            Common.commonStatic.MessageBoxInformation("Records not found for this " + txtLicenseNo.Text + " License No.");
                        }
                    }
                    else
                    {
                        WaitClass.closePleaseWait();
                        // Shows the service status text on failure, or the fixed text when no
                        // reply object came back.
                        Common.commonStatic.MessageBoxError(robjdbmlWM != null ? robjdbmlWM.objdbmlStatus.Status : "No result from the server.");
                    }
                }
                else
                {
                    Common.commonStatic.MessageBoxInformation("Please enter License No.");
                }
            }
            catch (Exception ex)
            {
                // Closed before the report, in the same order as the other two lookups.
                WaitClass.closePleaseWait();
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
                // Final close, run only while the wait form reference is still set.
                if (WaitClass.objWaitForm != null)
                    WaitClass.closePleaseWait();
            }
        }

        /// <summary>
        /// Looks up by receipt number with the same flow as the license lookup. Convert.ToString on
        /// a string returns it unchanged, so the receipt text reaches
        /// WMHeaderRenewalViewGetByBPIdReceiptNo as typed.
        /// </summary>
        private void GetDataByReceiptNo(int intBPId, int intParentBPId)
        {
            try
            {
                // As with the license box, whitespace-only text passes this check and is sent.
                if (string.IsNullOrEmpty(txtReceiptNo.Text) == false)
                {
                    // Clears the license box and then the acknowledgement box, so only the receipt
                    // number stays on screen.
                    txtAckNo.Text = txtLicenseNo.Text = null;
                    WaitClass.showPleaseWait(2);
                    returndbmlWMHeaderRenewalView robjdbmlWM = Agent.WMHeaderRenewalViewGetByBPIdReceiptNo(intBPId, intParentBPId, Convert.ToString(txtReceiptNo.Text));

                    if ((robjdbmlWM != null) && robjdbmlWM.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                    {
                        if (robjdbmlWM.objdbmlWMHeaderSearchView.Count > 0)
                        {
                            // Marks the grid as holding the returned list.
                            blnDataService = false;
                            grdActiveWnMSearch.ItemsSource = robjdbmlWM.objdbmlWMHeaderSearchView;
                            WaitClass.closePleaseWait();
                        }
                        else
                        {
                            WaitClass.closePleaseWait();
                            grdActiveWnMSearch.ItemsSource = null;
                            // The message includes the typed receipt number, so the user can see
                            // which key found nothing.
                            Common.commonStatic.MessageBoxInformation("Records not found for this " + txtReceiptNo.Text + " Receipt No.");
                        }
                    }
                    else
                    {
                        WaitClass.closePleaseWait();
                        // Same error display as the other lookups: the service status when a reply
                        // exists, otherwise the fixed text.
                        Common.commonStatic.MessageBoxError(robjdbmlWM != null ? robjdbmlWM.objdbmlStatus.Status : "No result from the server.");
                    }
                }
                else
                {
                    Common.commonStatic.MessageBoxInformation("Please enter Receipt No.");
                }
            }
            catch (Exception ex)
            {
                // Closes the wait form before the exception is reported under the name
                // GetDataByReceiptNo.
                WaitClass.closePleaseWait();
                Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
            finally
            {
                // Final close, run only while the wait form reference is still set.
                if (WaitClass.objWaitForm != null)
                    WaitClass.closePleaseWait();
            }
        }

        /// <summary>
        /// Builds a data service query for the alteration id in BPId and binds the grid to the data
        /// source wcfIFBDWMHeader. Each case passes the matching renewal id first and BPId second.
        /// The method is public and has no exception handling, so callers other than
        /// BtnGetData_Click must catch errors themselves.
        /// </summary>
        public void ActiveWMHeaderGetByBPId()
        {
            // Only alteration ids are listed. Example: if BPId is TankLorryFormBPIdforAlt, the
            // call is DSWMHeaderRenewalViewGetByBPId(TankLorryRenewalBpId,
            // TankLorryFormBPIdforAlt). A renewal id, or any id not listed, matches no case, so
            // DSWMHeader keeps its previous query, or null if none was built, and the binding
            // below runs with that value.
            switch (BPId)
            {
                case (int)EnumValueMaping.FormCodeforAlteration.OthersFormBPIdforAlt:
                    // The as cast yields null instead of throwing when the returned object is not
                    // a DataServiceQuery.
                    DSWMHeader = Agent.DSWMHeaderRenewalViewGetByBPId((int)FormCode.WeightandMeasuresRenewalBpId, BPId) as System.Data.Services.Client.DataServiceQuery; break;
                case (int)EnumValueMaping.FormCodeforAlteration.CaratWeightFormBPIdforAlt:
                    DSWMHeader = Agent.DSWMHeaderRenewalViewGetByBPId((int)FormCode.CaratWeightRenewalBpId, BPId) as System.Data.Services.Client.DataServiceQuery; break;
                case (int)EnumValueMaping.FormCodeforAlteration.CylinderKnobFormBPIdforAlt:
                    DSWMHeader = Agent.DSWMHeaderRenewalViewGetByBPId((int)FormCode.CylinderKnobRenewalBpId, BPId) as System.Data.Services.Client.DataServiceQuery; break;
                case (int)EnumValueMaping.FormCodeforAlteration.SheetMetalFormBPIdforAlt:
                    DSWMHeader = Agent.DSWMHeaderRenewalViewGetByBPId((int)FormCode.SheetMetalRenewalBpId, BPId) as System.Data.Services.Client.DataServiceQuery; break;
                case (int)EnumValueMaping.FormCodeforAlteration.IronHexagonalFormBPIdforAlt:
                    DSWMHeader = Agent.DSWMHeaderRenewalViewGetByBPId((int)FormCode.IronHexagonalRenewalBpId, BPId) as System.Data.Services.Client.DataServiceQuery; break;
                case (int)EnumValueMaping.FormCodeforAlteration.ConicalLitersFormBPIdforAlt:
                    DSWMHeader = Agent.DSWMHeaderRenewalViewGetByBPId((int)FormCode.ConicalLitersRenewalBpId, BPId) as System.Data.Services.Client.DataServiceQuery; break;
                case (int)EnumValueMaping.FormCodeforAlteration.ClothMeterFormBPIdforAlt:
                    DSWMHeader = Agent.DSWMHeaderRenewalViewGetByBPId((int)FormCode.ClothMeterRenewalBpId, BPId) as System.Data.Services.Client.DataServiceQuery; break;
                case (int)EnumValueMaping.FormCodeforAlteration.BeamScalesFormBPIdforAlt:
                    DSWMHeader = Agent.DSWMHeaderRenewalViewGetByBPId((int)FormCode.BeamScalesRenewalBpId, BPId) as System.Data.Services.Client.DataServiceQuery; break;
                case (int)EnumValueMaping.FormCodeforAlteration.BeamScalesDiaFormBPIdforAlt:
                    DSWMHeader = Agent.DSWMHeaderRenewalViewGetByBPId((int)FormCode.BeamScalesDiaRenewalBpId, BPId) as System.Data.Services.Client.DataServiceQuery; break;
                case (int)EnumValueMaping.FormCodeforAlteration.PegMeasuresFormBPIdforAlt:
                    DSWMHeader = Agent.DSWMHeaderRenewalViewGetByBPId((int)FormCode.PegMeasuresRenewalBpId, BPId) as System.Data.Services.Client.DataServiceQuery; break;
                case (int)EnumValueMaping.FormCodeforAlteration.CounterScaleFormBPIdforAlt:
                    DSWMHeader = Agent.DSWMHeaderRenewalViewGetByBPId((int)FormCode.CounterScaleRenewalBpId, BPId) as System.Data.Services.Client.DataServiceQuery; break;
                case (int)EnumValueMaping.FormCodeforAlteration.SpringBalancesFormBPIdforAlt:
                    DSWMHeader = Agent.DSWMHeaderRenewalViewGetByBPId((int)FormCode.SpringBalancesRenewalBpId, BPId) as System.Data.Services.Client.DataServiceQuery; break;
                case (int)EnumValueMaping.FormCodeforAlteration.SteelTapeFormBPIdforAlt:
                    DSWMHeader = Agent.DSWMHeaderRenewalViewGetByBPId((int)FormCode.SteelTapeRenewalBpId, BPId) as System.Data.Services.Client.DataServiceQuery; break;
                case (int)EnumValueMaping.FormCodeforAlteration.ElectronicInstrumentFormBPIdforAlt:
                    DSWMHeader = Agent.DSWMHeaderRenewalViewGetByBPId((int)FormCode.ElectronicInstrumentRenewalBpId, BPId) as System.Data.Services.Client.DataServiceQuery; break;
                case (int)EnumValueMaping.FormCodeforAlteration.NonAutomaticWtInstrumentFormBPIdforAlt:
                    DSWMHeader = Agent.DSWMHeaderRenewalViewGetByBPId((int)FormCode.NonAutomaticWtInstrumentBpId, BPId) as System.Data.Services.Client.DataServiceQuery; break;
                case (int)EnumValueMaping.FormCodeforAlteration.SelfSemiIndicatingInstrumentFormBPIdforAlt:
                    DSWMHeader = Agent.DSWMHeaderRenewalViewGetByBPId((int)FormCode.SelfSemiIndicatingInstrumentBpId, BPId) as System.Data.Services.Client.DataServiceQuery; break;
                case (int)EnumValueMaping.FormCodeforAlteration.AutomaticWtInstrumentFormBPIdforAlt:
                    DSWMHeader = Agent.DSWMHeaderRenewalViewGetByBPId((int)FormCode.AutomaticWtInstrumentBpId, BPId) as System.Data.Services.Client.DataServiceQuery; break;
                case (int)EnumValueMaping.FormCodeforAlteration.PlatformBalanceFormBPIdforAlt:
                    DSWMHeader = Agent.DSWMHeaderRenewalViewGetByBPId((int)FormCode.PlatformBalanceRenewalBpId, BPId) as System.Data.Services.Client.DataServiceQuery; break;
                case (int)EnumValueMaping.FormCodeforAlteration.ElectronicBalanceFormBPIdforAlt:
                    DSWMHeader = Agent.DSWMHeaderRenewalViewGetByBPId((int)FormCode.ElectronicBalanceRenewalBpId, BPId) as System.Data.Services.Client.DataServiceQuery; break;
                case (int)EnumValueMaping.FormCodeforAlteration.PlatformBalanceProFormBPIdforAlt:
                    DSWMHeader = Agent.DSWMHeaderRenewalViewGetByBPId((int)FormCode.PlatformBalanceProRenewalBpId, BPId) as System.Data.Services.Client.DataServiceQuery; break;
                case (int)EnumValueMaping.FormCodeforAlteration.FlowMeterFormBPIdforAlt:
                    DSWMHeader = Agent.DSWMHeaderRenewalViewGetByBPId((int)FormCode.FlowMeterRenewalBpId, BPId) as System.Data.Services.Client.DataServiceQuery; break;
                case (int)EnumValueMaping.FormCodeforAlteration.PetrolPumpFormBPIdforAlt:
                    DSWMHeader = Agent.DSWMHeaderRenewalViewGetByBPId((int)FormCode.PetrolPumpRenewalBpId, BPId) as System.Data.Services.Client.DataServiceQuery; break;
                case (int)EnumValueMaping.FormCodeforAlteration.ProvenMeasuresFormBPIdforAlt:
                    DSWMHeader = Agent.DSWMHeaderRenewalViewGetByBPId((int)FormCode.ProvenMeasuresRenewalBpId, BPId) as System.Data.Services.Client.DataServiceQuery; break;
                case (int)EnumValueMaping.FormCodeforAlteration.TankLorryFormBPIdforAlt:
                    DSWMHeader = Agent.DSWMHeaderRenewalViewGetByBPId((int)FormCode.TankLorryRenewalBpId, BPId) as System.Data.Services.Client.DataServiceQuery; break;
                case (int)EnumValueMaping.FormCodeforAlteration.DispendingUnitFormBPIdforAlt:
                    DSWMHeader = Agent.DSWMHeaderRenewalViewGetByBPId((int)FormCode.DispendingUnitRenewalBpId, BPId) as System.Data.Services.Client.DataServiceQuery; break;
                case (int)EnumValueMaping.FormCodeforAlteration.BulletTankFormBPIdforAlt:
                    DSWMHeader = Agent.DSWMHeaderRenewalViewGetByBPId((int)FormCode.BulletTankRenewalBpId, BPId) as System.Data.Services.Client.DataServiceQuery; break;
                case (int)EnumValueMaping.FormCodeforAlteration.StorageTankFormBPIdforAlt:
                    DSWMHeader = Agent.DSWMHeaderRenewalViewGetByBPId((int)FormCode.StorageTankRenewalBpId, BPId) as System.Data.Services.Client.DataServiceQuery; break;
                case (int)EnumValueMaping.FormCodeforAlteration.VolumeFilterFormBPIdforAlt:
                    DSWMHeader = Agent.DSWMHeaderRenewalViewGetByBPId((int)FormCode.VolumeFilterRenewalBpId, BPId) as System.Data.Services.Client.DataServiceQuery; break;
                case (int)EnumValueMaping.FormCodeforAlteration.AutoTaxiMeterFormBPIdforAlt:
                    DSWMHeader = Agent.DSWMHeaderRenewalViewGetByBPId((int)FormCode.AutoTaxiMeterRenewalBpId, BPId) as System.Data.Services.Client.DataServiceQuery; break;
                case (int)EnumValueMaping.FormCodeforAlteration.DiscontinueTotalMachineFormBPIdforAlt:
                    DSWMHeader = Agent.DSWMHeaderRenewalViewGetByBPId((int)FormCode.DiscontinueTotalMachineBpId, BPId) as System.Data.Services.Client.DataServiceQuery; break;
                case (int)EnumValueMaping.FormCodeforAlteration.LengthMeasuresFormBPIdforAlt:
                    DSWMHeader = Agent.DSWMHeaderRenewalViewGetByBPId((int)FormCode.LengthMeasuresRenewalBpId, BPId) as System.Data.Services.Client.DataServiceQuery; break;
            }

            // The context comes from DSClient as set by the caller, and the query comes from the
            // switch above.
            wcfIFBDWMHeader.DataServiceContext = DSClient;
            wcfIFBDWMHeader.Query = DSWMHeader;
            // The grid now shows the data source's Data in place of any list that a key lookup
            // bound earlier.
            grdActiveWnMSearch.ItemsSource = wcfIFBDWMHeader.Data;
            // Set only after the binding lines. If any of them throws, the flag keeps its old
            // value.
            blnDataService = true;
        }

        /// <summary>
        /// Makes Return act like Tab inside this layout: the key is marked handled and focus moves
        /// to the next element in tab order. When a lookup button comes next, its GotFocus handler
        /// then runs the search.
        /// </summary>
        private void Grid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // The element that raised the key event. Focus moves on from this element.
            UIElement elementWithFocus = e.OriginalSource as UIElement;
            if (e.Key == Key.Return)
            {
                // Marking the Return handled in the preview phase stops it from reaching handlers
                // that ignore handled events, so the focused control does not also act on it.
                e.Handled = true;
                elementWithFocus.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }

        /// <summary>
        /// Sets the panel header for a form family. Unlike the lookups, it takes the id as a
        /// parameter instead of reading BPId, so the caller may pass either a renewal id or an
        /// alteration id. An id that is not listed leaves the header text unchanged.
        /// </summary>
        public void SetSearchHeader(int intBPId)
        {
            // Both ids of a pair produce the same fixed label, e.g. CaratWeightRenewalBpId and
            // CaratWeightFormBPIdforAlt both produce "Carat Weight Details".
            switch (intBPId)
            {
                case (int)FormCode.WeightandMeasuresRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.OthersFormBPIdforAlt:
                    txtBlockHeader.Text = "Weight and Measurment Details"; break;
                case (int)FormCode.CaratWeightRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.CaratWeightFormBPIdforAlt:
                    txtBlockHeader.Text = "Carat Weight Details"; break;
                case (int)FormCode.CylinderKnobRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.CylinderKnobFormBPIdforAlt:
                    txtBlockHeader.Text = "Cylinder knob Details"; break;
                case (int)FormCode.SheetMetalRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.SheetMetalFormBPIdforAlt:
                    txtBlockHeader.Text = "Sheet Metal Details"; break;
                case (int)FormCode.IronHexagonalRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.IronHexagonalFormBPIdforAlt:
                    txtBlockHeader.Text = "IronHexagonal Details"; break;
                case (int)FormCode.ConicalLitersRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ConicalLitersFormBPIdforAlt:
                    txtBlockHeader.Text = "ConicalLiters Details"; break;
                case (int)FormCode.ClothMeterRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ClothMeterFormBPIdforAlt:
                    txtBlockHeader.Text = "ClothMeter Details"; break;
                // BeamScales and BeamScalesDia share one header here, although the lookups keep
                // their renewal ids apart, so the header alone does not show which of the two
                // families is active.
                case (int)FormCode.BeamScalesRenewalBpId:
                case (int)FormCode.BeamScalesDiaRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.BeamScalesFormBPIdforAlt:
                case (int)EnumValueMaping.FormCodeforAlteration.BeamScalesDiaFormBPIdforAlt:
                    txtBlockHeader.Text = "Beam Scale Details"; break;
                case (int)FormCode.PegMeasuresRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.PegMeasuresFormBPIdforAlt:
                    txtBlockHeader.Text = "Peg Measures Details"; break;
                case (int)FormCode.CounterScaleRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.CounterScaleFormBPIdforAlt:
                    txtBlockHeader.Text = "Counter Scale Details"; break;
                case (int)FormCode.SpringBalancesRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.SpringBalancesFormBPIdforAlt:
                    txtBlockHeader.Text = "Spring Balances Details"; break;
                case (int)FormCode.SteelTapeRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.SteelTapeFormBPIdforAlt:
                    txtBlockHeader.Text = "SteelTape Details"; break;
                case (int)FormCode.ElectronicInstrumentRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ElectronicInstrumentFormBPIdforAlt:
                    txtBlockHeader.Text = "Electronic Instrument Details"; break;
                case (int)FormCode.NonAutomaticWtInstrumentBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.NonAutomaticWtInstrumentFormBPIdforAlt:
                    txtBlockHeader.Text = "Non-Automatic Weighing Instrument Details"; break;
                case (int)FormCode.SelfSemiIndicatingInstrumentBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.SelfSemiIndicatingInstrumentFormBPIdforAlt:
                    txtBlockHeader.Text = "Self And SemiIndicatiing Instrument Details"; break;
                case (int)FormCode.AutomaticWtInstrumentBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.AutomaticWtInstrumentFormBPIdforAlt:
                    txtBlockHeader.Text = "Automatic Weighing Instrument Details"; break;
                case (int)FormCode.PlatformBalanceRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.PlatformBalanceFormBPIdforAlt:
                    txtBlockHeader.Text = "Platform Balance Details"; break;
                case (int)FormCode.ElectronicBalanceRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ElectronicBalanceFormBPIdforAlt:
                    txtBlockHeader.Text = "Electronic Balance Details"; break;
                case (int)FormCode.PlatformBalanceProRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.PlatformBalanceProFormBPIdforAlt:
                    txtBlockHeader.Text = "Platform Balance With pro Details"; break;
                case (int)FormCode.FlowMeterRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.FlowMeterFormBPIdforAlt:
                    txtBlockHeader.Text = "FlowMeter Details"; break;
                case (int)FormCode.PetrolPumpRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.PetrolPumpFormBPIdforAlt:
                    txtBlockHeader.Text = "PetrolPump Details"; break;
                case (int)FormCode.ProvenMeasuresRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ProvenMeasuresFormBPIdforAlt:
                    txtBlockHeader.Text = "Proven Measures Details"; break;
                case (int)FormCode.TankLorryRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.TankLorryFormBPIdforAlt:
                    txtBlockHeader.Text = "TankLorry Details"; break;
                case (int)FormCode.DispendingUnitRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.DispendingUnitFormBPIdforAlt:
                    txtBlockHeader.Text = "Dispending Unit Details"; break;
                case (int)FormCode.BulletTankRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.BulletTankFormBPIdforAlt:
                    txtBlockHeader.Text = "Bullet Tank Details"; break;
                case (int)FormCode.StorageTankRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.StorageTankFormBPIdforAlt:
                    txtBlockHeader.Text = "Storage Tank Details"; break;
                case (int)FormCode.VolumeFilterRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.VolumeFilterFormBPIdforAlt:
                    txtBlockHeader.Text = "Volume Filter Details"; break;
                case (int)FormCode.AutoTaxiMeterRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.AutoTaxiMeterFormBPIdforAlt:
                    txtBlockHeader.Text = "Auto and Taxi Details"; break;
                case (int)FormCode.DiscontinueTotalMachineBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.DiscontinueTotalMachineFormBPIdforAlt:
                    txtBlockHeader.Text = "Discontinues Totalizing Machine Details"; break;
                // Last case. There is no default, so for any other id the header keeps its
                // previous text.
                case (int)FormCode.LengthMeasuresRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.LengthMeasuresFormBPIdforAlt:
                    txtBlockHeader.Text = "Length Measures Details"; break;
            }
        }
    }
}

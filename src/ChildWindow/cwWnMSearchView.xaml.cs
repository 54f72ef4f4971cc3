/*
 * A search panel used as a blocking modal overlay that lists records for the current BPId in
 * grdWnMSearch. ShowHandlerDialog clears the inputs, shows the panel, disables the parent and then
 * pumps the dispatcher until HideHandlerDialog sets the hide flag. SetParent must run before
 * either of them. The all-records and date-range searches pass a DataServiceQuery to the
 * wcfIFBDWMHeader control and bind the grid to its Data. The acknowledgement, license and receipt
 * searches call the agent directly and bind the grid to the returned list, and blnDataService
 * records which of the two kinds last filled the grid.
 */
using System;
using System.Data.Services.Client;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using Common.SmartePDSService;
using Loding;

namespace WnMModule.ChildWindow
{
    public partial class cwWnMSearchView : UserControl
    {
        #region GlobleDeclaration

        /// <summary>
        /// Passed to every agent search in this class, so the caller must set it before any search
        /// runs; SetSearchHeader takes its id as a parameter instead.
        /// </summary>
        public int BPId;
        /// <summary>
        /// True after a query-backed search (all records or date range) and false after a
        /// list-backed one (ack, license, receipt); ClearAll does not reset it.
        /// </summary>
        public bool blnDataService = false;
        /// <summary>
        /// Disabled while the panel is shown and re-enabled on hide; ShowHandlerDialog and
        /// HideHandlerDialog both dereference it, so SetParent has to be called first.
        /// </summary>
        UIElement _parent;
        /// <summary>
        /// Context handed to wcfIFBDWMHeader on each query-backed search; the shown code only reads
        /// it, so whoever owns the view supplies it through DSClient.
        /// </summary>
        DataServiceContext _DSClient;
        /// <summary>
        /// Holds the query most recently returned by the agent for the query-backed searches; a
        /// result that is not a DataServiceQuery ends up as null.
        /// </summary>
        DataServiceQuery _DSWMHeader;
        /// <summary>
        /// One agent instance per view, shared by all five searches.
        /// </summary>
        Common.ServiceAgent.MasterWCFAgent.MasterWCFagent Agent = new Common.ServiceAgent.MasterWCFAgent.MasterWCFagent();
        public DataServiceContext DSClient { get { return _DSClient; } set { _DSClient = value; } }
        public DataServiceQuery DSWMHeader { get { return _DSWMHeader; } set { _DSWMHeader = value; } }

        /// <summary>
        /// Loop flag for ShowHandlerDialog; HideHandlerDialog sets it and the loop exits on its
        /// next pass.
        /// </summary>
        bool _hideRequest = false;
        /// <summary>
        /// The value ShowHandlerDialog hands back once the loop ends.
        /// </summary>
        bool _result = false;
        string strFromDate = string.Empty;
        string strToDate = string.Empty;
        #endregion

        #region Constructors
        public cwWnMSearchView()
        {
            InitializeComponent();
        }

        #endregion

        #region ModelDialogLogic

        /// <summary>
        /// Stores the element that is disabled while this panel is open.
        /// </summary>
        public void SetParent(UIElement parent)
        {
            _parent = parent;
        }

        /// <summary>
        /// Blocks the caller until the panel is hidden while still processing UI events: each pass
        /// synchronously invokes an empty delegate at Background priority, which returns only after
        /// the queued input, layout and render work ahead of it has run. Button clicks on this
        /// panel therefore still fire inside the loop, and one of them (BtnClose) ends it.
        /// </summary>
        public bool ShowHandlerDialog()
        {
            // Clears the previous grid rows and criteria so each opening starts empty.
            ClearAll();
            Visibility = Visibility.Visible;
            // Disabling the parent keeps input off the page behind the overlay while the loop
            // runs.
            _parent.IsEnabled = false;
            // Reset here because a flag left true by an earlier hide would end this loop at once.
            _hideRequest = false;
            //-------------------------
            // Model dialog hack
            //-------------------------
            while (!_hideRequest)
            {
                // Once the dispatcher is shutting down, nothing can run HideHandlerDialog any
                // more, so the loop exits on its own instead of spinning forever.
                if (Dispatcher.HasShutdownStarted || Dispatcher.HasShutdownFinished)
                {
                    break;
                }

                // HACK Stops the thread, but processes all events, including the WaitFor
                Dispatcher.Invoke(
                   System.Windows.Threading.DispatcherPriority.Background,
                   new ThreadStart(
                       delegate // Anonymous Method
                       { }
                ));
                // Yields the CPU between pumps; the UI thread is idle for these 20 ms, so new
                // input waits at most that long before the next pump.
                Thread.Sleep(20);
            }
            // Returned after hide or dispatcher shutdown.
            return _result;
        }

        /// <summary>
        /// Setting the flag only lets the loop in ShowHandlerDialog finish on its next pass;
        /// collapsing the panel and re-enabling the parent take effect at once.
        /// </summary>
        public void HideHandlerDialog()
        {
            _hideRequest = true;
            Visibility = Visibility.Collapsed;
            _parent.IsEnabled = true;
        }

        #endregion

        #region Events

        /// <summary>
        /// Turns Enter into a move to the next focusable element. Together with the GotFocus
        /// handlers below, pressing Enter in a criteria box moves focus onto its search button and
        /// so runs that search.
        /// </summary>
        private void Grid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            UIElement uiElement = e.OriginalSource as UIElement;
            if (e.Key == Key.Enter)
            {
                // Marked handled so the control that had focus does not also process the Enter
                // key.
                e.Handled = true;
                uiElement.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }


        /// <summary>
        /// Click path for the date-range search; keyboard focus reaches the same method through
        /// btnGetDataByDate_GotFocus.
        /// </summary>
        private void btnGetDataByDate_Click(object sender, RoutedEventArgs e)
        {
            GetDataByFromDateToDate();
        }

        private void btnGetDataByAckNo_Click(object sender, RoutedEventArgs e)
        {
            GetDataByAckNo();
        }

        private void btnGetDataByLicenseNo_Click(object sender, RoutedEventArgs e)
        {
            GetDataByLicenseNo();
        }
        private void btnGetDataByReceiptNo_Click(object sender, RoutedEventArgs e)
        {
            GetDataByReceiptNo();
        }
        /// <summary>
        /// Lists every record for BPId through the query-backed path; any exception is shown in a
        /// message box instead of propagating out of the handler.
        /// </summary>
        private void BtnGetData_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                WMHeaderGetByBPId(BPId);
            }
            catch (Exception exc)
            {
                // Reports the assembly name, class name, method name and exception message to the
                // shared handler.
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, exc.Message.ToString());
            }
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            HideHandlerDialog();
        }

        #endregion

        #region Methods
        // for WnMSearchByBPId
        public void WMHeaderGetByBPId(int intBpId)
        {
            // Clears the criteria boxes as well as the grid, because this listing is not filtered
            // by any of them.
            ClearAll();
            // The agent builds the query; the "as" cast yields null if the result is not a
            // DataServiceQuery.
            DSWMHeader = Agent.DSWMHeaderSearchViewGetByBPId(intBpId) as DataServiceQuery;
            // The context is assigned before the query, and the grid is then bound to the
            // control's Data, so rows come through wcfIFBDWMHeader rather than from a list held
            // here.
            this.wcfIFBDWMHeader.DataServiceContext = this.DSClient;
            this.wcfIFBDWMHeader.Query = this.DSWMHeader;
            this.grdWnMSearch.ItemsSource = wcfIFBDWMHeader.Data;
            // Marks the grid as fed by the query control.
            this.blnDataService = true;
        }
        /// <summary>
        /// Empties the grid and all five criteria inputs; used when the panel opens and before the
        /// all-records search.
        /// </summary>
        private void ClearAll()
        {
            grdWnMSearch.ItemsSource = null;
            dtFrmDate.Text = null;
            dtToDt.Text = null;
            txtAckNo.Text = null;
            txtLicenseNo.Text = null;
            txtReceiptNo.Text = null;
        }
        //Get Data by From  Date and To Date
        private void GetDataByFromDateToDate()
        {
            // Both pickers need a value; if either is empty, only the prompt below is shown and
            // the grid keeps its rows.
            if ((dtFrmDate.EditValue != null) && (dtToDt.EditValue != null))
            {
                DateTime FromDate = new DateTime();
                // TryParse works on the string form of EditValue; if parsing fails, FromDate ends
                // up as DateTime.MinValue and the search runs from there.
                DateTime.TryParse(Convert.ToString(dtFrmDate.EditValue), out FromDate);
                DateTime ToDate = new DateTime();
                DateTime.TryParse(Convert.ToString(dtToDt.EditValue), out ToDate);

                // Only the date parts are compared, so equal days pass. From the 10th to the 9th
                // is rejected, while the 10th to the 10th goes ahead even if the times differ.
                if (FromDate.Date > ToDate.Date)
                {
                    // The grid is cleared so rows from an earlier search are not read as the
                    // result of the rejected range.
                    grdWnMSearch.ItemsSource = null;
                    commonStatic.MessageBoxInformation("ToDate should be Greater than FromDate.");
                    dtFrmDate.Focus();
                }
                else
                {
                    // The parsed values go to the agent with their time parts intact; only the
                    // check above drops them.
                    DSWMHeader = Agent.DSWMHeaderSearchViewGetByBPIdFromDateToDate(BPId, FromDate, ToDate) as DataServiceQuery;
                    this.wcfIFBDWMHeader.DataServiceContext = this.DSClient;
                    this.wcfIFBDWMHeader.Query = this.DSWMHeader;
                    this.grdWnMSearch.ItemsSource = wcfIFBDWMHeader.Data;
                    this.blnDataService = true;
                }
            }
            else
            {
                // Also reached through btnGetDataByDate_GotFocus when focus lands on the button
                // with a picker still empty.
                commonStatic.MessageBoxInformation("Please enter FromDate and ToDate.");
            }
        }
        //Get Data by AckNo
        private void GetDataByAckNo()
        {
            // Looks up records by acknowledgement number through a direct agent call. A null reply
            // or a non-success status shows an error, an empty list shows a not-found message, and
            // a non-empty list becomes the grid source. The wait form is closed on every path
            // before any message box appears.
            try
            {
                if (!string.IsNullOrEmpty(txtAckNo.Text))
                {
                    // Clears the other criteria so the screen shows only the one this result came
                    // from.
                    dtFrmDate.Text = dtToDt.Text = txtLicenseNo.Text = txtReceiptNo.Text = null;
                    // Shows the shared wait form; each branch below closes it.
                    WaitClass.showPleaseWait(2);
                    // The non-empty Text check above does not make EditValue numeric; if
                    // Convert.ToInt32 throws, the catch block reports it.
                    returndbmlWMHeaderSearchView objreturndbmlWMHeaderSearchView = Agent.WMHeaderSearchViewGetByBPIdAckId(BPId,Convert.ToInt32(txtAckNo.EditValue));
                    // A null reply and a non-success status both go to the error branch; the
                    // status is read only when the reply exists.
                    if ((objreturndbmlWMHeaderSearchView != null) && (objreturndbmlWMHeaderSearchView.objdbmlStatus.StatusId == (int)EnumStatus.Success))
                    {
                        if (objreturndbmlWMHeaderSearchView.objdbmlWMHeaderSearchView.Count > 0)
                        {
                            // The grid now holds the returned list rather than query-control data.
                            this.blnDataService = false;
                            grdWnMSearch.ItemsSource = objreturndbmlWMHeaderSearchView.objdbmlWMHeaderSearchView;
                            WaitClass.closePleaseWait();
                        }
                        else
                        {
                            WaitClass.closePleaseWait();
                            grdWnMSearch.ItemsSource = null;
                            // Includes the entered number in the message so the user can see which
                            // value found nothing.
                            commonStatic.MessageBoxInformation("Records not found for this " + txtAckNo.Text + " Acknowledgement No.");
                        }
                    }
                    else
                    {
                        WaitClass.closePleaseWait();
                        // Uses the server's status text when there is a reply and a fixed message
                        // when there is none.
                        commonStatic.MessageBoxError(objreturndbmlWMHeaderSearchView != null ? objreturndbmlWMHeaderSearchView.objdbmlStatus.Status : "No result from the server.");
                    }
                }
                else
                {
                    commonStatic.MessageBoxInformation("Please enter Acknowledgement No.");
                }
            }
            catch (Exception exc)
            {
                // Closed before the exception box so the wait form does not stay over it.
                WaitClass.closePleaseWait();
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, exc.Message.ToString());
            }
            finally
            {
                // A final check that closes the wait form only if WaitClass.objWaitForm is still
                // non-null after any of the paths above.
                if (WaitClass.objWaitForm != null)
                    WaitClass.closePleaseWait();
            }
        }
        //Get Data by LicenseNo
        private void GetDataByLicenseNo()
        {
            // Same flow as GetDataByAckNo, keyed on the license number text.
            try
            {
                if (!string.IsNullOrEmpty(txtLicenseNo.Text))
                {
                    dtFrmDate.Text = dtToDt.Text = txtReceiptNo.Text = txtAckNo.Text = null;
                    WaitClass.showPleaseWait(2);
                    // The license text is passed unchanged, so no numeric conversion can fail
                    // here.
                    returndbmlWMHeaderSearchView objreturndbmlWMHeaderSearchView = Agent.WMHeaderSearchViewGetByBPIdLicenseNo(BPId, txtLicenseNo.Text);
                    if ((objreturndbmlWMHeaderSearchView != null) && (objreturndbmlWMHeaderSearchView.objdbmlStatus.StatusId == (int)EnumStatus.Success))
                    {
                        if (objreturndbmlWMHeaderSearchView.objdbmlWMHeaderSearchView.Count > 0)
                        {
                            // The grid is fed by the returned list, not by the query control.
                            this.blnDataService = false;
                            grdWnMSearch.ItemsSource = objreturndbmlWMHeaderSearchView.objdbmlWMHeaderSearchView;
                            WaitClass.closePleaseWait();
                        }
                        else
                        {
                            WaitClass.closePleaseWait();
                            grdWnMSearch.ItemsSource = null;
                            commonStatic.MessageBoxInformation("Records not found for this " + txtLicenseNo.Text + " License No.");
                        }
                    }
                    else
                    {
                        WaitClass.closePleaseWait();
                        // Server status text if there is a reply, otherwise the fixed message.
                        commonStatic.MessageBoxError(objreturndbmlWMHeaderSearchView != null ? objreturndbmlWMHeaderSearchView.objdbmlStatus.Status : "No result from the server.");
                    }
                }
                else
                {
                    commonStatic.MessageBoxInformation("Please enter License No.");
                }
            }
            catch (Exception exc)
            {
                WaitClass.closePleaseWait();
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, exc.Message.ToString());
            }
            finally
            {
                // Same final wait-form check as in GetDataByAckNo.
                if (WaitClass.objWaitForm != null)
                    WaitClass.closePleaseWait();
            }
        }
        //Get Data by ReceiptNo
        private void GetDataByReceiptNo()
        {
            // Same flow as GetDataByAckNo, keyed on the receipt number text.
            try
            {
                if (!string.IsNullOrEmpty(txtReceiptNo.Text))
                {
                    // Clears the date, acknowledgement and license criteria before searching by
                    // receipt.
                    dtFrmDate.Text = dtToDt.Text = txtAckNo.Text = txtLicenseNo.Text = null;
                    WaitClass.showPleaseWait(2);
                    // Passed as a string, so any non-empty text is sent to the agent.
                    returndbmlWMHeaderSearchView objreturndbmlWMHeaderSearchView = Agent.WMHeaderSearchViewGetByBPIdReceiptNo(BPId, Convert.ToString(txtReceiptNo.Text));
                    if ((objreturndbmlWMHeaderSearchView != null) && (objreturndbmlWMHeaderSearchView.objdbmlStatus.StatusId == (int)EnumStatus.Success))
                    {
                        if (objreturndbmlWMHeaderSearchView.objdbmlWMHeaderSearchView.Count > 0)
                        {
                            // Marks the grid as list-backed.
                            this.blnDataService = false;
                            grdWnMSearch.ItemsSource = objreturndbmlWMHeaderSearchView.objdbmlWMHeaderSearchView;
                            WaitClass.closePleaseWait();
                        }
                        else
                        {
                            WaitClass.closePleaseWait();
                            grdWnMSearch.ItemsSource = null;
                            commonStatic.MessageBoxInformation("Records not found for this " + txtReceiptNo.Text + " Receipt No.");
                        }
                    }
                    else
                    {
                        WaitClass.closePleaseWait();
                        // Server status text if there is a reply, otherwise the fixed message.
                        commonStatic.MessageBoxError(objreturndbmlWMHeaderSearchView != null ? objreturndbmlWMHeaderSearchView.objdbmlStatus.Status : "No result from the server.");
                    }
                }
                else
                {
                    commonStatic.MessageBoxInformation("Please enter Receipt No.");
                }
            }
            catch (Exception exc)
            {
                WaitClass.closePleaseWait();
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, exc.Message.ToString());
            }
            finally
            {
                // Same final wait-form check as the other direct searches.
                if (WaitClass.objWaitForm != null)
                    WaitClass.closePleaseWait();
            }
        }

        /// Add search header by BPId
        public void SetSearchHeader(int intBPId)
        {
            // Maps each code to a header caption, with the FormCode entry and its
            // FormCodeforAlteration counterpart sharing one caption. An id that matches no case
            // leaves txtBlockHeader unchanged.
            switch (intBPId)
            {
                //Weight and Measurments
                case (int)FormCode.WeightandMeasuresRenewalBpId:
                // Falls through to the same caption as the case above.
                case (int)EnumValueMaping.FormCodeforAlteration.OthersFormBPIdforAlt:
                    {
                        this.txtBlockHeader.Text = "Weight and Measurment Details";
                        break;
                    }
                case (int)FormCode.CaratWeightRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.CaratWeightFormBPIdforAlt:
                    {
                        this.txtBlockHeader.Text = "Carat Weight Details";
                        break;
                    }
                case (int)FormCode.CylinderKnobRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.CylinderKnobFormBPIdforAlt:
                    {
                        this.txtBlockHeader.Text = "Cylinder knob Details";
                        break;
                    }
                case (int)FormCode.SheetMetalRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.SheetMetalFormBPIdforAlt:
                    {
                        this.txtBlockHeader.Text = "Sheet Metal Details";
                        break;
                    }
                case (int)FormCode.IronHexagonalRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.IronHexagonalFormBPIdforAlt:
                    {
                        this.txtBlockHeader.Text = "IronHexagonal Details";
                        break;
                    }
                case (int)FormCode.ConicalLitersRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ConicalLitersFormBPIdforAlt:
                    {
                        this.txtBlockHeader.Text = "ConicalLiters Details";
                        break;
                    }
                case (int)FormCode.ClothMeterRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ClothMeterFormBPIdforAlt:
                    {
                        this.txtBlockHeader.Text = "ClothMeter Details";
                        break;
                    }
                case (int)FormCode.BeamScalesRenewalBpId:
                // Beam scales is the one caption shared by four codes: two FormCode values and two
                // alteration values.
                case (int)FormCode.BeamScalesDiaRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.BeamScalesFormBPIdforAlt:
                case (int)EnumValueMaping.FormCodeforAlteration.BeamScalesDiaFormBPIdforAlt:
                    {
                        this.txtBlockHeader.Text = "Beam Scale Details";
                        break;
                    }
                case (int)FormCode.PegMeasuresRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.PegMeasuresFormBPIdforAlt:
                    {
                        this.txtBlockHeader.Text = "Peg Measures Details";
                        break;
                    }
                case (int)FormCode.CounterScaleRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.CounterScaleFormBPIdforAlt:
                    {
                        this.txtBlockHeader.Text = "Counter Scale Details";
                        break;
                    }
                case (int)FormCode.SpringBalancesRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.SpringBalancesFormBPIdforAlt:
                    {
                        this.txtBlockHeader.Text = "Spring Balances Details";
                        break;
                    }
                case (int)FormCode.SteelTapeRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.SteelTapeFormBPIdforAlt:
                    {
                        this.txtBlockHeader.Text = "SteelTape Details";
                        break;
                    }
                //Measuring
                case (int)FormCode.ElectronicInstrumentRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ElectronicInstrumentFormBPIdforAlt:
                    {
                        this.txtBlockHeader.Text = "Electronic Instrument Details";
                        break;
                    }
                // This FormCode member has no "Renewal" in its name, but it is paired with its
                // alteration code like the others.
                case (int)FormCode.NonAutomaticWtInstrumentBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.NonAutomaticWtInstrumentFormBPIdforAlt:
                    {
                        this.txtBlockHeader.Text = "Non-Automatic Weighing Instrument Details";
                        break;
                    }
                case (int)FormCode.SelfSemiIndicatingInstrumentBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.SelfSemiIndicatingInstrumentFormBPIdforAlt:
                    {
                        this.txtBlockHeader.Text = "Self And SemiIndicatiing Instrument Details";
                        break;
                    }
                case (int)FormCode.AutomaticWtInstrumentBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.AutomaticWtInstrumentFormBPIdforAlt:
                    {
                        this.txtBlockHeader.Text = "Automatic Weighing Instrument Details";
                        break;
                    }
                case (int)FormCode.PlatformBalanceRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.PlatformBalanceFormBPIdforAlt:
                    {
                        this.txtBlockHeader.Text = "Platform Balance Details";
                        break;
                    }
                case (int)FormCode.ElectronicBalanceRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ElectronicBalanceFormBPIdforAlt:
                    {
                        this.txtBlockHeader.Text = "Electronic Balance Details";
                        break;
                    }
                case (int)FormCode.PlatformBalanceProRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.PlatformBalanceProFormBPIdforAlt:
                    {
                        this.txtBlockHeader.Text = "Platform Balance With pro Details";
                        break;
                    }
                //PMV --FlowMeter
                case (int)FormCode.FlowMeterRenewalBpId:
                // Paired with FlowMeterRenewalBpId above and sharing its caption.
                case (int)EnumValueMaping.FormCodeforAlteration.FlowMeterFormBPIdforAlt:
                    {
                        this.txtBlockHeader.Text = "FlowMeter Details";
                        break;
                    }
                case (int)FormCode.PetrolPumpRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.PetrolPumpFormBPIdforAlt:
                    {
                        this.txtBlockHeader.Text = "PetrolPump Details";
                        break;
                    }
                case (int)FormCode.ProvenMeasuresRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ProvenMeasuresFormBPIdforAlt:
                    {
                        this.txtBlockHeader.Text = "Proven Measures Details";
                        break;
                    }
                case (int)FormCode.TankLorryRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.TankLorryFormBPIdforAlt:
                    {
                        this.txtBlockHeader.Text = "TankLorry Details";
                        break;
                    }
                case (int)FormCode.DispendingUnitRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.DispendingUnitFormBPIdforAlt:
                    {
                        this.txtBlockHeader.Text = "Dispending Unit Details";
                        break;
                    }
                case (int)FormCode.BulletTankRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.BulletTankFormBPIdforAlt:
                    {
                        this.txtBlockHeader.Text = "Bullet Tank Details";
                        break;
                    }
                case (int)FormCode.StorageTankRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.StorageTankFormBPIdforAlt:
                    {
                        this.txtBlockHeader.Text = "Storage Tank Details";
                        break;
                    }
                case (int)FormCode.VolumeFilterRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.VolumeFilterFormBPIdforAlt:
                    {
                        this.txtBlockHeader.Text = "Volume Filter Details";
                        break;
                    }
                case (int)FormCode.AutoTaxiMeterRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.AutoTaxiMeterFormBPIdforAlt:
                    {
                        this.txtBlockHeader.Text = "Auto and Taxi Details";
                        break;
                    }
                //LQ
                case (int)FormCode.DiscontinueTotalMachineBpId:
                // Paired with DiscontinueTotalMachineBpId above and sharing its caption.
                case (int)EnumValueMaping.FormCodeforAlteration.DiscontinueTotalMachineFormBPIdforAlt:
                    {
                        this.txtBlockHeader.Text = "Discontinues Totalizing Machine Details";
                        break;
                    }
                // Last mapped pair; any later code falls outside the switch.
                case (int)FormCode.LengthMeasuresRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.LengthMeasuresFormBPIdforAlt:
                    {
                        this.txtBlockHeader.Text = "Length Measures Details";
                        break;
                    }
            }
        }
        #endregion

        /// <summary>
        /// Receiving focus runs the search, so reaching this button by Enter or Tab searches
        /// without a click. Focus taken by a mouse press is left to the click, which searches once.
        /// </summary>
        private void btnGetDataByDate_GotFocus(object sender, RoutedEventArgs e)
        {
            // Reaching the button by keyboard with a picker still empty shows the prompt from
            // GetDataByFromDateToDate instead of searching.
            if (Mouse.LeftButton != MouseButtonState.Pressed)
                GetDataByFromDateToDate();
        }

        /// <summary>
        /// Runs the acknowledgement search on focus, so Enter from txtAckNo triggers it. A mouse
        /// press leaves it to the click.
        /// </summary>
        private void btnGetDataByAckNo_GotFocus(object sender, RoutedEventArgs e)
        {
            // An empty txtAckNo reached by keyboard shows the prompt message instead of a search.
            if (Mouse.LeftButton != MouseButtonState.Pressed)
                GetDataByAckNo();
        }

        /// <summary>
        /// Runs the license search on focus, so Enter from txtLicenseNo triggers it. A mouse press
        /// leaves it to the click.
        /// </summary>
        private void btnGetDataByLicenseNo_GotFocus(object sender, RoutedEventArgs e)
        {
            // An empty txtLicenseNo reached by keyboard shows the prompt message instead of a
            // search.
            if (Mouse.LeftButton != MouseButtonState.Pressed)
                GetDataByLicenseNo();
        }

        /// <summary>
        /// Runs the receipt search on focus, so Enter from txtReceiptNo triggers it. A mouse press
        /// leaves it to the click.
        /// </summary>
        private void btnGetDataByReceiptNo_GotFocus(object sender, RoutedEventArgs e)
        {
            // An empty txtReceiptNo reached by keyboard shows the prompt message instead of a
            // search.
            if (Mouse.LeftButton != MouseButtonState.Pressed)
                GetDataByReceiptNo();
        }

    }
}

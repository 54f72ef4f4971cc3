/*
 * Sets up the view-model's commands, keeps references to view controls as they load, and drives
 * asynchronous service calls for weights-and-measures header records. InitializeCommands creates
 * the command objects and starts a server-date request. The load commands store the sending
 * control in a field the first time only; the attachment command also hooks the license and
 * receipt print buttons. Once the attachment and license controls are both held, it fetches the
 * workflow and, if a navigation header id is waiting, that header. Double-clicking a search row
 * loads the chosen header, and the print handlers pick a report name from a business process id.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Reflection;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight;
using Microsoft.Practices.Prism.Regions;
using DevExpress.Xpf.Core.Commands;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Events;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.LookUp;
using DevExpress.Xpf.Editors;
using Common;
using Common.CustomControls;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Data.Async.Helpers;
using Common.SmartePDSService;

namespace WnMModule.ViewModels.StampingandSealingRegistration
{
   public partial class WeightandMeasuresViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
       #region Properties

       /// <summary>
       /// Builds a status-change workflow activity by overwriting the first row of the shared
       /// activity collection, then sends that collection to the service. A remark is required.
       /// Every failure, including an empty collection, ends in the catch, which shows the error
       /// instead of letting it escape the command.
       /// </summary>
       private void oncmdDocStatusChange(object obj)
       {
           try
           {
               // Null, empty and whitespace-only remarks are rejected alike: a remark of "   "
               // trims to "" and goes to the else branch, so no service call is made.
               if (!(HoldRemark == null || HoldRemark.Trim() == ""))
               {
                   // The local variable refers to the same collection object as the field, so the
                   // edits below change the shared rows that are later passed to
                   // WorkFlowActivityInsert.
                   ObservableCollection<Common.SmartePDSService.dbmlWorkFlowActivityView> objdbmlWorkFlowActivityView = this.objdbmlWorkFlowActivityView;

                   // Each FirstOrDefault call returns the same first element, so these assignments
                   // all land on one row. If the collection is empty, the null result throws here
                   // and the catch reports it.
                   objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowActivityId = 0;
                   objdbmlWorkFlowActivityView.FirstOrDefault().AuditId = 0;
                   objdbmlWorkFlowActivityView.FirstOrDefault().OfficeId = Common.SecurityInfoClient.OfficeId;
                   objdbmlWorkFlowActivityView.FirstOrDefault().ActivityPropId = Common.CommonHardCodeFunctions.GetChangeStatusActivityId();
                   // A null or zero HoldActionId leaves StatusPropertyId as the row already had
                   // it, so the status from an earlier use of the row carries over.
                   if (HoldActionId != null && HoldActionId != 0)
                       objdbmlWorkFlowActivityView.FirstOrDefault().StatusPropertyId = (int)HoldActionId;
                   objdbmlWorkFlowActivityView.FirstOrDefault().Active = true;
                   objdbmlWorkFlowActivityView.FirstOrDefault().UserId = Common.SecurityInfoClient.UserId;
                   objdbmlWorkFlowActivityView.FirstOrDefault().Remark = HoldRemark;
                   // Set before the asynchronous insert is issued, so the value is already in
                   // place whenever the completion handler runs.
                   strSubmitOperation = "changestatus";
                   
                   // Returns before the server answers. The outcome reaches
                   // WorkFlowActivityInsertCompleted, so nothing after this line can rely on the
                   // insert having finished.
                   AgentCommon.WorkFlowActivityInsert(objdbmlWorkFlowActivityView, new EventHandler<Common.SmartePDSService.WorkFlowActivityInsertCompletedEventArgs>(WorkFlowActivityInsertCompleted));
               }
               else
               {
                   // Only a message is shown. The activity row has not been touched yet, because
                   // every edit above sits inside the non-blank branch.
                   commonStatic.MessageBoxInformation("Remark Required");
               }
           }
           catch (Exception ex)
           {
               // Reports the executing assembly name, this class name and this method name along
               // with the exception message, so the dialog identifies where the failure occurred.
               Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
           }
       }
       #endregion

       #region Copy Address

       /// <summary>
       /// The name string passed to RaisePropertyChanged must match the property name exactly,
       /// including its spelling, or bound controls will not refresh.
       /// </summary>
       public bool CopyAddessChecked
       {
           get { return _CopyAddessChecked; }
           set { _CopyAddessChecked = value; RaisePropertyChanged("CopyAddessChecked"); }
       }

       /// <summary>
       /// As with CopyAddessChecked, the raised name must equal the property name for a binding to
       /// notice the change.
       /// </summary>
       public bool IsEnabledCopyAddressess
       {
           get { return _IsEnabledCopyAddressess; }
           set { _IsEnabledCopyAddressess = value; RaisePropertyChanged("IsEnabledCopyAddressess"); }
       }

       public ICommand cmdCheckedPresentToPermanent { get; private set; }
       /// <summary>
       /// Expects the command parameter to be the RoutedEventArgs of a CheckEdit. Any other
       /// parameter type, or a check box whose IsChecked is null, throws and lands in the catch
       /// below.
       /// </summary>
       private void oncmdCheckedPresentToPermanent(object obj)
       {
           try
           {
               if (obj != null)
               {
                   if (((CheckEdit)((RoutedEventArgs)obj).OriginalSource).IsChecked.Value)
                   {
                       // The two assignments after CopyObject write the firm's own AddressId and
                       // AddressTypePropId back from the stored fields. This keeps the firm row's
                       // identity and type, whatever values the copy left in those properties.
                       GeneralColl<dbmlAddress>.CopyObject(objucApplicantAddress.objdbmlAddressRow, objucFirmAddress.objdbmlAddressRow);
                       objucFirmAddress.objdbmlAddressRow.AddressId = intAddressId;
                       objucFirmAddress.objdbmlAddressRow.AddressTypePropId = intAddressTypePropId;
                   }
                   else
                   {
                       // Unchecking replaces the firm address with a blank row in the signed-in
                       // user's state rather than restoring what it held before.
                       objucFirmAddress.objdbmlAddressRow = new dbmlAddress { StateId = SecurityInfoClient.StateId, StateHindi = SecurityInfoClient.StateHindi, State = SecurityInfoClient.StateEnglish };
                   }
               }
           }
           catch (Exception ex)
           {
               Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
           }
       }

       #endregion


       #region RelayCommand

       public RelayCommand<object> cmducButtonControl { get; private set; }
       /// <summary>
       /// Keeps the first button control it receives. Later load events leave the field alone
       /// because it is already non-null.
       /// </summary>
       private void oncmducButtonControl(object obj)
       {
           if (obj != null && objucButtonControl == null)
               objucButtonControl = (ucButtonControl)obj;
       }

       public RelayCommand<object> cmducWorkFlow { get; private set; }
       /// <summary>
       /// Keeps the workflow control once and immediately configures it with intBusinessProcessId,
       /// so that id must be set before the control raises its load event.
       /// </summary>
       private void oncmducWorkFlow(object obj)
       {
           if (obj != null && objucWorkFlow == null)
           {
               objucWorkFlow = (ucWorkFlow)obj;
               objucWorkFlow.SetWorkFlowByBPId(intBusinessProcessId);
           }
       }

       public RelayCommand<RoutedEventArgs> cmdLostFocus { get; private set; }

       #region Search Load Command
       public RelayCommand<RoutedEventArgs> cmdGDActiveLoadSearch { get; private set; }
       /// <summary>
       /// Unlike the plain search window, the active search window gets its BPId and header once,
       /// at load time, so a later change of intBusinessProcessId does not reach it.
       /// </summary>
       private void oncmdGDActiveLoadSearch(RoutedEventArgs obj)
       {
           if (obj != null && objcwActiveWnMSearchView == null)
           {
               objcwActiveWnMSearchView = (ChildWindow.cwActiveWnMSearchView)obj.OriginalSource;
               objcwActiveWnMSearchView.BPId = intBusinessProcessId;
               objcwActiveWnMSearchView.SetSearchHeader(intBusinessProcessId);
           }
       }
       /// <summary>
       /// If the active search window never loaded, the field is null and the call throws. This
       /// helper's own catch reports it, so callers carry on.
       /// </summary>
       private void ActiveShowSearchWindow(bool blnShow)
       {
           try
           {
               if (blnShow)
                   objcwActiveWnMSearchView.ShowHandlerDialog();
               else
                   objcwActiveWnMSearchView.HideHandlerDialog();
           }
           catch (Exception ex)
           {
               Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
           }
       }

       public RelayCommand<RoutedEventArgs> cmdGDLoadSearch { get; private set; }
       /// <summary>
       /// Only stores the window; its header and BPId are applied afresh on every show in
       /// ShowWnMSearchWindow.
       /// </summary>
       private void oncmdGDLoadSearch(RoutedEventArgs obj)
       {
           if (obj != null && objcwWnMSearchView == null)
           {
               objcwWnMSearchView = (ChildWindow.cwWnMSearchView)obj.OriginalSource;
           }
       }


       public ICommand cmdMouseDoubleClickSearch { get; private set; }

       /// <summary>
       /// The header and BPId are reapplied before each show, so the window always reflects the
       /// current intBusinessProcessId. Hiding skips that step.
       /// </summary>
       private void ShowWnMSearchWindow(bool blnShow)
       {
           try
           {
               if (blnShow)
               {
                   objcwWnMSearchView.SetSearchHeader(intBusinessProcessId);
                   objcwWnMSearchView.BPId = intBusinessProcessId;
                   objcwWnMSearchView.ShowHandlerDialog();
               }
               else
                   objcwWnMSearchView.HideHandlerDialog();

           }
           catch (Exception ex)
           {
               Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
           }
       }
       /// <summary>
       /// Handles a double-click on either search grid, told apart by the grid's Name, and requests
       /// the focused header from the service. With blnDataService set, the grid holds thread-safe
       /// proxies whose OriginalRow is the entity; otherwise the focused row is cast directly. Both
       /// search windows are then hidden.
       /// </summary>
       private void oncmdMouseDoubleClickSearch(object obj)
       {
           try
           {
               if (obj != null && obj is GridControl)
               {
                   GridControl grdSearch = obj as GridControl;

                   if (grdSearch.Name == "grdWnMSearch")
                   {
                       // A negative FocusedRowHandle, or a null WMHeaderId cell, means no data row
                       // is focused, so no request is made and the windows are only hidden further
                       // down.
                       if (grdSearch.View.FocusedRowHandle >= 0 && (grdSearch.GetFocusedRowCellValue("WMHeaderId") != null))
                       {
                           if (objcwWnMSearchView.blnDataService)
                           {
                               isBusy = true;
                               // If the proxy's OriginalRow is not an edmxWMHeaderSearchView, the
                               // as-cast yields null and reading WMHeaderId throws into the catch,
                               // which hides both windows.
                               var row = ((ReadonlyThreadSafeProxyForObjectFromAnotherThread)grdSearch.GetFocusedRow()).OriginalRow as Common.WCFDataServiceRefrence.edmxWMHeaderSearchView;
                               Agent.WMHeaderGetByWMHeaderId(row.WMHeaderId, new EventHandler<Common.SmartePDSService.WMHeaderGetByWMHeaderIdCompletedEventArgs>(WMHeaderGetByWMHeaderIdCompleted));
                           }
                           else
                           {
                               // Reads the focused row from the search window's own grid rather
                               // than from the sender. A null row closes the window without any
                               // request.
                               Common.SmartePDSService.dbmlWMHeaderSearchView selectedRow = (Common.SmartePDSService.dbmlWMHeaderSearchView)objcwWnMSearchView.grdWnMSearch.GetFocusedRow();
                               if (selectedRow != null)
                               {
                                   isBusy = true;
                                   Agent.WMHeaderGetByWMHeaderId(selectedRow.WMHeaderId, new EventHandler<Common.SmartePDSService.WMHeaderGetByWMHeaderIdCompletedEventArgs>(WMHeaderGetByWMHeaderIdCompleted));
                               }
                               else
                                   ShowWnMSearchWindow(false);
                           }

                       }
                   }
                   // This is a separate if rather than an else, but the two names differ, so at
                   // most one branch runs for a given grid.
                   if (grdSearch.Name == "grdActiveWnMSearch")
                   {
                       if (grdSearch.View.FocusedRowHandle >= 0 && (grdSearch.GetFocusedRowCellValue("WMHeaderId") != null))
                       {
                           if (objcwActiveWnMSearchView.blnDataService)
                           {
                               // Same proxy unwrapping as above, but for the renewal view type,
                               // and the header is loaded through ActiveWMHeaderGetByWMHeaderId
                               // instead.
                               var row = ((ReadonlyThreadSafeProxyForObjectFromAnotherThread)grdSearch.GetFocusedRow()).OriginalRow as Common.WCFDataServiceRefrence.edmxWMHeaderRenewalView;
                               Agent.ActiveWMHeaderGetByWMHeaderId(row.WMHeaderId, new EventHandler<Common.SmartePDSService.ActiveWMHeaderGetByWMHeaderIdCompletedEventArgs>(ActiveWMHeaderGetByWMHeaderIdCompleted));
                           }
                           else
                           {
                               // A null focused row hides only the active window here. Both
                               // windows are still hidden again just below.
                               Common.SmartePDSService.dbmlWMHeaderRenewalView selectedRow = (Common.SmartePDSService.dbmlWMHeaderRenewalView)objcwActiveWnMSearchView.grdActiveWnMSearch.GetFocusedRow();
                               if (selectedRow != null)
                               {
                                   isBusy = true;
                                   Agent.ActiveWMHeaderGetByWMHeaderId(selectedRow.WMHeaderId, new EventHandler<Common.SmartePDSService.ActiveWMHeaderGetByWMHeaderIdCompletedEventArgs>(ActiveWMHeaderGetByWMHeaderIdCompleted));
                               }
                               else
                                   ActiveShowSearchWindow(false);
                           }

                       }
                   }
               }

               // Every path that does not throw, including a double-click with no valid row, ends
               // by hiding both search windows.
               ShowWnMSearchWindow(false);
               ActiveShowSearchWindow(false);
           }
           catch (Exception ex)
           {
               // Each hide helper has its own catch, so a window that never loaded cannot stop the
               // other from being hidden or the original error from being reported.
               ShowWnMSearchWindow(false);
               ActiveShowSearchWindow(false);
               Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
           }
           finally
           {
               // Runs as soon as this method returns, which is right after the request is sent and
               // not when its response arrives.
               isBusy = false;
           }
       }
       #endregion

       public RelayCommand<RoutedEventArgs> cmdReportViewerLoad { get; private set; }
       /// <summary>
       /// Keeps the first report viewer that loads. Later load events are ignored.
       /// </summary>
       private void oncmdReportViewerLoad(RoutedEventArgs obj)
       {

           if (obj != null && objucReportViewerView == null)
               objucReportViewerView = (ucReportViewerView)obj.OriginalSource;
       }

       /// <summary>
       /// Chooses the receipt report from rowWMHeader.BPId, the loaded header's own id, not from
       /// intBusinessProcessId. For example, a header whose BPId equals
       /// FormCode.AutoTaxiMeterRenewalBpId gets the auto-taxi receipt, and any other id falls to
       /// the general receipt. If objucWnMLicense is null, the condition throws and the catch shows
       /// the message.
       /// </summary>
       private void btnPrintReceipt_Click(object sender, RoutedEventArgs e)
       {
           try
           {
               if (rowWMHeader != null && objucWnMLicense.rowWMHeader != null)
               {
                   switch (rowWMHeader.BPId)
                   {
                       // The auto-taxi alteration id and the auto-taxi renewal id share one
                       // receipt report and differ only in which case label matches.
                       case (int)EnumValueMaping.FormCodeforAlteration.AutoTaxiMeterFormBPIdforAlt:
                           objucReportViewerView.ReportSetting("rptWeightandMeasuresPaymentReceiptAutoTaxi", rowWMHeader.WMHeaderId);
                           objucReportViewerView.ShowHandlerDialog();
                           break;
                       case (int)FormCode.AutoTaxiMeterRenewalBpId:
                           objucReportViewerView.ReportSetting("rptWeightandMeasuresPaymentReceiptAutoTaxi", rowWMHeader.WMHeaderId);
                           objucReportViewerView.ShowHandlerDialog();
                           break;

                       default:
                           objucReportViewerView.ReportSetting("rptWeightandMeasuresPaymentReceipt", rowWMHeader.WMHeaderId);
                           objucReportViewerView.ShowHandlerDialog();
                           break;

                   }


               }
           }
           catch (Exception ex)
           {
               commonStatic.MessageBoxError(ex.Message.ToString());
           }
       }


       /// <summary>
       /// Chooses the license report from intBusinessProcessId. Renewal and alteration ids for the
       /// same instrument share one report. An id matching no case shows no report and no message.
       /// </summary>
       private void btnPrintLicense_Click(object sender, RoutedEventArgs e)
       {
           try
           {
               if (rowWMHeader != null && objucWnMLicense.rowWMHeader != null)
               {

                   switch (intBusinessProcessId)
                   {
                       // All the listed general instrument ids, from the first renewal label to
                       // the steel-tape alteration label, fall through to one common license
                       // report.
                       case (int)FormCode.WeightandMeasuresRenewalBpId:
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
                           objucReportViewerView.ReportSetting("rptWeightandMeasuresLicense", rowWMHeader.WMHeaderId);
                           objucReportViewerView.ShowHandlerDialog();
                           break;
                       case (int)FormCode.ConicalLitersRenewalBpId:
                       case (int)EnumValueMaping.FormCodeforAlteration.ConicalLitersFormBPIdforAlt:
                           objucReportViewerView.ReportSetting("rptWMConicalAndCylidricalLicense", rowWMHeader.WMHeaderId);
                           objucReportViewerView.ShowHandlerDialog();
                           break;
                       #region Electronic Instrument
                       // This group holds both renewal ids and ids without a Renewal or Alteration
                       // suffix, so those instrument types all print the electronic instrument
                       // license.
                       case (int)FormCode.ElectronicInstrumentRenewalBpId:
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
                           objucReportViewerView.ReportSetting("rptWMElectronicInstrumetLicense", rowWMHeader.WMHeaderId);
                           objucReportViewerView.ShowHandlerDialog();
                           break;
                       #endregion
                       case (int)FormCode.ElectronicBalanceRenewalBpId:
                       case (int)EnumValueMaping.FormCodeforAlteration.ElectronicBalanceFormBPIdforAlt:
                           objucReportViewerView.ReportSetting("rptWMWeighBridgeLicense", rowWMHeader.WMHeaderId);
                           objucReportViewerView.ShowHandlerDialog();
                           break;
                       case (int)FormCode.FlowMeterRenewalBpId:
                       case (int)EnumValueMaping.FormCodeforAlteration.FlowMeterFormBPIdforAlt:
                           objucReportViewerView.ReportSetting("rptWMFlowMeterLicense", rowWMHeader.WMHeaderId);
                           objucReportViewerView.ShowHandlerDialog();
                           break;
                       case (int)FormCode.DispendingUnitRenewalBpId:
                       case (int)EnumValueMaping.FormCodeforAlteration.DispendingUnitFormBPIdforAlt:
                           objucReportViewerView.ReportSetting("rptWMDispendingUnitLicense", rowWMHeader.WMHeaderId);
                           objucReportViewerView.ShowHandlerDialog();
                           break;
                       case (int)FormCode.TankLorryRenewalBpId:
                       case (int)EnumValueMaping.FormCodeforAlteration.TankLorryFormBPIdforAlt:
                           objucReportViewerView.ReportSetting("rptWMTankLorryLicense", rowWMHeader.WMHeaderId);
                           objucReportViewerView.ShowHandlerDialog();
                           break;
                       case (int)FormCode.VolumeFilterRenewalBpId:
                       case (int)EnumValueMaping.FormCodeforAlteration.VolumeFilterFormBPIdforAlt:
                           objucReportViewerView.ReportSetting("rptWMVolumeFilterLicense", rowWMHeader.WMHeaderId);
                           objucReportViewerView.ShowHandlerDialog();
                           break;
                       case (int)FormCode.PetrolPumpRenewalBpId:
                       case (int)EnumValueMaping.FormCodeforAlteration.PetrolPumpFormBPIdforAlt:
                           objucReportViewerView.ReportSetting("rptWMPetrolPupmLicense", rowWMHeader.WMHeaderId);
                           objucReportViewerView.ShowHandlerDialog();
                           break;
                       case (int)FormCode.AutoTaxiMeterRenewalBpId:
                       case (int)EnumValueMaping.FormCodeforAlteration.AutoTaxiMeterFormBPIdforAlt:
                           objucReportViewerView.ReportSetting("rptWMAutoandTaxiLicense", rowWMHeader.WMHeaderId);
                           objucReportViewerView.ShowHandlerDialog();
                           break;
                       case (int)FormCode.ProvenMeasuresRenewalBpId:
                       case (int)EnumValueMaping.FormCodeforAlteration.ProvenMeasuresFormBPIdforAlt:
                           objucReportViewerView.ReportSetting("rptWMProvenMeasuresLicense", rowWMHeader.WMHeaderId);
                           objucReportViewerView.ShowHandlerDialog();
                           break;
                       case (int)FormCode.DiscontinueTotalMachineBpId:
                       case (int)EnumValueMaping.FormCodeforAlteration.DiscontinueTotalMachineFormBPIdforAlt:
                           objucReportViewerView.ReportSetting("rptWMDiscontinuoustotalizingMachineLicense", rowWMHeader.WMHeaderId);
                           objucReportViewerView.ShowHandlerDialog();
                           break;
                       case (int)FormCode.LengthMeasuresRenewalBpId:
                       case (int)EnumValueMaping.FormCodeforAlteration.LengthMeasuresFormBPIdforAlt:
                           objucReportViewerView.ReportSetting("rptWMLengthMeasuresLicense", rowWMHeader.WMHeaderId);
                           objucReportViewerView.ShowHandlerDialog();
                           break;
                       // Bullet-tank and storage-tank ids, renewal and alteration alike, share the
                       // storage tank license report.
                       case (int)FormCode.BulletTankRenewalBpId:
                       case (int)FormCode.StorageTankRenewalBpId:
                       case (int)EnumValueMaping.FormCodeforAlteration.BulletTankFormBPIdforAlt:
                       case (int)EnumValueMaping.FormCodeforAlteration.StorageTankFormBPIdforAlt:
                           objucReportViewerView.ReportSetting("rptWMStorageTankLicense", rowWMHeader.WMHeaderId);
                           objucReportViewerView.ShowHandlerDialog();
                           break;
                   }

               }
           }
           catch (Exception ex)
           {
               // Unlike the command handlers, the print handlers show only the exception message,
               // not the assembly, class and method names.
               commonStatic.MessageBoxError(ex.Message.ToString());
           }
       }


       public RelayCommand<object> cmducAttachment { get; private set; }
       /// <summary>
       /// A single load command serves many control types. Each is stored only the first time, and
       /// each `is` test is independent, so only the branch matching the sender's type runs.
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
                           // Documents are loaded once, when the attachment control is first
                           // captured, using the current business process id.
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

                   if (obj is ChildWindow.UcPaymentandLicense)
                   {
                       if (objucWnMLicense == null)
                       {
                           objucWnMLicense = (ChildWindow.UcPaymentandLicense)obj;
                           objucWnMLicense.intBPId = intBusinessProcessId;
                           // The null guard keeps these handlers from being attached again on
                           // later load events; otherwise each extra attachment would make one
                           // click print more than once.
                           objucWnMLicense.btnPrintLicense.Click += new RoutedEventHandler(btnPrintLicense_Click);
                           objucWnMLicense.btnPrintReceipt.Click += new RoutedEventHandler(btnPrintReceipt_Click);
                       }
                   }

                   if (obj is ChildWindow.ucWnMInspectionView)
                   {
                       if (objucWnMInspection == null)
                       {
                           objucWnMInspection = (ChildWindow.ucWnMInspectionView)obj;
                           objucWnMInspection.SetGridColumn(intBusinessProcessId);
                           objucWnMInspection.SetDinominationlookUp(intBusinessProcessId);
                           objucWnMInspection.intBPId = intBusinessProcessId;
                       }
                   }

                   // The two address controls share a type and are told apart only by Name. A
                   // ucPresentAddress with any other name is ignored.
                   if (obj is ucPresentAddress)
                   {
                       if ((obj as ucPresentAddress).Name == "ucApplicantAddress")
                       {
                           if (objucApplicantAddress == null)
                           {
                               objucApplicantAddress = (ucPresentAddress)obj;
                           }
                       }
                       if ((obj as ucPresentAddress).Name == "ucFirmAddress")
                       {
                           if (objucFirmAddress == null)
                           {
                               objucFirmAddress = (ucPresentAddress)obj;
                           }
                       }
                   }

                   if (obj is ucSubmitWindow)
                   {
                       if (objucSubmitWindow == null)
                           objucSubmitWindow = (ucSubmitWindow)obj;
                   }

                   if (obj is ucChangeStatusWindow)
                   {
                       if (objucChangeStatusWindow == null)
                           objucChangeStatusWindow = (ucChangeStatusWindow)obj;
                   }

                   // Checked after every capture, so it fires once both controls are held,
                   // whatever order they loaded in. For example, attachment loads and nothing is
                   // fetched; license loads and both fetches start; a later submit-window load
                   // finds objdbmlWorkFlow set and intNavWMHeaderId at 0, so nothing is fetched
                   // again.
                   if (objucAttachment != null && objucWnMLicense != null && objucAttachment != null)
                   {
                       if (objdbmlWorkFlow == null)
                       {
                           // The collection is created before the asynchronous call, so a load
                           // event that arrives before the response sees it non-null and does not
                           // request the workflow again.
                           objdbmlWorkFlow = new ObservableCollection<Common.SmartePDSService.dbmlWorkFlow>();
                           Agent.WorkFlowGetByBPId(intBusinessProcessId, new EventHandler<Common.SmartePDSService.WorkFlowGetByBPIdCompletedEventArgs>(WorkFlowGetByBPIdCompleted));

                       }
                       if (intNavWMHeaderId > 0)
                       {
                           isBusy = true;
                           Agent.WMHeaderGetByWMHeaderId(intNavWMHeaderId, new EventHandler<Common.SmartePDSService.WMHeaderGetByWMHeaderIdCompletedEventArgs>(WMHeaderGetByWMHeaderIdCompleted));
                           // Cleared right after the request is issued, so one navigation id leads
                           // to exactly one header load.
                           intNavWMHeaderId = 0;

                       }
                   }


               }
           }
           catch (Exception ex)
           {
               Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
           }
       }

       public RelayCommand<object> cmdRCTabItemChanged { get; private set; }
       /// <summary>
       /// Each time the Track tab is selected, the track control reloads for the first loaded
       /// header, so switching back and forth requests the data again. With no header loaded,
       /// nothing is requested.
       /// </summary>
       private void oncmdRCTabItemChanged(object obj)
       {
           if (obj != null)
           {
               if (obj is DXTabControl)
               {
                   DXTabControl tabControl = obj as DXTabControl;
                   DXTabItem selectedTab = (DXTabItem)tabControl.SelectedItem;
                   if (selectedTab.Name == "dxTabItmTrack")
                   {
                       if (objreturndbmlWMHeader != null && objreturndbmlWMHeader.objdbmlWMHeader != null && objreturndbmlWMHeader.objdbmlWMHeader.Count > 0)
                           objucTrack.LoadData(intBusinessProcessId, objreturndbmlWMHeader.objdbmlWMHeader.FirstOrDefault().WMHeaderId);
                   }
               }
           }
       }

       #endregion

       #region Initialize

       /// <summary>
       /// Creates the command objects the view binds to, so it must run before those bindings are
       /// used. The server-date request goes out first and completes asynchronously, after this
       /// method has returned.
       /// </summary>
       public void InitializeCommands()
       {
           try
           {
               Agent.GetServerDate(new EventHandler<Common.SmartePDSService.GetServerDateCompletedEventArgs>(GetServerDateCompleted));

               // Starts from an empty header object, so any earlier global header state is dropped
               // when commands are initialised.
               rowGlobalWMHeader = new dbmlWMHeader();
               cmdAdd = new DelegateCommand<object>(oncmdAdd);
               cmdEdit = new DelegateCommand<object>(oncmdEdit);
               cmdDelete = new DelegateCommand<object>(oncmdDelete);
               cmdSave = new DelegateCommand<object>(oncmdSave);
               cmdSearch = new DelegateCommand<object>(oncmdSearch);
               cmdCancel = new DelegateCommand<object>(oncmdCancel);
               cmdClose = new DelegateCommand<object>(oncmdClose);
               cmdAccept = new DelegateCommand<object>(oncmdAccept);
               cmdChangeStatus = new DelegateCommand<object>(oncmdChangeStatus);
               cmdSubmit = new DelegateCommand<object>(oncmdSubmit);
               cmdClose = new DelegateCommand<object>(oncmdClose);
               cmdGetData = new DelegateCommand<object>(oncmdGetData);
               cmdGetPrintAck = new DelegateCommand<object>(oncmdGetPrintAck);
               cmducButtonControl = new RelayCommand<object>(oncmducButtonControl);
               cmducWorkFlow = new RelayCommand<object>(oncmducWorkFlow);
               cmducAttachment = new RelayCommand<object>(oncmducAttachment);
               cmdMouseDoubleClickSearch = new DelegateCommand<object>(oncmdMouseDoubleClickSearch);
               cmdGDLoadSearch = new RelayCommand<RoutedEventArgs>(oncmdGDLoadSearch);
               cmdGDActiveLoadSearch = new RelayCommand<RoutedEventArgs>(oncmdGDActiveLoadSearch);
               cmdReportViewerLoad = new RelayCommand<RoutedEventArgs>(oncmdReportViewerLoad);
               cmdDocStatusChange = new DelegateCommand<object>(oncmdDocStatusChange);
               cmdSubmitDoc = new DelegateCommand<object>(oncmdSubmitDoc);
               cmdRCTabItemChanged = new RelayCommand<object>(oncmdRCTabItemChanged);

               cmdCheckedPresentToPermanent = new DelegateCommand<object>(oncmdCheckedPresentToPermanent);

               // Called while commands are still being created; any exception here skips the
               // renewal commands below and isBusy, and goes to the catch.
               NatureOfBussinessGetAll();

               cmdCheckedRenewal = new DelegateCommand<object>(oncmdCheckedRenewal);
               cmdUncheckedRenewal = new DelegateCommand<object>(oncmdUncheckedRenewal);

               // Clears the busy flag once setup finishes, even though the server-date request may
               // still be running.
               isBusy = false;
           }
           catch (Exception ex)
           {
               // On any failure, the commands not yet created stay unset and the error is reported
               // with the class and method names.
               Common.ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodInfo.GetCurrentMethod().ReflectedType.Name.ToString(), MethodInfo.GetCurrentMethod().Name, ex.Message.ToString());
           }
       }
       #endregion

    }
}

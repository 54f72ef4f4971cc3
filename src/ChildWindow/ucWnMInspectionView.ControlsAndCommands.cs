/*
 * Handles the inspection grid and the edit, save and cancel cycle of a weights and measures
 * inspection view. Most branches test the business process id, and each renewal id is paired with
 * an alteration id that behaves the same way. The auto taxi meter pair works on the single row
 * rowWMInspection, while every other id works on the list listInspection. oncmdEdit snapshots the
 * header and the inspection data into the "global" fields, oncmdCancel copies them back, and
 * oncmdSave sends header, inspection rows and workflow activity to Agent.WMInspectionEditAll
 * before reloading them through an asynchronous call. The grid handlers are exposed as
 * RelayCommands, and those that read propGrd depend on cmdGrdLoaded having run first.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common;
using Common.SmartePDSService;
using DevExpress.Data;
using DevExpress.Xpf.Grid;
using GalaSoft.MvvmLight.Command;
using DevExpress.Xpf.Editors;


namespace WnMModule.ChildWindow
{		
	public partial class ucWnMInspectionView : UserControl, System.ComponentModel.INotifyPropertyChanged
	{

		#region Manage Control

        /// <summary>
        /// Asks the service for the equipment list of the business process and returns nothing
        /// itself. The list is stored later by EquipementViewGetByBPIdCompleted, so callers cannot
        /// read it right after this call. Each alteration id asks for its paired renewal id, so
        /// both share one equipment list. For example, both CaratWeightRenewalBpId and
        /// CaratWeightFormBPIdforAlt request CaratWeightRenewalBpId.
        /// </summary>
        public void SetDinominationlookUp(int intBPId)
        {
            switch (intBPId)
            {
                case (int)FormCode.WeightandMeasuresRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.OthersFormBPIdforAlt:
                    { Agent.EquipementViewGetByBPId((int)FormCode.WeightandMeasuresRenewalBpId, new EventHandler<EquipementViewGetByBPIdCompletedEventArgs>(EquipementViewGetByBPIdCompleted)); break; }
                case (int)FormCode.CaratWeightRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.CaratWeightFormBPIdforAlt:
                    { Agent.EquipementViewGetByBPId((int)FormCode.CaratWeightRenewalBpId, new EventHandler<EquipementViewGetByBPIdCompletedEventArgs>(EquipementViewGetByBPIdCompleted)); break; }
                case (int)FormCode.CylinderKnobRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.CylinderKnobFormBPIdforAlt:
                    { Agent.EquipementViewGetByBPId((int)FormCode.CylinderKnobRenewalBpId, new EventHandler<EquipementViewGetByBPIdCompletedEventArgs>(EquipementViewGetByBPIdCompleted)); break; }
                case (int)FormCode.SheetMetalRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.SheetMetalFormBPIdforAlt:
                    { Agent.EquipementViewGetByBPId((int)FormCode.SheetMetalRenewalBpId, new EventHandler<EquipementViewGetByBPIdCompletedEventArgs>(EquipementViewGetByBPIdCompleted)); break; }
                case (int)FormCode.IronHexagonalRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.IronHexagonalFormBPIdforAlt:
                    { Agent.EquipementViewGetByBPId((int)FormCode.IronHexagonalRenewalBpId, new EventHandler<EquipementViewGetByBPIdCompletedEventArgs>(EquipementViewGetByBPIdCompleted)); break; }
                case (int)FormCode.ConicalLitersRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ConicalLitersFormBPIdforAlt:
                    { Agent.EquipementViewGetByBPId((int)FormCode.ConicalLitersRenewalBpId, new EventHandler<EquipementViewGetByBPIdCompletedEventArgs>(EquipementViewGetByBPIdCompleted)); break; }
                case (int)FormCode.ClothMeterRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ClothMeterFormBPIdforAlt:
                    { Agent.EquipementViewGetByBPId((int)FormCode.ClothMeterRenewalBpId, new EventHandler<EquipementViewGetByBPIdCompletedEventArgs>(EquipementViewGetByBPIdCompleted)); break; }
                case (int)FormCode.BeamScalesRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.BeamScalesFormBPIdforAlt:
                    { Agent.EquipementViewGetByBPId((int)FormCode.BeamScalesRenewalBpId, new EventHandler<EquipementViewGetByBPIdCompletedEventArgs>(EquipementViewGetByBPIdCompleted)); break; }
                case (int)FormCode.BeamScalesDiaRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.BeamScalesDiaFormBPIdforAlt:
                    { Agent.EquipementViewGetByBPId((int)FormCode.BeamScalesDiaRenewalBpId, new EventHandler<EquipementViewGetByBPIdCompletedEventArgs>(EquipementViewGetByBPIdCompleted)); break; }
                case (int)FormCode.PegMeasuresRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.PegMeasuresFormBPIdforAlt:
                    { Agent.EquipementViewGetByBPId((int)FormCode.PegMeasuresRenewalBpId, new EventHandler<EquipementViewGetByBPIdCompletedEventArgs>(EquipementViewGetByBPIdCompleted)); break; }
                case (int)FormCode.CounterScaleRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.CounterScaleFormBPIdforAlt:
                    { Agent.EquipementViewGetByBPId((int)FormCode.CounterScaleRenewalBpId, new EventHandler<EquipementViewGetByBPIdCompletedEventArgs>(EquipementViewGetByBPIdCompleted)); break; }
                case (int)FormCode.SpringBalancesRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.SpringBalancesFormBPIdforAlt:
                    { Agent.EquipementViewGetByBPId((int)FormCode.SpringBalancesRenewalBpId, new EventHandler<EquipementViewGetByBPIdCompletedEventArgs>(EquipementViewGetByBPIdCompleted)); break; }
                case (int)FormCode.SteelTapeRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.SteelTapeFormBPIdforAlt:
                    { Agent.EquipementViewGetByBPId((int)FormCode.SteelTapeRenewalBpId, new EventHandler<EquipementViewGetByBPIdCompletedEventArgs>(EquipementViewGetByBPIdCompleted)); break; }
                case (int)FormCode.ElectronicInstrumentRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ElectronicInstrumentFormBPIdforAlt:
                    { Agent.EquipementViewGetByBPId((int)FormCode.ElectronicInstrumentRenewalBpId, new EventHandler<EquipementViewGetByBPIdCompletedEventArgs>(EquipementViewGetByBPIdCompleted)); break; }
                case (int)FormCode.NonAutomaticWtInstrumentBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.NonAutomaticWtInstrumentFormBPIdforAlt:
                    { Agent.EquipementViewGetByBPId((int)FormCode.NonAutomaticWtInstrumentBpId, new EventHandler<EquipementViewGetByBPIdCompletedEventArgs>(EquipementViewGetByBPIdCompleted)); break; }
                case (int)FormCode.SelfSemiIndicatingInstrumentBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.SelfSemiIndicatingInstrumentFormBPIdforAlt:
                    { Agent.EquipementViewGetByBPId((int)FormCode.SelfSemiIndicatingInstrumentBpId, new EventHandler<EquipementViewGetByBPIdCompletedEventArgs>(EquipementViewGetByBPIdCompleted)); break; }
                case (int)FormCode.AutomaticWtInstrumentBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.AutomaticWtInstrumentFormBPIdforAlt:
                    { Agent.EquipementViewGetByBPId((int)FormCode.AutomaticWtInstrumentBpId, new EventHandler<EquipementViewGetByBPIdCompletedEventArgs>(EquipementViewGetByBPIdCompleted)); break; }
                case (int)FormCode.PlatformBalanceRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.PlatformBalanceFormBPIdforAlt:
                    { Agent.EquipementViewGetByBPId((int)FormCode.PlatformBalanceRenewalBpId, new EventHandler<EquipementViewGetByBPIdCompletedEventArgs>(EquipementViewGetByBPIdCompleted)); break; }
                case (int)FormCode.ElectronicBalanceRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ElectronicBalanceFormBPIdforAlt:
                    { Agent.EquipementViewGetByBPId((int)FormCode.ElectronicBalanceRenewalBpId, new EventHandler<EquipementViewGetByBPIdCompletedEventArgs>(EquipementViewGetByBPIdCompleted)); break; }
                case (int)FormCode.PlatformBalanceProRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.PlatformBalanceProFormBPIdforAlt:
                    { Agent.EquipementViewGetByBPId((int)FormCode.PlatformBalanceProRenewalBpId, new EventHandler<EquipementViewGetByBPIdCompletedEventArgs>(EquipementViewGetByBPIdCompleted)); break; }
                case (int)FormCode.FlowMeterRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.FlowMeterFormBPIdforAlt:
                    { Agent.EquipementViewGetByBPId((int)FormCode.FlowMeterRenewalBpId, new EventHandler<EquipementViewGetByBPIdCompletedEventArgs>(EquipementViewGetByBPIdCompleted)); break; }
                case (int)FormCode.ProvenMeasuresRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ProvenMeasuresFormBPIdforAlt:
                    { Agent.EquipementViewGetByBPId((int)FormCode.ProvenMeasuresRenewalBpId, new EventHandler<EquipementViewGetByBPIdCompletedEventArgs>(EquipementViewGetByBPIdCompleted)); break; }
                case (int)FormCode.PetrolPumpRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.PetrolPumpFormBPIdforAlt:
                    { Agent.EquipementViewGetByBPId((int)FormCode.PetrolPumpRenewalBpId, new EventHandler<EquipementViewGetByBPIdCompletedEventArgs>(EquipementViewGetByBPIdCompleted)); break; }
                case (int)FormCode.TankLorryRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.TankLorryFormBPIdforAlt:
                    { Agent.EquipementViewGetByBPId((int)FormCode.TankLorryRenewalBpId, new EventHandler<EquipementViewGetByBPIdCompletedEventArgs>(EquipementViewGetByBPIdCompleted)); break; }
                case (int)FormCode.DispendingUnitRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.DispendingUnitFormBPIdforAlt:
                    { Agent.EquipementViewGetByBPId((int)FormCode.DispendingUnitRenewalBpId, new EventHandler<EquipementViewGetByBPIdCompletedEventArgs>(EquipementViewGetByBPIdCompleted)); break; }
                case (int)FormCode.BulletTankRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.BulletTankFormBPIdforAlt:
                    { Agent.EquipementViewGetByBPId((int)FormCode.BulletTankRenewalBpId, new EventHandler<EquipementViewGetByBPIdCompletedEventArgs>(EquipementViewGetByBPIdCompleted)); break; }
                case (int)FormCode.StorageTankRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.StorageTankFormBPIdforAlt:
                    { Agent.EquipementViewGetByBPId((int)FormCode.StorageTankRenewalBpId, new EventHandler<EquipementViewGetByBPIdCompletedEventArgs>(EquipementViewGetByBPIdCompleted)); break; }
                case (int)FormCode.VolumeFilterRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.VolumeFilterFormBPIdforAlt:
                    { Agent.EquipementViewGetByBPId((int)FormCode.VolumeFilterRenewalBpId, new EventHandler<EquipementViewGetByBPIdCompletedEventArgs>(EquipementViewGetByBPIdCompleted)); break; }
                case (int)FormCode.AutoTaxiMeterRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.AutoTaxiMeterFormBPIdforAlt:
                    { Agent.EquipementViewGetByBPId((int)FormCode.AutoTaxiMeterRenewalBpId, new EventHandler<EquipementViewGetByBPIdCompletedEventArgs>(EquipementViewGetByBPIdCompleted)); break; }
                case (int)FormCode.DiscontinueTotalMachineBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.DiscontinueTotalMachineFormBPIdforAlt:
                    { Agent.EquipementViewGetByBPId((int)FormCode.DiscontinueTotalMachineBpId, new EventHandler<EquipementViewGetByBPIdCompletedEventArgs>(EquipementViewGetByBPIdCompleted)); break; }
                case (int)FormCode.LengthMeasuresRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.LengthMeasuresFormBPIdforAlt:
                    { Agent.EquipementViewGetByBPId((int)FormCode.LengthMeasuresRenewalBpId, new EventHandler<EquipementViewGetByBPIdCompletedEventArgs>(EquipementViewGetByBPIdCompleted)); break; }

                // These listed ids and the default case send no request, so
                // objdbmlEquipementViewList keeps whatever value it already had.
                case 1194:
                case 1198:
                case 1199:
                case 1200:
                case 1201:
                case 1202:
                case 1203:
                case 1204:
                case 1205:
                case 1206:
                case 1209:
                case 1367:
                case 1380:
                case 1387:
                case 1392:
                case 1393:
                case 1394:
                case 1395:
                case 1396:
                case 1397:
                case 1398:
                case 1399:
                case 1400:
                case 1489:
                    { break; }

                default:
                    { break; }
            }
        }

        /// <summary>
        /// The parameter hides the field intBPId, so the columns follow the argument and not the
        /// view's stored id. The other-charges label and box are shown for every id, including ids
        /// that match no case. The auto taxi meter pair has no case here, so its Destroy and Renew
        /// columns keep their current state.
        /// </summary>
        public void SetShowRenewalControl(int intBPId)
        {
            // A chained assignment sets the text block and the text box to Visible together.
            txtblockOtherCharges.Visibility = txtOtherCharges.Visibility = Visibility.Visible;
            switch (intBPId)
            {
               case (int)FormCode.WeightandMeasuresRenewalBpId:
               case (int)EnumValueMaping.FormCodeforAlteration.OthersFormBPIdforAlt:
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
               case (int)FormCode.LengthMeasuresRenewalBpId:
               case (int)EnumValueMaping.FormCodeforAlteration.LengthMeasuresFormBPIdforAlt:
                    {
                        // Each group shows Destroy and Renew side by side, with Renew one position
                        // after Destroy. Only the starting index differs by group: 7 and 8 here,
                        // 11 and 12 for the electronic instruments, 17 and 18 for the tanks.
                        grdInspection.Columns["Destroy"].Visible = true;
                        grdInspection.Columns["Renew"].Visible = true;
                        grdInspection.Columns["Destroy"].VisibleIndex = 7;
                        grdInspection.Columns["Renew"].VisibleIndex = 8;
                        break;
                    }
               // This group uses the same indexes, 11 and 12, as the petrol pump and
               // discontinue-machine cases further down.
               case (int)FormCode.ElectronicInstrumentRenewalBpId:
               case (int)EnumValueMaping.FormCodeforAlteration.ElectronicInstrumentFormBPIdforAlt:
               case (int)FormCode.NonAutomaticWtInstrumentBpId:
               case (int)FormCode.SelfSemiIndicatingInstrumentBpId:
               case (int)FormCode.AutomaticWtInstrumentBpId:
               case (int)FormCode.PlatformBalanceRenewalBpId:
               case (int)FormCode.ElectronicBalanceRenewalBpId:
               case (int)FormCode.PlatformBalanceProRenewalBpId:
               case (int)EnumValueMaping.FormCodeforAlteration.NonAutomaticWtInstrumentFormBPIdforAlt:
               case (int)EnumValueMaping.FormCodeforAlteration.SelfSemiIndicatingInstrumentFormBPIdforAlt:
               case (int)EnumValueMaping.FormCodeforAlteration.AutomaticWtInstrumentFormBPIdforAlt:
               case (int)EnumValueMaping.FormCodeforAlteration.PlatformBalanceFormBPIdforAlt:
               case (int)EnumValueMaping.FormCodeforAlteration.ElectronicBalanceFormBPIdforAlt:
               case (int)EnumValueMaping.FormCodeforAlteration.PlatformBalanceProFormBPIdforAlt:
                    {
                        grdInspection.Columns["Destroy"].Visible = true;
                        grdInspection.Columns["Renew"].Visible = true;
                        grdInspection.Columns["Destroy"].VisibleIndex = 11;
                        grdInspection.Columns["Renew"].VisibleIndex = 12;
                        break;
                    }
               case (int)FormCode.BulletTankRenewalBpId:
               case (int)FormCode.StorageTankRenewalBpId:
               case (int)EnumValueMaping.FormCodeforAlteration.BulletTankFormBPIdforAlt:
               case (int)EnumValueMaping.FormCodeforAlteration.StorageTankFormBPIdforAlt:
                    {
                        grdInspection.Columns["Destroy"].Visible = true;
                        grdInspection.Columns["Renew"].Visible = true;
                        grdInspection.Columns["Destroy"].VisibleIndex = 17;
                        grdInspection.Columns["Renew"].VisibleIndex = 18;
                        break;
                    }
                case (int)FormCode.TankLorryRenewalBpId:
               case (int)EnumValueMaping.FormCodeforAlteration.TankLorryFormBPIdforAlt:
                    {
                        grdInspection.Columns["Destroy"].Visible = true;
                        grdInspection.Columns["Renew"].Visible = true;
                        grdInspection.Columns["Destroy"].VisibleIndex = 9;
                        grdInspection.Columns["Renew"].VisibleIndex = 10;
                        break;
                    }
                case (int)FormCode.PetrolPumpRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.PetrolPumpFormBPIdforAlt:
                    {
                        grdInspection.Columns["Destroy"].Visible = true;
                        grdInspection.Columns["Renew"].Visible = true;
                        grdInspection.Columns["Destroy"].VisibleIndex = 11;
                        grdInspection.Columns["Renew"].VisibleIndex = 12;
                        break;
                    }
                case (int)FormCode.FlowMeterRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.FlowMeterFormBPIdforAlt:
                case (int)FormCode.DispendingUnitRenewalBpId:
                case (int)FormCode.VolumeFilterRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.DispendingUnitFormBPIdforAlt:
                case (int)EnumValueMaping.FormCodeforAlteration.VolumeFilterFormBPIdforAlt:
                    {
                        grdInspection.Columns["Destroy"].Visible = true;
                        grdInspection.Columns["Renew"].Visible = true;
                        grdInspection.Columns["Destroy"].VisibleIndex = 10;
                        grdInspection.Columns["Renew"].VisibleIndex = 11;
                        break;
                    }
                case (int)FormCode.ProvenMeasuresRenewalBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.ProvenMeasuresFormBPIdforAlt:
                    {
                        grdInspection.Columns["Destroy"].Visible = true;
                        grdInspection.Columns["Renew"].Visible = true;
                        grdInspection.Columns["Destroy"].VisibleIndex = 8;
                        grdInspection.Columns["Renew"].VisibleIndex = 9;
                        break;
                    }
                case (int)FormCode.DiscontinueTotalMachineBpId:
                case (int)EnumValueMaping.FormCodeforAlteration.DiscontinueTotalMachineFormBPIdforAlt:
                    {
                        grdInspection.Columns["Destroy"].Visible = true;
                        grdInspection.Columns["Renew"].Visible = true;
                        grdInspection.Columns["Destroy"].VisibleIndex = 11;
                        grdInspection.Columns["Renew"].VisibleIndex = 12;
                        break;
                    }
                // Unmatched ids change only the other-charges controls, which were made visible
                // above the switch.
                default: { break; }
            }
        }

        /// <summary>
        /// Reads the field intBPId, unlike SetShowRenewalControl, which takes the id as an
        /// argument. Visibility.Hidden keeps the layout space of the other-charges controls, where
        /// Collapsed would release it.
        /// </summary>
        public void SetHideRenewalControl()
        {
            txtblockOtherCharges.Visibility = txtOtherCharges.Visibility = Visibility.Hidden;
            // For the auto taxi meter pair, Destroy and Renew are left as they are. Every other id
            // hides both columns.
            if ((intBPId != (int)FormCode.AutoTaxiMeterRenewalBpId) && (intBPId != (int)EnumValueMaping.FormCodeforAlteration.AutoTaxiMeterFormBPIdforAlt))
            {
                grdInspection.Columns["Destroy"].Visible = false;
                grdInspection.Columns["Renew"].Visible = false;
            }
        }
        #endregion

        #region Control Events

        /// <summary>
        /// Switches the view into editing and takes a snapshot that oncmdCancel can restore. The
        /// null checks create empty targets, so the copy calls below always have an object to fill.
        /// This holds even when no data has been loaded yet.
        /// </summary>
        private void oncmdEdit(object obj)
        {
            try
            {
                if (rowWMInspection == null)
                {
                    rowWMInspection = new dbmlWMInspection();
                }
                if (listInspection == null)
                {
                    listInspection = new ObservableCollection<dbmlWMInspection>();
                }
                if (listGlobalInspection == null)
                {
                    listGlobalInspection = new ObservableCollection<dbmlWMInspection>();
                }
                if (rowGlobalWMInspection == null)
                {
                    rowGlobalWMInspection = new dbmlWMInspection();
                }
                //Enable Control
                EnableControl = true;
                // Passes the inverse of the arguments (true, false, false) used after a successful
                // save and on cancel.
                EnableDisableInspectionButtonControl(false, true, true);
                // IsAdd and IsEdit are both set true here. oncmdCancel clears both, while a
                // successful save clears only IsEdit.
                IsAdd = true;
                IsEdit = true;
                AllowGridEdit = true;

                //Copy Object
                GeneralColl<dbmlWMHeader>.CopyObject(rowWMHeader, rowGlobalWMHeader);
                // Copying Weighing Details
                if (intBPId == (int)FormCode.AutoTaxiMeterRenewalBpId || intBPId == (int)EnumValueMaping.FormCodeforAlteration.AutoTaxiMeterFormBPIdforAlt)
                {
                    // Only the single row is snapshotted for the auto taxi meter pair. oncmdCancel
                    // restores the same thing on the same condition, so the snapshot and the
                    // restore stay aligned.
                    GeneralColl<dbmlWMInspection>.CopyObject(rowWMInspection, rowGlobalWMInspection);
                    txtRegiNumber.Focus();
                }
                else
                {
                    // For every other id the grid list is snapshotted instead. oncmdCancel copies
                    // listGlobalInspection back into listInspection.
                    GeneralColl<dbmlWMInspection>.CopyCollection(listInspection, listGlobalInspection);
                }
                if (intBPId == (int)FormCode.TankLorryRenewalBpId || intBPId == (int)EnumValueMaping.FormCodeforAlteration.TankLorryFormBPIdforAlt)
                {
                    // The tank lorry pair also takes the grid-list path above. Only its focus
                    // target differs, and it is a separate check rather than an else branch.
                    txtRegistrationNo.Focus();
                }

                
            }
            catch (Exception ex)
            {
                // Any exception in the block is reported with assembly, class and method names
                // plus the message. Flags set before the failure stay set.
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Does nothing unless CheckValidate passes and the user confirms. The payload carries the
        /// header, the inspection rows and the workflow activity together, in one
        /// returndbmlWMHeader.
        /// </summary>
        private void oncmdSave(object obj)
        {
            try
            {
                if (CheckValidate())
                {
                    if (commonStatic.MessageBoxConfirmation("Do You Want to Save") == MessageBoxResult.Yes)
                    {
                        returndbmlWMHeader objreturndbmlWMHeader = new returndbmlWMHeader();
                        ObservableCollection<dbmlWMHeader> listWMHeader = new ObservableCollection<dbmlWMHeader>();
                        ObservableCollection<dbmlWMInspection> listWMInspection = new ObservableCollection<dbmlWMInspection>();


                        // The header goes to the service as a one-item list built fresh on each
                        // save.
                        listWMHeader.Add(rowWMHeader);
                        //Workflow object
                        objdbmlWorkFlowActivityView.FirstOrDefault().WorkFlowActivityId = 0;
                        // Only the first workflow activity entry is reset and stamped with office,
                        // user and the edit activity id. If objdbmlWorkFlowActivityView is empty,
                        // FirstOrDefault returns null, the assignment throws, and the catch below
                        // reports it.
                        objdbmlWorkFlowActivityView.FirstOrDefault().AuditId = 0;
                        objdbmlWorkFlowActivityView.FirstOrDefault().OfficeId = SecurityInfoClient.OfficeId;
                        objdbmlWorkFlowActivityView.FirstOrDefault().ActivityPropId = CommonHardCodeFunctions.GetEditActivityId();
                        objdbmlWorkFlowActivityView.FirstOrDefault().Active = true;
                        objdbmlWorkFlowActivityView.FirstOrDefault().UserId = SecurityInfoClient.UserId;

                        // The same collection instance is assigned, so the stamped values above
                        // travel with it.
                        objreturndbmlWMHeader.objdbmlWorkFlowActivityView = objdbmlWorkFlowActivityView;
                        // This mirrors the single-row versus list split in oncmdEdit. For 1192 and
                        // 1213 only rowWMInspection is sent, stamped with the server date and the
                        // current user for update, and for create only when it has no creation yet.
                        if (intBPId == (int)FormCode.AutoTaxiMeterRenewalBpId || intBPId == (int)EnumValueMaping.FormCodeforAlteration.AutoTaxiMeterFormBPIdforAlt)
                        {
                           // The server date is fetched once for a new CreateDate and once more
                           // for UpdateDate, so the two values can differ slightly.
                           rowWMInspection.CreateDate = rowWMInspection.CreateDate ?? Agent.GetServerDate();
                            rowWMInspection.UpdateDate = Agent.GetServerDate();
                            rowWMInspection.CreateId = rowWMInspection.CreateId ?? SecurityInfoClient.UserId;
                            rowWMInspection.UpdateId = SecurityInfoClient.UserId;
                            
                            // The single row is wrapped in a new list because the payload field
                            // holds a collection.
                            listWMInspection.Add(rowWMInspection);
                            objreturndbmlWMHeader.objdbmlWMInspection = listWMInspection;
                        }
                        else
                        {
                            // For the tank lorry pair, every row in the grid list is overwritten
                            // in place with DenominationEquipId 250 before sending. This is why
                            // oncmdValidateRow does not demand a denomination for tank lorry rows.
                            if (intBPId == (int)FormCode.TankLorryRenewalBpId || intBPId == (int)EnumValueMaping.FormCodeforAlteration.TankLorryFormBPIdforAlt)
                            {
                                foreach (dbmlWMInspection dbmlobj in listInspection)
                                {
                                    dbmlobj.DenominationEquipId = 250;
                                }

                                // Both branches send listInspection itself, not a copy, so the
                                // bound grid rows are the objects sent.
                                objreturndbmlWMHeader.objdbmlWMInspection = listInspection;
                            }
                            else
                            {
                                objreturndbmlWMHeader.objdbmlWMInspection = listInspection;
                            }
                        }
                        
                        objreturndbmlWMHeader.objdbmlWMHeader = listWMHeader;

                        // This service call returns its result directly, unlike the callback-based
                        // lookups elsewhere in the class.
                        returndbmlWMHeader returndbmlWMHeaderobj = Agent.WMInspectionEditAll(objreturndbmlWMHeader);

                        // Success needs a non-null result and a success status. Any other outcome
                        // leaves the view in editing mode, so the user can correct and save again.
                        if (returndbmlWMHeaderobj != null && returndbmlWMHeaderobj.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                        {
                            // The server's workflow activity replaces the local one, so the next
                            // save stamps the entry the server returned.
                            objdbmlWorkFlowActivityView = returndbmlWMHeaderobj.objdbmlWorkFlowActivityView;

                            EnableControl = false;
                            AllowGridEdit = false;

                            IsEdit = false;
                            EnableDisableInspectionButtonControl(true, false, false);
                            commonStatic.MessageBoxInformation("Data Saved Successfully!");
                            // The reload is asynchronous. listInspection, rowWMInspection and the
                            // workflow activity are replaced only when
                            // WMInspectionGetByWMHeaderIdAckIdCompleted runs, and the global
                            // snapshots stay as taken by the last edit.
                            Agent.WMInspectionGetByWMHeaderIdAckId(intWMHeaderId, intAckId, intBPId, SecurityInfoClient.OfficeId, new EventHandler<WMInspectionGetByWMHeaderIdAckIdCompletedEventArgs>(WMInspectionGetByWMHeaderIdAckIdCompleted));
                        }
                        else
                        {
                            // Shows the server's status text, or a fixed message when the service
                            // returned null.
                            commonStatic.MessageBoxError(returndbmlWMHeaderobj != null ? returndbmlWMHeaderobj.objdbmlStatus.Status : "No result from the server.");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Leaves editing mode and restores the state captured by oncmdEdit. For the auto taxi
        /// meter pair, the edited row object is replaced by a new one, and the snapshot is copied
        /// into that new object.
        /// </summary>
        private void oncmdCancel(object obj)
        {
            try
            {
                IsAdd = false;
                IsEdit = false;
                EnableControl = AllowGridEdit = false;
                // The fresh object is created for every id, but only the auto taxi meter branch
                // fills it. Other ids keep it empty until the next load.
                rowWMInspection = new dbmlWMInspection();
                EnableDisableInspectionButtonControl(true, false, false);
                // Restored Copied Object
                if (intBPId == (int)FormCode.AutoTaxiMeterRenewalBpId || intBPId == (int)EnumValueMaping.FormCodeforAlteration.AutoTaxiMeterFormBPIdforAlt)
                {
                    GeneralColl<dbmlWMInspection>.CopyObject(rowGlobalWMInspection, rowWMInspection);
                }
                else
                {
                    // The grid list is rebuilt from the snapshot, which undoes added, removed and
                    // edited rows alike.
                    GeneralColl<dbmlWMInspection>.CopyCollection(listGlobalInspection, listInspection);
                }
                
                // The header is restored for every id, mirroring the header copy made in
                // oncmdEdit.
                GeneralColl<dbmlWMHeader>.CopyObject(rowGlobalWMHeader, rowWMHeader);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        /// <summary>
        /// Creates each command once. The properties have private setters, so these are the only
        /// instances the bindings ever see.
        /// </summary>
        private void InitializeCommands()
        {
            cmdEdit = new RelayCommand<object>(oncmdEdit);
            cmdSave = new RelayCommand<object>(oncmdSave);
            cmdCancel = new RelayCommand<object>(oncmdCancel);
            cmdGrdLoaded = new RelayCommand<object>(oncmdGrdLoaded);
            cmdInitNewRow = new RelayCommand<InitNewRowEventArgs>(oncmdInitNewRow);
            cmdValidateRow = new RelayCommand<GridRowValidationEventArgs>(oncmdValidateRow);
            cmdFocusedRowChanged = new RelayCommand<FocusedRowChangedEventArgs>(oncmdFocusedRowChanged);
            cmdPreviewKeyDown = new RelayCommand<KeyEventArgs>(oncmdPreviewKeyDown);
            cmdHiddenEditor = new RelayCommand<EditorEventArgs>(oncmdHiddenEditor);
            // Loads the employee list for the designation given by GetLMODesignationId in the
            // current office. The result is assigned directly rather than through a callback.
            DSEmployee = Agent.DSEmployeeGetByDesignationIdOfficeId(CommonHardCodeFunctions.GetLMODesignationId(), SecurityInfoClient.OfficeId);
            // The constructor sets the DataContext before the commands and the inspector list exist: refresh every binding.
            RaisePropertyChanged(string.Empty);
        }

        /// <summary>
        /// Replaces the whole equipment list on success and shows the server status otherwise. A
        /// null or faulted result throws on e.Result and is reported by the catch.
        /// </summary>
        private void EquipementViewGetByBPIdCompleted(object sender, EquipementViewGetByBPIdCompletedEventArgs e)
        {
            try
            {
                if (e.Result.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                    objdbmlEquipementViewList = e.Result.objdbmlEquipementView;
                else
                    commonStatic.MessageBoxError(e.Result.objdbmlStatus.Status);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Fills the grid rows, the single row of 1192 and 1213 (the first row) and the header's
        /// current workflow activity, which the next save stamps.
        /// </summary>
        private void WMInspectionGetByWMHeaderIdAckIdCompleted(object sender, WMInspectionGetByWMHeaderIdAckIdCompletedEventArgs e)
        {
            try
            {
                // The whole result is kept, not only its rows.
                objreturndbmlWMInspection = e.Result;
                if (objreturndbmlWMInspection.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                {
                    listInspection = objreturndbmlWMInspection.objdbmlWMInspection;
                    // An empty result still leaves rowWMInspection holding a blank object, so
                    // single-row bindings never see null from this path.
                    rowWMInspection = listInspection.FirstOrDefault() ?? new dbmlWMInspection();
                    objdbmlWorkFlowActivityView = objreturndbmlWMInspection.objdbmlWorkFlowActivityView;
                }
                else
                {
                    commonStatic.MessageBoxError(objreturndbmlWMInspection.objdbmlStatus.Status);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, System.Reflection.MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Stores the grid control passed as the command parameter. oncmdInitNewRow,
        /// oncmdFocusedRowChanged and oncmdPreviewKeyDown all read propGrd and have no try block,
        /// so they rely on this having run first.
        /// </summary>
        private void oncmdGrdLoaded(object obj)
        {
            propGrd = (GridControl)obj;
        }

        private void oncmdInitNewRow(InitNewRowEventArgs e)
        {
            // A new grid row gets the current header id and the current user as both creator and
            // updater. No dates are set here.
            dbmlWMInspection row = propGrd.GetRow(e.RowHandle) as dbmlWMInspection;
            if (row != null)
            {
                row.WMHeaderId = intWMHeaderId;
                row.CreateId = row.UpdateId = SecurityInfoClient.UserId;
            }
        }

        /// <summary>
        /// A grid row needs its denomination, except the tank lorry compartments, which get one on save.
        /// </summary>
        private void oncmdValidateRow(GridRowValidationEventArgs e)
        {
            dbmlWMInspection row = e.Row as dbmlWMInspection;
            // A null and a zero denomination are treated alike. For example, DenominationEquipId
            // null gives 0, so the row is rejected unless the id is a tank lorry id.
            if (row != null && intBPId != (int)FormCode.TankLorryRenewalBpId && intBPId != (int)EnumValueMaping.FormCodeforAlteration.TankLorryFormBPIdforAlt && (row.DenominationEquipId ?? 0) == 0)
            {
                // Setting IsValid false keeps the grid from accepting the row until a denomination
                // is chosen.
                e.IsValid = false;
                commonStatic.MessageBoxInformation("Select Denomination");
            }
        }

        private void oncmdFocusedRowChanged(FocusedRowChangedEventArgs e)
        {
            // The handle is read from the grid view rather than from the event arguments.
            intRowHandle = propGrd.View.FocusedRowHandle;
        }

        /// <summary>
        /// Delete removes the focused row while the grid is being edited.
        /// </summary>
        private void oncmdPreviewKeyDown(KeyEventArgs e)
        {
            // The conditions short-circuit, so the confirmation appears only for Delete in editing
            // mode with a focused row. A Delete pressed inside a TextBox is left to that TextBox.
            dbmlWMInspection row = propGrd.GetFocusedRow() as dbmlWMInspection;
            if (e.Key == Key.Delete && AllowGridEdit && row != null && !(e.OriginalSource is TextBox)
                && commonStatic.MessageBoxConfirmation("Do You Want to Delete") == MessageBoxResult.Yes)
            {
                // Marking the key handled stops further handling of this Delete press. Removing
                // the row from listInspection takes it out of the grid list that the next save
                // sends.
                e.Handled = true;
                listInspection.Remove(row);
                // The grand total is recalculated right after removal, so it never counts the
                // deleted row.
                CalcGrandTotal();
            }
        }

        /// <summary>
        /// When a cell is left, the row amount is rate times quantity (or nos) and the grand total follows.
        /// </summary>
        private void oncmdHiddenEditor(EditorEventArgs e)
        {
            // Quantity takes precedence over Nos. For example, Rate 10, Quantity null and Nos 3
            // gives Amount 30, while Rate 10 with Quantity 2 and Nos 3 gives 20.
            dbmlWMInspection row = e.Row as dbmlWMInspection;
            if (row != null && row.Rate != null && (row.Quantity ?? row.Nos) != null)
            {
                // When Rate is null, or both Quantity and Nos are null, Amount keeps its previous
                // value.
                row.Amount = row.Rate * (row.Quantity ?? row.Nos);
            }
            // The grand total is recalculated on every editor close, even when no amount changed.
            CalcGrandTotal();
        }

		/// <summary>
		/// These three commands take an untyped parameter and are assigned only in
		/// InitializeCommands.
		/// </summary>
		public ICommand cmdEdit { get; private set; }
        public ICommand cmdSave { get; private set; }
        public ICommand cmdCancel { get; private set; }
		
		#endregion Control Events

		#region Class Events

		#region Grid Event

		/// <summary>
		/// Each command has a typed parameter, so each handler receives the grid, row or key event
		/// arguments it reads.
		/// </summary>
		public RelayCommand<object> cmdGrdLoaded { get; private set; }
        public RelayCommand<InitNewRowEventArgs> cmdInitNewRow { get; private set; }
        public RelayCommand<GridRowValidationEventArgs> cmdValidateRow { get; private set; }
        public RelayCommand<FocusedRowChangedEventArgs> cmdFocusedRowChanged { get; private set; }
        public RelayCommand<KeyEventArgs> cmdPreviewKeyDown { get; private set; }
        public RelayCommand<EditorEventArgs> cmdHiddenEditor { get; private set; }

        #endregion Grid Events

		#endregion
	}
}

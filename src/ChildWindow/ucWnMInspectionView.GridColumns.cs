/*
 * Switches the inspection view to the layout for one business process id. For each recognized id,
 * one fixed block collapses a set of panels and input controls, then turns on a fixed set of
 * grdInspection columns and puts them in left-to-right order through VisibleIndex. Renewal ids
 * come from FormCode and alteration ids from EnumValueMaping.FormCodeforAlteration. Most
 * alteration layouts add Destroy and Renew columns at the end and leave the old-license panel and
 * the other-charges field alone. Apart from grpRegistratoin in the two flow-meter cases, panels
 * are only collapsed and columns only shown, so anything a block does not name keeps the state an
 * earlier call gave it.
 */
#region USING

using System;
using System.ComponentModel;

using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;

using Common;
using Common.CustomControls;

#endregion

namespace WnMModule.ChildWindow
{
    #region Fiels and Constracture
    public partial class ucWnMInspectionView : UserControl, INotifyPropertyChanged 
    {

        #region SetGridColumn
        /// <summary>
        /// Takes a business process id, returns nothing, and uses the id only to choose one case
        /// block. Unrecognized ids reach default and change nothing. No column is ever hidden here.
        /// The visible set after a call is therefore this layout's columns plus any column shown
        /// before, for example by an earlier call with a different id.
        /// </summary>
        public void SetGridColumn(int intBusinessProcessId)
        {

            // The switch compares raw ints. FormCode and EnumValueMaping.FormCodeforAlteration
            // members are cast and mixed with plain integer literals in one label list. C#
            // requires every case label in a switch to be a distinct constant. A new id whose
            // value equals any existing label, enum or literal, will not compile as a separate
            // case and has to join that label's group instead.
            switch (intBusinessProcessId)
            {

                // Renewal ids for the simple measures share one six-column layout with no Destroy
                // or Renew. Stacked labels all run the same block, so another renewal id added to
                // this list gets exactly this layout with no other change.
                case (int)FormCode.WeightandMeasuresRenewalBpId:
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
                case (int)FormCode.LengthMeasuresRenewalBpId:

                    // These panels are collapsed for this layout. Panels not named here, such as
                    // grpInspection, keep whatever visibility they already had. That matters after
                    // an auto-taxi call, because those cases collapse grpInspection and nothing
                    // here shows it again.
                    grpRegistratoin.Visibility = System.Windows.Visibility.Collapsed;
                    grpCapacity.Visibility = System.Windows.Visibility.Collapsed;
                    grpAutoTaxi.Visibility = System.Windows.Visibility.Collapsed;
                    grpAmount.Visibility = System.Windows.Visibility.Collapsed; 
                    spOldLicenseDetail.Visibility = System.Windows.Visibility.Collapsed;
                    // The chained assignment runs right to left. txtOtherCharges becomes
                    // Collapsed, and the value of that assignment is then stored in
                    // txtblockOtherCharges, so both controls end with the same value.
                    txtblockOtherCharges.Visibility = txtOtherCharges.Visibility = System.Windows.Visibility.Collapsed;

                    // Same pairing for lkpRepairedby and txtBlockRep. Every case that sets a
                    // layout collapses this pair except the two auto-taxi cases, which leave it as
                    // it was.
                    lkpRepairedby.Visibility = txtBlockRep.Visibility = System.Windows.Visibility.Collapsed;

                    // Columns are looked up by string key, so the compiler cannot catch a
                    // misspelled key; each key must match a column name on grdInspection. Visible
                    // is only ever set to true in this method. Any column shown by a previous call
                    // therefore stays visible next to these six.
                    grdInspection.Columns["DenominationEquipId"].Visible = true;
                    grdInspection.Columns["Rate"].Visible = true;
                    grdInspection.Columns["Quantity"].Visible = true;
                    grdInspection.Columns["Amount"].Visible = true;
                    grdInspection.Columns["Remark"].Visible = true;
                    grdInspection.Columns["ValidPeriod"].Visible = true;

                    // Column order comes from VisibleIndex, not from the order of the Visible
                    // statements above. Remark is switched on before ValidPeriod but sits after
                    // it. Traced: DenominationEquipId 1, Rate 2, Quantity 3, Amount 4, ValidPeriod
                    // 5, Remark 6. Numbering starts at 1; this method never assigns slot 0.
                    grdInspection.Columns["DenominationEquipId"].VisibleIndex = 1;
                    grdInspection.Columns["Rate"].VisibleIndex = 2;
                    grdInspection.Columns["Quantity"].VisibleIndex = 3;
                    grdInspection.Columns["Amount"].VisibleIndex = 4;
                    grdInspection.Columns["ValidPeriod"].VisibleIndex = 5;
                    grdInspection.Columns["Remark"].VisibleIndex = 6;

                    break;
                // Alteration ids for the simple measures. This list starts with
                // OthersFormBPIdforAlt where the renewal list starts with
                // WeightandMeasuresRenewalBpId; the other thirteen names match one for one. The
                // layout is the renewal six columns with Destroy and Renew added.
                case (int)EnumValueMaping.FormCodeforAlteration.OthersFormBPIdforAlt:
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
                case (int)EnumValueMaping.FormCodeforAlteration.LengthMeasuresFormBPIdforAlt:

                    // Unlike the renewal block, spOldLicenseDetail and the other-charges pair are
                    // not collapsed here, so they keep their earlier visibility. The alteration
                    // blocks follow this pattern with two exceptions: petrol pump collapses the
                    // other-charges pair, and proven measures collapses both.
                    grpRegistratoin.Visibility = System.Windows.Visibility.Collapsed;
                    grpCapacity.Visibility = System.Windows.Visibility.Collapsed;
                    grpAutoTaxi.Visibility = System.Windows.Visibility.Collapsed;
                    grpAmount.Visibility = System.Windows.Visibility.Collapsed;

                    lkpRepairedby.Visibility = txtBlockRep.Visibility = System.Windows.Visibility.Collapsed;


                    grdInspection.Columns["DenominationEquipId"].Visible = true;
                    grdInspection.Columns["Rate"].Visible = true;
                    grdInspection.Columns["Quantity"].Visible = true;
                    grdInspection.Columns["Amount"].Visible = true;
                    grdInspection.Columns["Remark"].Visible = true;
                    grdInspection.Columns["ValidPeriod"].Visible = true;
                    // Most alteration layouts show Destroy and Renew, and so does the
                    // proven-measures renewal layout. The proven-measures alteration layout leaves
                    // them out, and the auto-taxi alteration touches no columns at all.
                    grdInspection.Columns["Destroy"].Visible = true;
                    grdInspection.Columns["Renew"].Visible = true;

                    grdInspection.Columns["DenominationEquipId"].VisibleIndex = 1;
                    grdInspection.Columns["Rate"].VisibleIndex = 2;
                    grdInspection.Columns["Quantity"].VisibleIndex = 3;
                    grdInspection.Columns["Amount"].VisibleIndex = 4;
                    grdInspection.Columns["ValidPeriod"].VisibleIndex = 5;
                    grdInspection.Columns["Remark"].VisibleIndex = 6;
                    // Destroy and Renew take the two slots after Remark. That gives eight
                    // positions: the renewal's six, then Destroy at 7 and Renew at 8.
                    grdInspection.Columns["Destroy"].VisibleIndex = 7;
                    grdInspection.Columns["Renew"].VisibleIndex = 8;
                    break;

                // Renewal ids for instrument-type equipment. This layout drops Quantity and shows
                // Class, Make, SerialNo, Capacity and Nos. Destroy and Renew are not switched on.
                case (int)FormCode.ElectronicInstrumentRenewalBpId:
                case (int)FormCode.NonAutomaticWtInstrumentBpId:
                case (int)FormCode.SelfSemiIndicatingInstrumentBpId:
                case (int)FormCode.AutomaticWtInstrumentBpId:
                case (int)FormCode.PlatformBalanceRenewalBpId:
                case (int)FormCode.ElectronicBalanceRenewalBpId:
                case (int)FormCode.PlatformBalanceProRenewalBpId:


                    // The same five panel items as the simple-measures renewal, collapsed in a
                    // different statement order. The order has no effect because each assignment
                    // is independent of the others.
                    grpRegistratoin.Visibility = System.Windows.Visibility.Collapsed;
                    grpCapacity.Visibility = System.Windows.Visibility.Collapsed;
                    grpAmount.Visibility = System.Windows.Visibility.Collapsed;
                    grpAutoTaxi.Visibility = System.Windows.Visibility.Collapsed;
                    spOldLicenseDetail.Visibility = System.Windows.Visibility.Collapsed;

                    lkpRepairedby.Visibility = txtBlockRep.Visibility = System.Windows.Visibility.Collapsed;
                    txtblockOtherCharges.Visibility = txtOtherCharges.Visibility = System.Windows.Visibility.Collapsed;
                   

                    grdInspection.Columns["DenominationEquipId"].Visible = true;
                    grdInspection.Columns["Class"].Visible = true;
                    grdInspection.Columns["Make"].Visible = true;
                    grdInspection.Columns["SerialNo"].Visible = true;
                    grdInspection.Columns["Capacity"].Visible = true;
                    grdInspection.Columns["Nos"].Visible = true;
                    grdInspection.Columns["Rate"].Visible = true;
                    grdInspection.Columns["Amount"].Visible = true;
                    grdInspection.Columns["Remark"].Visible = true;
                    grdInspection.Columns["ValidPeriod"].Visible = true;

                    // Traced order: DenominationEquipId 1, Class 2, Make 3, SerialNo 4, Capacity
                    // 5, Nos 6, Rate 7, Amount 8, ValidPeriod 9, Remark 10. The
                    // discontinue-total-machine renewal uses these same ten columns but swaps Make
                    // and Class.
                    grdInspection.Columns["DenominationEquipId"].VisibleIndex = 1;
                    grdInspection.Columns["Class"].VisibleIndex = 2;
                    grdInspection.Columns["Make"].VisibleIndex = 3;
                    grdInspection.Columns["SerialNo"].VisibleIndex = 4;
                    grdInspection.Columns["Capacity"].VisibleIndex = 5;
                    grdInspection.Columns["Nos"].VisibleIndex = 6;
                    grdInspection.Columns["Rate"].VisibleIndex = 7;
                    grdInspection.Columns["Amount"].VisibleIndex = 8;
                    grdInspection.Columns["ValidPeriod"].VisibleIndex = 9;
                    grdInspection.Columns["Remark"].VisibleIndex = 10;
                    break;
                // Alteration counterparts of the instrument group, with seven labels that match
                // the seven renewal labels. The old-license panel and the other-charges pair are
                // left untouched, as in the other alteration blocks.
                case (int)EnumValueMaping.FormCodeforAlteration.ElectronicInstrumentFormBPIdforAlt:
                case (int)EnumValueMaping.FormCodeforAlteration.NonAutomaticWtInstrumentFormBPIdforAlt:
                case (int)EnumValueMaping.FormCodeforAlteration.SelfSemiIndicatingInstrumentFormBPIdforAlt:
                case (int)EnumValueMaping.FormCodeforAlteration.AutomaticWtInstrumentFormBPIdforAlt:
                case (int)EnumValueMaping.FormCodeforAlteration.PlatformBalanceFormBPIdforAlt:
                case (int)EnumValueMaping.FormCodeforAlteration.ElectronicBalanceFormBPIdforAlt:
                case (int)EnumValueMaping.FormCodeforAlteration.PlatformBalanceProFormBPIdforAlt:

                    grpRegistratoin.Visibility = System.Windows.Visibility.Collapsed;
                    grpCapacity.Visibility = System.Windows.Visibility.Collapsed;
                    grpAmount.Visibility = System.Windows.Visibility.Collapsed;
                    grpAutoTaxi.Visibility = System.Windows.Visibility.Collapsed;

                    lkpRepairedby.Visibility = txtBlockRep.Visibility = System.Windows.Visibility.Collapsed;


                    grdInspection.Columns["DenominationEquipId"].Visible = true;
                    grdInspection.Columns["Class"].Visible = true;
                    grdInspection.Columns["Make"].Visible = true;
                    grdInspection.Columns["SerialNo"].Visible = true;
                    grdInspection.Columns["Capacity"].Visible = true;
                    grdInspection.Columns["Nos"].Visible = true;
                    grdInspection.Columns["Rate"].Visible = true;
                    grdInspection.Columns["Amount"].Visible = true;
                    grdInspection.Columns["Remark"].Visible = true;

                    grdInspection.Columns["ValidPeriod"].Visible = true;
                    grdInspection.Columns["Destroy"].Visible = true;
                    grdInspection.Columns["Renew"].Visible = true;



                    grdInspection.Columns["DenominationEquipId"].VisibleIndex = 1;
                    grdInspection.Columns["Class"].VisibleIndex = 2;
                    grdInspection.Columns["Make"].VisibleIndex = 3;
                    grdInspection.Columns["SerialNo"].VisibleIndex = 4;
                    grdInspection.Columns["Capacity"].VisibleIndex = 5;
                    grdInspection.Columns["Nos"].VisibleIndex = 6;
                    grdInspection.Columns["Rate"].VisibleIndex = 7;
                    grdInspection.Columns["Amount"].VisibleIndex = 8;
                    grdInspection.Columns["ValidPeriod"].VisibleIndex = 9;
                    grdInspection.Columns["Remark"].VisibleIndex = 10;

                    // Destroy and Renew follow Remark at 11 and 12. Positions 1 to 10 are the
                    // instrument renewal layout unchanged, so this grid has twelve positions in
                    // all.
                    grdInspection.Columns["Destroy"].VisibleIndex = 11;
                    grdInspection.Columns["Renew"].VisibleIndex = 12;
                    break;
                // Renewal for dispensing unit and volume filter. This nine-column layout uses
                // MeterNo and FlowRate instead of Class, Make and Capacity, and has no Destroy or
                // Renew.
                case (int)FormCode.DispendingUnitRenewalBpId:
                case (int)FormCode.VolumeFilterRenewalBpId:

                    grpRegistratoin.Visibility = System.Windows.Visibility.Collapsed;
                    grpCapacity.Visibility = System.Windows.Visibility.Collapsed;
                    grpAmount.Visibility = System.Windows.Visibility.Collapsed;
                    grpAutoTaxi.Visibility = System.Windows.Visibility.Collapsed;
                    spOldLicenseDetail.Visibility = System.Windows.Visibility.Collapsed;

                    lkpRepairedby.Visibility = txtBlockRep.Visibility = System.Windows.Visibility.Collapsed;
                    txtblockOtherCharges.Visibility = txtOtherCharges.Visibility = System.Windows.Visibility.Collapsed;
                    

                    grdInspection.Columns["DenominationEquipId"].Visible = true;
                    grdInspection.Columns["MeterNo"].Visible = true;
                    grdInspection.Columns["SerialNo"].Visible = true;
                    grdInspection.Columns["FlowRate"].Visible = true;
                    grdInspection.Columns["Nos"].Visible = true;
                    grdInspection.Columns["Rate"].Visible = true;
                    grdInspection.Columns["Amount"].Visible = true;
                    grdInspection.Columns["Remark"].Visible = true;
                    grdInspection.Columns["ValidPeriod"].Visible = true;


                    // Traced order: DenominationEquipId 1, MeterNo 2, SerialNo 3, FlowRate 4, Nos
                    // 5, Rate 6, Amount 7, ValidPeriod 8, Remark 9. The flow-meter renewal below
                    // repeats these nine positions exactly.
                    grdInspection.Columns["DenominationEquipId"].VisibleIndex = 1;
                    grdInspection.Columns["MeterNo"].VisibleIndex = 2;
                    grdInspection.Columns["SerialNo"].VisibleIndex = 3;
                    grdInspection.Columns["FlowRate"].VisibleIndex = 4;
                    grdInspection.Columns["Nos"].VisibleIndex = 5;
                    grdInspection.Columns["Rate"].VisibleIndex = 6;
                    grdInspection.Columns["Amount"].VisibleIndex = 7;
                    grdInspection.Columns["ValidPeriod"].VisibleIndex = 8;
                    grdInspection.Columns["Remark"].VisibleIndex = 9;

                    break;
                // Flow-meter renewal. Its grid layout is identical to the dispensing-unit renewal
                // block above; the one difference is that grpRegistratoin is made visible.
                case (int)FormCode.FlowMeterRenewalBpId:

                    // This case and the flow-meter alteration case are the only places in the
                    // method that set a panel to Visible. A later call whose case does not
                    // collapse grpRegistratoin, such as either tank-lorry case, leaves it showing.
                    grpRegistratoin.Visibility = System.Windows.Visibility.Visible;
                    grpCapacity.Visibility = System.Windows.Visibility.Collapsed;
                    grpAmount.Visibility = System.Windows.Visibility.Collapsed;
                    grpAutoTaxi.Visibility = System.Windows.Visibility.Collapsed;
                    spOldLicenseDetail.Visibility = System.Windows.Visibility.Collapsed;

                    lkpRepairedby.Visibility = txtBlockRep.Visibility = System.Windows.Visibility.Collapsed;
                    txtblockOtherCharges.Visibility = txtOtherCharges.Visibility = System.Windows.Visibility.Collapsed;
                    

                    grdInspection.Columns["DenominationEquipId"].Visible = true;
                    grdInspection.Columns["MeterNo"].Visible = true;
                    grdInspection.Columns["SerialNo"].Visible = true;
                    grdInspection.Columns["FlowRate"].Visible = true;
                    grdInspection.Columns["Nos"].Visible = true;
                    grdInspection.Columns["Rate"].Visible = true;
                    grdInspection.Columns["Amount"].Visible = true;
                    grdInspection.Columns["Remark"].Visible = true;
                    grdInspection.Columns["ValidPeriod"].Visible = true;


                    grdInspection.Columns["DenominationEquipId"].VisibleIndex = 1;
                    grdInspection.Columns["MeterNo"].VisibleIndex = 2;
                    grdInspection.Columns["SerialNo"].VisibleIndex = 3;
                    grdInspection.Columns["FlowRate"].VisibleIndex = 4;
                    grdInspection.Columns["Nos"].VisibleIndex = 5;
                    grdInspection.Columns["Rate"].VisibleIndex = 6;
                    grdInspection.Columns["Amount"].VisibleIndex = 7;
                    grdInspection.Columns["ValidPeriod"].VisibleIndex = 8;
                    grdInspection.Columns["Remark"].VisibleIndex = 9;
                    break;
                // Renewal for bullet and storage tanks. At sixteen columns this is the widest
                // renewal layout, with tank dimensions and calibration fields placed after the
                // shared money columns.
                case (int)FormCode.BulletTankRenewalBpId:
                case (int)FormCode.StorageTankRenewalBpId:

                    grpRegistratoin.Visibility = System.Windows.Visibility.Collapsed;
                    grpCapacity.Visibility = System.Windows.Visibility.Collapsed;
                    grpAmount.Visibility = System.Windows.Visibility.Collapsed;
                    grpAutoTaxi.Visibility = System.Windows.Visibility.Collapsed;
                    spOldLicenseDetail.Visibility = System.Windows.Visibility.Collapsed;

                    lkpRepairedby.Visibility = txtBlockRep.Visibility = System.Windows.Visibility.Collapsed;
                    txtblockOtherCharges.Visibility = txtOtherCharges.Visibility = System.Windows.Visibility.Collapsed;

                    grdInspection.Columns["DenominationEquipId"].Visible = true;
                    grdInspection.Columns["Nos"].Visible = true;
                    grdInspection.Columns["Rate"].Visible = true;
                    grdInspection.Columns["Amount"].Visible = true;
                    grdInspection.Columns["ValidPeriod"].Visible = true;
                    grdInspection.Columns["TankNo"].Visible = true;
                    grdInspection.Columns["Type"].Visible = true;
                    grdInspection.Columns["InternerDiameter"].Visible = true;
                    grdInspection.Columns["HeightOfTank"].Visible = true;
                    grdInspection.Columns["DipPipeHeight"].Visible = true;
                    grdInspection.Columns["DipRefoint"].Visible = true;
                    grdInspection.Columns["DatumPlateHeight"].Visible = true;
                    grdInspection.Columns["MethodofCalibration"].Visible = true;
                    grdInspection.Columns["Capacity"].Visible = true;
                    grdInspection.Columns["TankContent"].Visible = true;
                    grdInspection.Columns["Remark"].Visible = true;


                    // Traced order: DenominationEquipId, Nos, Rate, Amount and ValidPeriod take 1
                    // to 5, TankNo through TankContent take 6 to 15, and Remark closes at 16. Here
                    // ValidPeriod sits ahead of the tank fields instead of next to Remark. The
                    // DipPipeHeight and DatumPlateHeight keys are shared with the tank-lorry
                    // layouts.
                    grdInspection.Columns["DenominationEquipId"].VisibleIndex = 1;
                    grdInspection.Columns["Nos"].VisibleIndex = 2;
                    grdInspection.Columns["Rate"].VisibleIndex = 3;
                    grdInspection.Columns["Amount"].VisibleIndex = 4;
                    grdInspection.Columns["ValidPeriod"].VisibleIndex = 5;

                    grdInspection.Columns["TankNo"].VisibleIndex = 6;
                    grdInspection.Columns["Type"].VisibleIndex = 7;
                    grdInspection.Columns["InternerDiameter"].VisibleIndex = 8;
                    grdInspection.Columns["HeightOfTank"].VisibleIndex = 9;
                    grdInspection.Columns["DipPipeHeight"].VisibleIndex = 10;

                    grdInspection.Columns["DipRefoint"].VisibleIndex = 11;
                    grdInspection.Columns["DatumPlateHeight"].VisibleIndex = 12;
                    grdInspection.Columns["MethodofCalibration"].VisibleIndex = 13;
                    grdInspection.Columns["Capacity"].VisibleIndex = 14;
                    grdInspection.Columns["TankContent"].VisibleIndex = 15;
                    grdInspection.Columns["Remark"].VisibleIndex = 16;

                    break;
                // Alteration for bullet and storage tanks. It shows the sixteen renewal columns,
                // then Destroy at 17 and Renew at 18. Eighteen positions is the most of any case.
                case (int)EnumValueMaping.FormCodeforAlteration.BulletTankFormBPIdforAlt:
                case (int)EnumValueMaping.FormCodeforAlteration.StorageTankFormBPIdforAlt:
                    grpRegistratoin.Visibility = System.Windows.Visibility.Collapsed;
                    grpCapacity.Visibility = System.Windows.Visibility.Collapsed;
                    grpAmount.Visibility = System.Windows.Visibility.Collapsed;
                    grpAutoTaxi.Visibility = System.Windows.Visibility.Collapsed;

                    lkpRepairedby.Visibility = txtBlockRep.Visibility = System.Windows.Visibility.Collapsed;

                    grdInspection.Columns["DenominationEquipId"].Visible = true;
                    grdInspection.Columns["Nos"].Visible = true;
                    grdInspection.Columns["Rate"].Visible = true;
                    grdInspection.Columns["Amount"].Visible = true;
                    grdInspection.Columns["ValidPeriod"].Visible = true;
                    grdInspection.Columns["TankNo"].Visible = true;
                    grdInspection.Columns["Type"].Visible = true;
                    grdInspection.Columns["InternerDiameter"].Visible = true;
                    grdInspection.Columns["HeightOfTank"].Visible = true;
                    grdInspection.Columns["DipPipeHeight"].Visible = true;
                    grdInspection.Columns["DipRefoint"].Visible = true;
                    grdInspection.Columns["DatumPlateHeight"].Visible = true;
                    grdInspection.Columns["MethodofCalibration"].Visible = true;
                    grdInspection.Columns["Capacity"].Visible = true;
                    grdInspection.Columns["TankContent"].Visible = true;
                    grdInspection.Columns["Remark"].Visible = true;
                    grdInspection.Columns["Destroy"].Visible = true;
                    grdInspection.Columns["Renew"].Visible = true;
                    
                    grdInspection.Columns["DenominationEquipId"].VisibleIndex = 1;
                    grdInspection.Columns["Nos"].VisibleIndex = 2;
                    grdInspection.Columns["Rate"].VisibleIndex = 3;
                    grdInspection.Columns["Amount"].VisibleIndex = 4;
                    grdInspection.Columns["ValidPeriod"].VisibleIndex = 5;

                    grdInspection.Columns["TankNo"].VisibleIndex = 6;
                    grdInspection.Columns["Type"].VisibleIndex = 7;
                    grdInspection.Columns["InternerDiameter"].VisibleIndex = 8;
                    grdInspection.Columns["HeightOfTank"].VisibleIndex = 9;
                    grdInspection.Columns["DipPipeHeight"].VisibleIndex = 10;

                    grdInspection.Columns["DipRefoint"].VisibleIndex = 11;
                    grdInspection.Columns["DatumPlateHeight"].VisibleIndex = 12;
                    grdInspection.Columns["MethodofCalibration"].VisibleIndex = 13;
                    grdInspection.Columns["Capacity"].VisibleIndex = 14;
                    grdInspection.Columns["TankContent"].VisibleIndex = 15;
                    grdInspection.Columns["Remark"].VisibleIndex = 16;
                    grdInspection.Columns["Destroy"].VisibleIndex = 17;
                    grdInspection.Columns["Renew"].VisibleIndex = 18;
                    break;

                // Alteration for dispensing unit and volume filter. Unlike the renewal, it shows
                // Make at position 2 where the renewal shows MeterNo. After that come SerialNo 3,
                // FlowRate 4, Nos 5, Rate 6, Amount 7, ValidPeriod 8 and Remark 9, then Destroy 10
                // and Renew 11.
                case (int)EnumValueMaping.FormCodeforAlteration.DispendingUnitFormBPIdforAlt:
                case (int)EnumValueMaping.FormCodeforAlteration.VolumeFilterFormBPIdforAlt:

                    grpRegistratoin.Visibility = System.Windows.Visibility.Collapsed;
                    grpCapacity.Visibility = System.Windows.Visibility.Collapsed;
                    grpAmount.Visibility = System.Windows.Visibility.Collapsed;
                    grpAutoTaxi.Visibility = System.Windows.Visibility.Collapsed;

                    lkpRepairedby.Visibility = txtBlockRep.Visibility = System.Windows.Visibility.Collapsed;

                    grdInspection.Columns["DenominationEquipId"].Visible = true;
                    grdInspection.Columns["Make"].Visible = true;
                    grdInspection.Columns["SerialNo"].Visible = true;
                    grdInspection.Columns["FlowRate"].Visible = true;
                    grdInspection.Columns["Nos"].Visible = true;
                    grdInspection.Columns["Rate"].Visible = true;
                    grdInspection.Columns["Amount"].Visible = true;
                    grdInspection.Columns["Remark"].Visible = true;
                    grdInspection.Columns["ValidPeriod"].Visible = true;
                    grdInspection.Columns["Destroy"].Visible = true;
                    grdInspection.Columns["Renew"].Visible = true;

                    grdInspection.Columns["DenominationEquipId"].VisibleIndex = 1;
                    grdInspection.Columns["Make"].VisibleIndex = 2;
                    grdInspection.Columns["SerialNo"].VisibleIndex = 3;
                    grdInspection.Columns["FlowRate"].VisibleIndex = 4;
                    grdInspection.Columns["Nos"].VisibleIndex = 5;
                    grdInspection.Columns["Rate"].VisibleIndex = 6;
                    grdInspection.Columns["Amount"].VisibleIndex = 7;
                    grdInspection.Columns["ValidPeriod"].VisibleIndex = 8;
                    grdInspection.Columns["Remark"].VisibleIndex = 9;
                    grdInspection.Columns["Destroy"].VisibleIndex = 10;
                    grdInspection.Columns["Renew"].VisibleIndex = 11;
                    break;
                // Flow-meter alteration. Its grid matches the dispensing-unit alteration above,
                // including Make rather than MeterNo. Like the flow-meter renewal, it makes
                // grpRegistratoin visible rather than collapsing it.
                case (int)EnumValueMaping.FormCodeforAlteration.FlowMeterFormBPIdforAlt:
                    grpRegistratoin.Visibility = System.Windows.Visibility.Visible;
                    grpCapacity.Visibility = System.Windows.Visibility.Collapsed;
                    grpAmount.Visibility = System.Windows.Visibility.Collapsed;
                    grpAutoTaxi.Visibility = System.Windows.Visibility.Collapsed;

                    lkpRepairedby.Visibility = txtBlockRep.Visibility = System.Windows.Visibility.Collapsed;

                    grdInspection.Columns["DenominationEquipId"].Visible = true;
                    grdInspection.Columns["Make"].Visible = true;
                    grdInspection.Columns["SerialNo"].Visible = true;
                    grdInspection.Columns["FlowRate"].Visible = true;
                    grdInspection.Columns["Nos"].Visible = true;
                    grdInspection.Columns["Rate"].Visible = true;
                    grdInspection.Columns["Amount"].Visible = true;
                    grdInspection.Columns["Remark"].Visible = true;
                    grdInspection.Columns["ValidPeriod"].Visible = true;
                    grdInspection.Columns["Destroy"].Visible = true;
                    grdInspection.Columns["Renew"].Visible = true;

                    grdInspection.Columns["DenominationEquipId"].VisibleIndex = 1;
                    grdInspection.Columns["Make"].VisibleIndex = 2;
                    grdInspection.Columns["SerialNo"].VisibleIndex = 3;
                    grdInspection.Columns["FlowRate"].VisibleIndex = 4;
                    grdInspection.Columns["Nos"].VisibleIndex = 5;
                    grdInspection.Columns["Rate"].VisibleIndex = 6;
                    grdInspection.Columns["Amount"].VisibleIndex = 7;
                    grdInspection.Columns["ValidPeriod"].VisibleIndex = 8;
                    grdInspection.Columns["Remark"].VisibleIndex = 9;
                    grdInspection.Columns["Destroy"].VisibleIndex = 10;
                    grdInspection.Columns["Renew"].VisibleIndex = 11;
                    break;

                // Dispenser layout without Destroy and Renew, indexes 1 to 12.
                case (int)FormCode.PetrolPumpRenewalBpId:
                    // Petrol-pump renewal. It collapses all of the usual panel items, including
                    // spOldLicenseDetail, which is listed last in this block.
                    grpRegistratoin.Visibility = System.Windows.Visibility.Collapsed;
                    grpCapacity.Visibility = System.Windows.Visibility.Collapsed;
                    grpAutoTaxi.Visibility = System.Windows.Visibility.Collapsed;
                    grpAmount.Visibility = System.Windows.Visibility.Collapsed;

                    lkpRepairedby.Visibility = txtBlockRep.Visibility = System.Windows.Visibility.Collapsed;
                    txtblockOtherCharges.Visibility = txtOtherCharges.Visibility = System.Windows.Visibility.Collapsed;
                    spOldLicenseDetail.Visibility = System.Windows.Visibility.Collapsed;

                    // Only the two petrol-pump cases show DispensingUnitNo, ItemDispensed and
                    // NozelNo. This renewal version also shows SerialNo and MeterNo, which the
                    // alteration version below drops.
                    grdInspection.Columns["DenominationEquipId"].Visible = true;
                    grdInspection.Columns["DispensingUnitNo"].Visible = true;
                    grdInspection.Columns["Make"].Visible = true;
                    grdInspection.Columns["SerialNo"].Visible = true;
                    grdInspection.Columns["MeterNo"].Visible = true;
                    grdInspection.Columns["ItemDispensed"].Visible = true;
                    grdInspection.Columns["NozelNo"].Visible = true;
                    grdInspection.Columns["Nos"].Visible = true;
                    grdInspection.Columns["Rate"].Visible = true;
                    grdInspection.Columns["Amount"].Visible = true;
                    grdInspection.Columns["Remark"].Visible = true;
                    grdInspection.Columns["ValidPeriod"].Visible = true;


                    // NozelNo takes 7 and Nos 8, so the per-nozzle fields come before the count
                    // and money columns Rate 9 and Amount 10.
                    grdInspection.Columns["DenominationEquipId"].VisibleIndex = 1;
                    grdInspection.Columns["DispensingUnitNo"].VisibleIndex = 2;
                    grdInspection.Columns["Make"].VisibleIndex = 3;
                    grdInspection.Columns["SerialNo"].VisibleIndex = 4;
                    grdInspection.Columns["MeterNo"].VisibleIndex = 5;
                    grdInspection.Columns["ItemDispensed"].VisibleIndex = 6;
                    grdInspection.Columns["NozelNo"].VisibleIndex = 7;
                    grdInspection.Columns["Nos"].VisibleIndex = 8;
                    grdInspection.Columns["Rate"].VisibleIndex = 9;
                    grdInspection.Columns["Amount"].VisibleIndex = 10;
                    grdInspection.Columns["ValidPeriod"].VisibleIndex = 11;
                    grdInspection.Columns["Remark"].VisibleIndex = 12;

                    break;

                // Petrol-pump alteration. It collapses the other-charges pair but not
                // spOldLicenseDetail. Apart from proven measures, it is the only alteration case
                // that touches the other-charges pair.
                case (int)EnumValueMaping.FormCodeforAlteration.PetrolPumpFormBPIdforAlt:
                    grpRegistratoin.Visibility = System.Windows.Visibility.Collapsed;
                    grpCapacity.Visibility = System.Windows.Visibility.Collapsed;
                    grpAutoTaxi.Visibility = System.Windows.Visibility.Collapsed;
                    grpAmount.Visibility = System.Windows.Visibility.Collapsed;

                    lkpRepairedby.Visibility = txtBlockRep.Visibility = System.Windows.Visibility.Collapsed;
                    txtblockOtherCharges.Visibility = txtOtherCharges.Visibility = System.Windows.Visibility.Collapsed;
                   

                    grdInspection.Columns["DenominationEquipId"].Visible = true;
                    grdInspection.Columns["DispensingUnitNo"].Visible = true;
                    grdInspection.Columns["Make"].Visible = true;
                    grdInspection.Columns["ItemDispensed"].Visible = true;
                    // Nos is switched on here before NozelNo, but the indexes below put NozelNo at
                    // 5 and Nos at 6. That keeps the renewal's order of NozelNo then Nos.
                    grdInspection.Columns["Nos"].Visible = true;
                    grdInspection.Columns["NozelNo"].Visible = true;
                    grdInspection.Columns["Rate"].Visible = true;
                    grdInspection.Columns["Amount"].Visible = true;
                    grdInspection.Columns["Remark"].Visible = true;
                    grdInspection.Columns["ValidPeriod"].Visible = true;
                    grdInspection.Columns["Destroy"].Visible = true;
                    grdInspection.Columns["Renew"].Visible = true;

                    // Traced: DenominationEquipId 1, DispensingUnitNo 2, Make 3, ItemDispensed 4,
                    // NozelNo 5, Nos 6, Rate 7, Amount 8, ValidPeriod 9, Remark 10, Destroy 11,
                    // Renew 12. Dropping SerialNo and MeterNo frees the two slots that Destroy and
                    // Renew take, so the count stays at the renewal's twelve.
                    grdInspection.Columns["DenominationEquipId"].VisibleIndex = 1;
                    grdInspection.Columns["DispensingUnitNo"].VisibleIndex = 2;
                    grdInspection.Columns["Make"].VisibleIndex = 3;
                    grdInspection.Columns["ItemDispensed"].VisibleIndex = 4;
                    grdInspection.Columns["NozelNo"].VisibleIndex = 5;
                    grdInspection.Columns["Nos"].VisibleIndex = 6;
                    grdInspection.Columns["Rate"].VisibleIndex = 7;
                    grdInspection.Columns["Amount"].VisibleIndex = 8;
                    grdInspection.Columns["ValidPeriod"].VisibleIndex = 9;
                    grdInspection.Columns["Remark"].VisibleIndex = 10;

                    grdInspection.Columns["Destroy"].VisibleIndex = 11;
                    grdInspection.Columns["Renew"].VisibleIndex = 12;
                    break;
                // Tank-lorry renewal, a compartment grid with no DenominationEquipId, Nos, Rate,
                // Amount, ValidPeriod or Remark columns. grpRegistratoin, grpCapacity and
                // grpAmount are not collapsed here, so they keep whatever state they had.
                case (int)FormCode.TankLorryRenewalBpId:

                    grpAutoTaxi.Visibility = System.Windows.Visibility.Collapsed;
                    spOldLicenseDetail.Visibility = System.Windows.Visibility.Collapsed;

                    lkpRepairedby.Visibility = txtBlockRep.Visibility = System.Windows.Visibility.Collapsed;
                    txtblockOtherCharges.Visibility = txtOtherCharges.Visibility = System.Windows.Visibility.Collapsed;
                   

                    grdInspection.Columns["CompartmentNo"].Visible = true;
                    grdInspection.Columns["CompartmentCapacity"].Visible = true;
                    grdInspection.Columns["ProofLine"].Visible = true;
                    grdInspection.Columns["DipLine"].Visible = true;
                    grdInspection.Columns["DipPipeHeight"].Visible = true;
                    grdInspection.Columns["DatumPlateHeight"].Visible = true;
                    grdInspection.Columns["DeadStock"].Visible = true;


                    // Traced order: CompartmentNo 1, CompartmentCapacity 2, ProofLine 3, DipLine
                    // 4, DipPipeHeight 5, DatumPlateHeight 6, DeadStock 7.
                    grdInspection.Columns["CompartmentNo"].VisibleIndex = 1;
                    grdInspection.Columns["CompartmentCapacity"].VisibleIndex = 2;
                    grdInspection.Columns["ProofLine"].VisibleIndex = 3;
                    grdInspection.Columns["DipLine"].VisibleIndex = 4;
                    grdInspection.Columns["DipPipeHeight"].VisibleIndex = 5;
                    grdInspection.Columns["DatumPlateHeight"].VisibleIndex = 6;
                    grdInspection.Columns["DeadStock"].VisibleIndex = 7;

                    break;
                // Tank-lorry alteration. It shows the same seven compartment columns with Destroy
                // at 8 and Renew at 9. It collapses only grpAutoTaxi and the repaired-by pair, so
                // every other panel and the other-charges pair keep their earlier state.
                case (int)EnumValueMaping.FormCodeforAlteration.TankLorryFormBPIdforAlt:

                    grpAutoTaxi.Visibility = System.Windows.Visibility.Collapsed;

                    lkpRepairedby.Visibility = txtBlockRep.Visibility = System.Windows.Visibility.Collapsed;

                    grdInspection.Columns["CompartmentNo"].Visible = true;
                    grdInspection.Columns["CompartmentCapacity"].Visible = true;
                    grdInspection.Columns["ProofLine"].Visible = true;
                    grdInspection.Columns["DipLine"].Visible = true;
                    grdInspection.Columns["DipPipeHeight"].Visible = true;
                    grdInspection.Columns["DatumPlateHeight"].Visible = true;
                    grdInspection.Columns["DeadStock"].Visible = true;
                    grdInspection.Columns["Destroy"].Visible = true;
                    grdInspection.Columns["Renew"].Visible = true;

                    grdInspection.Columns["CompartmentNo"].VisibleIndex = 1;
                    grdInspection.Columns["CompartmentCapacity"].VisibleIndex = 2;
                    grdInspection.Columns["ProofLine"].VisibleIndex = 3;
                    grdInspection.Columns["DipLine"].VisibleIndex = 4;
                    grdInspection.Columns["DipPipeHeight"].VisibleIndex = 5;
                    grdInspection.Columns["DatumPlateHeight"].VisibleIndex = 6;
                    grdInspection.Columns["DeadStock"].VisibleIndex = 7;
                    grdInspection.Columns["Destroy"].VisibleIndex = 8;
                    grdInspection.Columns["Renew"].VisibleIndex = 9;
                    break;
                // Auto-taxi renewal. It touches no grid columns and is the only renewal id that
                // collapses grpInspection. grpAutoTaxi, grpAmount and the repaired-by pair are not
                // collapsed and stay as they were.
                case (int)FormCode.AutoTaxiMeterRenewalBpId:
                    txtblockOtherCharges.Visibility = txtOtherCharges.Visibility = System.Windows.Visibility.Collapsed; 
                    spOldLicenseDetail.Visibility = System.Windows.Visibility.Collapsed;
                    grpRegistratoin.Visibility = System.Windows.Visibility.Collapsed;
                    // Only the two auto-taxi cases collapse grpInspection, and no case in this
                    // method makes it visible. A later call for another id therefore does not
                    // bring it back.
                    grpInspection.Visibility = System.Windows.Visibility.Collapsed;
                    grpCapacity.Visibility = System.Windows.Visibility.Collapsed;
                    
                    
                    
                    break;

                // Auto-taxi alteration, the smallest block: three groups collapsed and no grid
                // columns. It uses the Visibility name imported from System.Windows, which is the
                // same type written out in full elsewhere.
                case (int)EnumValueMaping.FormCodeforAlteration.AutoTaxiMeterFormBPIdforAlt:

                    grpRegistratoin.Visibility = Visibility.Collapsed;
                    grpCapacity.Visibility = Visibility.Collapsed;
                    grpInspection.Visibility = Visibility.Collapsed;


                    break;

                // Proven-measures renewal, the only renewal id whose layout includes Destroy and
                // Renew. They sit at 8 and 9, after the seven shared columns.
                case (int)FormCode.ProvenMeasuresRenewalBpId:

                    grpRegistratoin.Visibility = Visibility.Collapsed;
                    grpCapacity.Visibility = Visibility.Collapsed;
                    grpAutoTaxi.Visibility = Visibility.Collapsed;
                    grpAmount.Visibility = Visibility.Collapsed;

                    lkpRepairedby.Visibility = txtBlockRep.Visibility = System.Windows.Visibility.Collapsed;
                    txtblockOtherCharges.Visibility = txtOtherCharges.Visibility = System.Windows.Visibility.Collapsed;
                    spOldLicenseDetail.Visibility = System.Windows.Visibility.Collapsed;

                    grdInspection.Columns["DenominationEquipId"].Visible = true;
                    grdInspection.Columns["CompartmentCapacity"].Visible = true;
                    grdInspection.Columns["Nos"].Visible = true;
                    grdInspection.Columns["Rate"].Visible = true;
                    grdInspection.Columns["Amount"].Visible = true;
                    grdInspection.Columns["Remark"].Visible = true;
                    grdInspection.Columns["ValidPeriod"].Visible = true;
                    grdInspection.Columns["Destroy"].Visible = true;
                    grdInspection.Columns["Renew"].Visible = true;

                    // Traced: DenominationEquipId 1, CompartmentCapacity 2, Nos 3, Rate 4, Amount
                    // 5, ValidPeriod 6, Remark 7, Destroy 8, Renew 9. Outside the two
                    // proven-measures cases, CompartmentCapacity appears only in the tank-lorry
                    // layouts.
                    grdInspection.Columns["DenominationEquipId"].VisibleIndex = 1;
                    grdInspection.Columns["CompartmentCapacity"].VisibleIndex = 2;
                    grdInspection.Columns["Nos"].VisibleIndex = 3;
                    grdInspection.Columns["Rate"].VisibleIndex = 4;
                    grdInspection.Columns["Amount"].VisibleIndex = 5;
                    grdInspection.Columns["ValidPeriod"].VisibleIndex = 6;
                    grdInspection.Columns["Remark"].VisibleIndex = 7;
                    grdInspection.Columns["Destroy"].VisibleIndex = 8;
                    grdInspection.Columns["Renew"].VisibleIndex = 9;

                    break;

                // Proven-measures alteration. It shows the same first seven columns as the renewal
                // but not Destroy or Renew. It also collapses spOldLicenseDetail and the
                // other-charges pair, as the renewal blocks do.
                case (int)EnumValueMaping.FormCodeforAlteration.ProvenMeasuresFormBPIdforAlt:

                    grpRegistratoin.Visibility = Visibility.Collapsed;
                    grpCapacity.Visibility = Visibility.Collapsed;
                    grpAutoTaxi.Visibility = Visibility.Collapsed;
                    grpAmount.Visibility = Visibility.Collapsed;

                    lkpRepairedby.Visibility = txtBlockRep.Visibility = System.Windows.Visibility.Collapsed;
                    txtblockOtherCharges.Visibility = txtOtherCharges.Visibility = System.Windows.Visibility.Collapsed;
                    spOldLicenseDetail.Visibility = System.Windows.Visibility.Collapsed;

                    grdInspection.Columns["DenominationEquipId"].Visible = true;
                    grdInspection.Columns["CompartmentCapacity"].Visible = true;
                    grdInspection.Columns["Nos"].Visible = true;
                    grdInspection.Columns["Rate"].Visible = true;
                    grdInspection.Columns["Amount"].Visible = true;
                    grdInspection.Columns["Remark"].Visible = true;
                    grdInspection.Columns["ValidPeriod"].Visible = true;

                    grdInspection.Columns["DenominationEquipId"].VisibleIndex = 1;
                    grdInspection.Columns["CompartmentCapacity"].VisibleIndex = 2;
                    grdInspection.Columns["Nos"].VisibleIndex = 3;
                    grdInspection.Columns["Rate"].VisibleIndex = 4;
                    grdInspection.Columns["Amount"].VisibleIndex = 5;
                    grdInspection.Columns["ValidPeriod"].VisibleIndex = 6;
                    grdInspection.Columns["Remark"].VisibleIndex = 7;
                    break;

                // Discontinue-total-machine renewal. It shows the same ten columns as the
                // instrument renewal group, but Make comes before Class.
                case (int)FormCode.DiscontinueTotalMachineBpId:

                   

                    grpRegistratoin.Visibility = System.Windows.Visibility.Collapsed;
                    grpCapacity.Visibility = System.Windows.Visibility.Collapsed;
                    grpAmount.Visibility = System.Windows.Visibility.Collapsed;
                    grpAutoTaxi.Visibility = System.Windows.Visibility.Collapsed;
                    spOldLicenseDetail.Visibility = System.Windows.Visibility.Collapsed;

                    lkpRepairedby.Visibility = txtBlockRep.Visibility = System.Windows.Visibility.Collapsed;
                    txtblockOtherCharges.Visibility = txtOtherCharges.Visibility = System.Windows.Visibility.Collapsed;


                    grdInspection.Columns["DenominationEquipId"].Visible = true;
                    grdInspection.Columns["Make"].Visible = true;
                    grdInspection.Columns["Class"].Visible = true;
                    grdInspection.Columns["SerialNo"].Visible = true;
                    grdInspection.Columns["Capacity"].Visible = true;
                    grdInspection.Columns["Nos"].Visible = true;
                    grdInspection.Columns["Rate"].Visible = true;
                    grdInspection.Columns["Amount"].Visible = true;
                    grdInspection.Columns["Remark"].Visible = true;
                    grdInspection.Columns["ValidPeriod"].Visible = true;

                    // Traced: DenominationEquipId 1, Make 2, Class 3, SerialNo 4, Capacity 5, Nos
                    // 6, Rate 7, Amount 8, ValidPeriod 9, Remark 10.
                    grdInspection.Columns["DenominationEquipId"].VisibleIndex = 1;
                    grdInspection.Columns["Make"].VisibleIndex = 2;
                    grdInspection.Columns["Class"].VisibleIndex = 3;
                    grdInspection.Columns["SerialNo"].VisibleIndex = 4;
                    grdInspection.Columns["Capacity"].VisibleIndex = 5;
                    grdInspection.Columns["Nos"].VisibleIndex = 6;
                    grdInspection.Columns["Rate"].VisibleIndex = 7;
                    grdInspection.Columns["Amount"].VisibleIndex = 8;
                    grdInspection.Columns["ValidPeriod"].VisibleIndex = 9;
                    grdInspection.Columns["Remark"].VisibleIndex = 10;

                    break;
                // Discontinue-total-machine alteration. It shows ModelNo in place of Class, the
                // only case that shows ModelNo. The ten base positions are followed by Destroy at
                // 11 and Renew at 12.
                case (int)EnumValueMaping.FormCodeforAlteration.DiscontinueTotalMachineFormBPIdforAlt: 
                    
                    
                    grpRegistratoin.Visibility = System.Windows.Visibility.Collapsed;
                    grpCapacity.Visibility = System.Windows.Visibility.Collapsed;
                    grpAmount.Visibility = System.Windows.Visibility.Collapsed;
                    grpAutoTaxi.Visibility = System.Windows.Visibility.Collapsed;

                    lkpRepairedby.Visibility = txtBlockRep.Visibility = System.Windows.Visibility.Collapsed;


                    grdInspection.Columns["DenominationEquipId"].Visible = true;
                    grdInspection.Columns["Make"].Visible = true;
                    grdInspection.Columns["ModelNo"].Visible = true;
                    grdInspection.Columns["SerialNo"].Visible = true;
                    grdInspection.Columns["Capacity"].Visible = true;
                    grdInspection.Columns["Nos"].Visible = true;
                    grdInspection.Columns["Rate"].Visible = true;
                    grdInspection.Columns["Amount"].Visible = true;
                    grdInspection.Columns["Remark"].Visible = true;
                    grdInspection.Columns["ValidPeriod"].Visible = true;
                    grdInspection.Columns["Destroy"].Visible = true;
                    grdInspection.Columns["Renew"].Visible = true;

                    grdInspection.Columns["DenominationEquipId"].VisibleIndex = 1;
                    grdInspection.Columns["Make"].VisibleIndex = 2;
                    grdInspection.Columns["ModelNo"].VisibleIndex = 3;
                    grdInspection.Columns["SerialNo"].VisibleIndex = 4;
                    grdInspection.Columns["Capacity"].VisibleIndex = 5;
                    grdInspection.Columns["Nos"].VisibleIndex = 6;
                    grdInspection.Columns["Rate"].VisibleIndex = 7;
                    grdInspection.Columns["Amount"].VisibleIndex = 8;
                    grdInspection.Columns["ValidPeriod"].VisibleIndex = 9;
                    grdInspection.Columns["Remark"].VisibleIndex = 10;
                    grdInspection.Columns["Destroy"].VisibleIndex = 11;
                    grdInspection.Columns["Renew"].VisibleIndex = 12;
                    break;


                // The literal ids from here on have empty blocks: they are matched but change
                // nothing, the same outcome as default. Their values are still taken as case
                // labels, so an enum member with one of those values cannot be added as a separate
                // case.
                case 1194:

                    break;
                case 1198:

                    break;
                case 1199:

                    break;
                case 1200:

                    break;
                case 1201:

                    break;
                case 1202:

                    break;
                case 1203:

                    break;

                case 1204:

                    break;

                case 1205:
                    break;
                case 1206:

                    break;
                case 1209:

                    break;
                // The same empty pattern continues for each remaining literal id down to the last
                // one before default.
                case 1367:

                    break;
                case 1380:

                    break;
                case 1387:

                    break;
                case 1392:

                    break;
                case 1393:

                    break;
                case 1394:

                    break;
                case 1395:

                    break;
                case 1396:

                    break;
                case 1397:

                    break;
                case 1398:

                    break;
                case 1399:

                    break;
                case 1400:

                    break;

                case 1489:

                    break;

                // Any id not listed, including zero or a negative value, ends here and leaves
                // every panel and grid column as it was.
                default:
                    break;
            }

        } 
        #endregion


    
    }

    #endregion

}

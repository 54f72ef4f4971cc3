/*
 * Checks the inspection form's inputs and gathers every problem found into one message rather than
 * stopping at the first. Which fields are required depends on intBPId: one block covers all ids
 * except the auto taxi meter and tank lorry ids, one covers the tank lorry ids and one covers the
 * auto taxi meter ids. Within each block, the register workflow only requires an inspector, while
 * other workflows require the form's data fields. The visit date checks then apply to every id,
 * and any collected text or exception is shown in an information box with false returned.
 */
using System;
using System.Windows;
using WnMModule;
using Common;
using GalaSoft.MvvmLight.Command;
using DevExpress.Xpf.Core;
using System.Windows.Controls;
using System.ComponentModel;
using Common.SmartePDSService;

namespace WnMModule.ChildWindow
{
    public partial class ucWnMInspectionView : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Returns true only when no check added text to strMessage and nothing threw; every
        /// failure has already been reported to the user before false is returned.
        /// </summary>
        private bool CheckValidate()
        {
            bool blnResult = true;
            // Each check appends its own line ending in a newline, so several failures show
            // together as a list in one box.
            string strMessage = string.Empty;

            try
            {
                // The four ids excluded here are exactly those tested by the two later blocks, so
                // each id passes through only one of the three field blocks.
                if (intBPId != (int)FormCode.AutoTaxiMeterRenewalBpId && intBPId != (int)EnumValueMaping.FormCodeforAlteration.AutoTaxiMeterFormBPIdforAlt
                && intBPId != (int)FormCode.TankLorryRenewalBpId && intBPId != (int)EnumValueMaping.FormCodeforAlteration.TankLorryFormBPIdforAlt)
                {
                   
                    // The register workflow asks only for the inspector; a zero id and a null id
                    // both count as not selected.
                    if (intWorkflowId == CommonHardCodeFunctions.GetRegisterWorkFlowTypeId())
                    {
                        if (rowWMHeader.InspectionEmpId == 0 || rowWMHeader.InspectionEmpId == null )
                        {
                            strMessage += "Select Inspectby \n";
                        }
                    }
                    else
                    {
                        // Outside the register workflow these forms need at least one compartment
                        // row in listInspection and nothing else.
                        if (listInspection.Count == 0)
                        {
                            strMessage += "Fill Compartment Details \n";
                        }
                    
                    }
                }

                if (intBPId == (int)FormCode.TankLorryRenewalBpId || intBPId == (int)EnumValueMaping.FormCodeforAlteration.TankLorryFormBPIdforAlt)
                {
                    if (intWorkflowId == CommonHardCodeFunctions.GetRegisterWorkFlowTypeId())
                    {
                        if (rowWMHeader.InspectionEmpId == 0 || rowWMHeader.InspectionEmpId == null)
                        {
                            strMessage += "Select Inspectby \n";
                        }
                    }
                    else
                    {
                        // The tank lorry fields are read from rowWMHeader, while the auto taxi
                        // meter block below reads its fields from rowWMInspection.
                        if (string.IsNullOrEmpty(rowWMHeader.RegistrationNo))
                        {
                            strMessage += "Select Registration No.\n";
                        }
                        if (string.IsNullOrEmpty(rowWMHeader.ChassisNo))
                        {
                            strMessage += "Select Chassis No.\n";
                        }
                        if (string.IsNullOrEmpty(rowWMHeader.EngineNo))
                        {
                            strMessage += "Select Engine No.\n";
                        }
                        if (rowWMHeader.Amount == 0 || rowWMHeader.Amount == null)
                        {
                            strMessage += "Select Amount \n";
                        }
                        // Capacity is only tested for null, so zero passes here, unlike Amount
                        // just above, where zero also fails.
                        if (rowWMHeader.Capacity == null)
                        {
                            strMessage += "Select Capacity\n";
                        }
                        if (listInspection.Count == 0)
                        {
                            strMessage += "Fill Compartment Details \n";
                        }
                    }
                }
                if (intBPId == (int)FormCode.AutoTaxiMeterRenewalBpId || intBPId == (int)EnumValueMaping.FormCodeforAlteration.AutoTaxiMeterFormBPIdforAlt)
                {
                    if (intWorkflowId == CommonHardCodeFunctions.GetRegisterWorkFlowTypeId())
                    {
                        if (rowWMHeader.InspectionEmpId == 0 || rowWMHeader.InspectionEmpId == null)
                        {
                            strMessage += "Select Inspectby \n";
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(rowWMInspection.RegistrationNo))
                        {
                            strMessage += "Select Registration No.\n";
                        }
                        if (string.IsNullOrEmpty(rowWMInspection.Make))
                        {
                            strMessage += "Select Make\n";
                        }
                        if (string.IsNullOrEmpty(rowWMInspection.MeterNo))
                        {
                            strMessage += "Select Meter No.\n";
                        }
                        if (string.IsNullOrEmpty(rowWMInspection.AreaPermit))
                        {
                            strMessage += "Select Area Permit\n";
                        }
                        // Null or zero both mean no equipment chosen; its message refers to it as
                        // the auto meter.
                        if (rowWMInspection.DenominationEquipId == null || rowWMInspection.DenominationEquipId == 0)
                        {
                            strMessage += "Select Auto Meter\n";
                        }
                        // Rate and ValidPeriod are tested only for null, so any value that is
                        // present passes, including zero.
                        if (rowWMInspection.Rate == null)
                        {
                            strMessage += "Select Rate\n";
                        }
                        if (rowWMInspection.ValidPeriod == null)
                        {
                            strMessage += "Select Valid Period\n";
                        }
                    }
                }
                // Both date rules are skipped unless visit date and time are both filled in.
                if (rowWMHeader.VisitDate != null && rowWMHeader.VisitTime != null)
                {
                    DateTime dtVisitDate = Convert.ToDateTime(rowWMHeader.VisitDate);
                    DateTime dtAppDate = Convert.ToDateTime(rowWMHeader.ApplicationDate);
                    // Only the date parts are compared, so a visit later today passes while one
                    // dated tomorrow fails.
                    if (dtVisitDate.Date > DateTime.Now.Date)
                    {
                        strMessage += "Visit date should not be greater than current date \n";
                        dtVisit.Focus();
                    }
                    // If the application date is after the visit date the visit is rejected; an
                    // equal date passes.
                    if (dtVisitDate.Date < dtAppDate.Date)
                    {
                        strMessage += "Visit date should not be less than Application date \n";
                        dtVisit.Focus();
                    }
                }

                // Any single message makes the result false.
                if (strMessage != null && strMessage != "")
                {
                    blnResult = false;
                    commonStatic.MessageBoxInformation(strMessage);
                }
            }
            catch (Exception ex)
            {
                // Exceptions raised by the checks, such as a failing date conversion, are shown as
                // text and also give false.
                blnResult = false;
                commonStatic.MessageBoxInformation(ex.Message);
            }
            return blnResult;
        }
    }
}

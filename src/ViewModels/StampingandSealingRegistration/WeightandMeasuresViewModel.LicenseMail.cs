/*
 * Builds a licence certificate PDF for the current weights-and-measures header, signs it, and
 * uploads the signed copy as a mail attachment. It then issues two SMSLogGetByBPIdDocIdSMSNo
 * requests. All input comes from view-model fields: the report data object, the business process
 * id that picks one of six report layouts, and the header id sent with the requests. Every branch
 * runs the same order: export an unsigned PDF, sign it into a second file, upload, issue the two
 * requests, then delete both local files. Results of the requests arrive through the
 * SMSLogGetByBPIdDocIdSMSNoCompleted handler.
 */
#region Using Directives
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using DevExpress.XtraReports.UI;
using Common;
using Common.ReportDevExp;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;
using DevExpress.Xpf.Editors;
using Loding;
using Microsoft.Practices.Prism.Regions;
using GalaSoft.MvvmLight.Command;
using WnMModule.ChildWindow;
#endregion

namespace WnMModule.ViewModels.StampingandSealingRegistration
{
    public partial class WeightandMeasuresViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        #region Mail Applicant Copy Of Weights And Measures License

        /// <summary>
        /// Takes no arguments and returns nothing. objucWnMLicense.rowWMHeader acts as a gate and
        /// objreturndbmlWMHeaderViewForReport supplies the report data. intBusinessProcessId
        /// selects the layout, and intPKWMHeaderId is passed to the agent requests.
        /// </summary>
        private void MailAttachmentLicense()
        {
            // With no header row selected the method does nothing at all: no error is shown and no
            // file is written.
            if (objucWnMLicense.rowWMHeader != null)
            {
                // The try covers every branch, so an exception from export, signing or upload ends
                // the run at that step. Files that branch already wrote stay on disk, because the
                // delete call is reached only after a successful upload.
                try
                {
                    // This count check is what makes each later FirstOrDefault() return a row
                    // rather than null. Only the first row supplies the firm, locality, BPId and
                    // WMHeaderId used for labels and file names. With an empty list nothing is
                    // produced.
                    if (objreturndbmlWMHeaderViewForReport.objdbmlWMHeaderViewForReport.Count > 0)
                    {

                        // Each licence type matches either its renewal code or its alteration
                        // code. The six checks are separate if statements, not else-if, so every
                        // check is evaluated and a branch runs for each pair that matches
                        // intBusinessProcessId. If none match, the method finishes without output.
                        if (intBusinessProcessId == (int)FormCode.WeightandMeasuresRenewalBpId || intBusinessProcessId == (int)EnumValueMaping.FormCodeforAlteration.OthersFormBPIdforAlt)
                        {

                            // A fresh report instance is created on each call and is not kept on
                            // the view model.
                            rptWMLicense objrptWMLicense = new rptWMLicense();



                            // The whole returned object is bound, not just the first row, so the
                            // report layout decides which rows it prints.
                            objrptWMLicense.DataSource = this.objreturndbmlWMHeaderViewForReport;


                            // Only this general weights-and-measures layout has a label filled in
                            // code, as "<FirmName> locality <AddressLocality>". The other five
                            // layouts take all their text from the data source.
                            objrptWMLicense.xrLblFirmlocailty.Text = objreturndbmlWMHeaderViewForReport.objdbmlWMHeaderViewForReport.FirstOrDefault().FirmName + " locality " + objreturndbmlWMHeaderViewForReport.objdbmlWMHeaderViewForReport.FirstOrDefault().AddressLocality;

                            // Names the unsigned export. For example, BPId 12 and WMHeaderId 345
                            // give "WMCertificate_12_345_1.pdf", written to the root of drive C.
                            // The "_1" suffix keeps it apart from the signed file, which has the
                            // same name without the suffix.
                            String strCerttificateName = "WMCertificate_" + objreturndbmlWMHeaderViewForReport.objdbmlWMHeaderViewForReport.FirstOrDefault().BPId + "_" + Convert.ToString(objreturndbmlWMHeaderViewForReport.objdbmlWMHeaderViewForReport.FirstOrDefault().WMHeaderId) + "_1.pdf";
                            String strPath = "c:\\" + strCerttificateName;



                            // Signed output path for the same example:
                            // "c:\WMCertificate_12_345.pdf". Names come only from BPId and
                            // WMHeaderId, so two runs for the same header reuse the same file
                            // names.
                            String strSignFilePath = "c:\\WMCertificate_" + objreturndbmlWMHeaderViewForReport.objdbmlWMHeaderViewForReport.FirstOrDefault().BPId + "_" +
                                                    Convert.ToString(objreturndbmlWMHeaderViewForReport.objdbmlWMHeaderViewForReport.FirstOrDefault().WMHeaderId) + ".pdf";
                            // The bare file name, with no folder, under which UploadFile stores
                            // the signed PDF; it equals the file part of strSignFilePath.
                            String strSignFileName = "WMCertificate_" + objreturndbmlWMHeaderViewForReport.objdbmlWMHeaderViewForReport.FirstOrDefault().BPId + "_" +
                                                    Convert.ToString(objreturndbmlWMHeaderViewForReport.objdbmlWMHeaderViewForReport.FirstOrDefault().WMHeaderId) + ".pdf";

                            // The export has to finish before signing, because DigitalSign reads
                            // the unsigned file at strPath and writes the signed copy to
                            // strSignFilePath. It uses the certificate file given as its third
                            // argument.
                            objrptWMLicense.ExportToPdf(strPath);
                            // Destination folder handed to UploadFile along with the local signed
                            // file and the name to store it under.
                            String strFilePath = @"/MailAttachment/";
                            PDFSign ObjPDFsign = new PDFSign();
                            ObjPDFsign.DigitalSign(strPath, strSignFilePath, @"D:\Cert\OfficerLMO.pfx");

                            // Only the signed file is uploaded; the unsigned "_1" export stays
                            // local. The requests and the cleanup happen only when UploadFile
                            // returns true. On false the method ends quietly with both PDFs left
                            // on drive C.
                            if (UploadFile(strSignFilePath, strFilePath, strSignFileName))
                            {
                                // Two requests go out with the same business process id and
                                // intPKWMHeaderId, differing only in the type code from
                                // CommonHardCodeFunctions: the mail type first, then the mail-sent
                                // SMS type. Both pass a handler for
                                // SMSLogGetByBPIdDocIdSMSNoCompleted, which receives the results.
                                Agent.SMSLogGetByBPIdDocIdSMSNo(intBusinessProcessId, intPKWMHeaderId, CommonHardCodeFunctions.GetForMailType(), new EventHandler<SMSLogGetByBPIdDocIdSMSNoCompletedEventArgs>(SMSLogGetByBPIdDocIdSMSNoCompleted));

                                Agent.SMSLogGetByBPIdDocIdSMSNo(intBusinessProcessId, intPKWMHeaderId, CommonHardCodeFunctions.GetSMSForMailSentType(), new EventHandler<SMSLogGetByBPIdDocIdSMSNoCompletedEventArgs>(SMSLogGetByBPIdDocIdSMSNoCompleted));

                                // Both local files are removed right after the requests are
                                // issued, without waiting for the handler; the method does not
                                // read them again.
                                DeleteFileFromLocation(strPath, strSignFilePath);


                            }


                        }

                        // Electronic instrument licence, matched by its renewal or alteration
                        // code. The steps are the same as above with its own report class, and no
                        // label is set in code before export.
                        if (intBusinessProcessId == (int)FormCode.ElectronicInstrumentRenewalBpId || intBusinessProcessId == (int)EnumValueMaping.FormCodeforAlteration.ElectronicInstrumentFormBPIdforAlt)
                        {
                            rptElectronicInstrumetLicense objrptElectronicInstrumetLicense = new rptElectronicInstrumetLicense();



                            objrptElectronicInstrumetLicense.DataSource = this.objreturndbmlWMHeaderViewForReport;

                            String strCerttificateName = "WMCertificate_" + objreturndbmlWMHeaderViewForReport.objdbmlWMHeaderViewForReport.FirstOrDefault().BPId + "_" + Convert.ToString(objreturndbmlWMHeaderViewForReport.objdbmlWMHeaderViewForReport.FirstOrDefault().WMHeaderId) + "_1.pdf";
                            String strPath = "c:\\" + strCerttificateName;



                            String strSignFilePath = "c:\\WMCertificate_" + objreturndbmlWMHeaderViewForReport.objdbmlWMHeaderViewForReport.FirstOrDefault().BPId + "_" +
                                                    Convert.ToString(objreturndbmlWMHeaderViewForReport.objdbmlWMHeaderViewForReport.FirstOrDefault().WMHeaderId) + ".pdf";
                            String strSignFileName = "WMCertificate_" + objreturndbmlWMHeaderViewForReport.objdbmlWMHeaderViewForReport.FirstOrDefault().BPId + "_" +
                                                    Convert.ToString(objreturndbmlWMHeaderViewForReport.objdbmlWMHeaderViewForReport.FirstOrDefault().WMHeaderId) + ".pdf";



                            // Export, signing, upload and cleanup follow the same order and naming
                            // as the first branch. A header here therefore produces the same
                            // WMCertificate_<BPId>_<WMHeaderId> files.
                            objrptElectronicInstrumetLicense.ExportToPdf(strPath);
                            String strFilePath = @"\MailAttachment\";
                            PDFSign ObjPDFsign = new PDFSign();
                            ObjPDFsign.DigitalSign(strPath, strSignFilePath, @"D:\Cert\OfficerLMO.pfx");

                            // Same upload gate as the first branch: a false result skips the
                            // requests and leaves both local PDFs.
                            if (UploadFile(strSignFilePath, strFilePath, strSignFileName))
                            {
                                Agent.SMSLogGetByBPIdDocIdSMSNo(intBusinessProcessId, intPKWMHeaderId, CommonHardCodeFunctions.GetForMailType(), new EventHandler<SMSLogGetByBPIdDocIdSMSNoCompletedEventArgs>(SMSLogGetByBPIdDocIdSMSNoCompleted));

                                Agent.SMSLogGetByBPIdDocIdSMSNo(intBusinessProcessId, intPKWMHeaderId, CommonHardCodeFunctions.GetSMSForMailSentType(), new EventHandler<SMSLogGetByBPIdDocIdSMSNoCompletedEventArgs>(SMSLogGetByBPIdDocIdSMSNoCompleted));

                                DeleteFileFromLocation(strPath, strSignFilePath);


                            }

                        }

                        // Flow meter licence, matched by its renewal or alteration code. It runs
                        // the same export, sign, upload and cleanup sequence with its own report
                        // class.
                        if (intBusinessProcessId == (int)FormCode.FlowMeterRenewalBpId || intBusinessProcessId == (int)EnumValueMaping.FormCodeforAlteration.FlowMeterFormBPIdforAlt)
                        {
                            rptFlowMeterLicense objrptFlowMeterLicense = new rptFlowMeterLicense();



                            objrptFlowMeterLicense.DataSource = this.objreturndbmlWMHeaderViewForReport;

                            String strCerttificateName = "WMCertificate_" + objreturndbmlWMHeaderViewForReport.objdbmlWMHeaderViewForReport.FirstOrDefault().BPId + "_" + Convert.ToString(objreturndbmlWMHeaderViewForReport.objdbmlWMHeaderViewForReport.FirstOrDefault().WMHeaderId) + "_1.pdf";
                            String strPath = "c:\\" + strCerttificateName;



                            String strSignFilePath = "c:\\WMCertificate_" + objreturndbmlWMHeaderViewForReport.objdbmlWMHeaderViewForReport.FirstOrDefault().BPId + "_" +
                                                    Convert.ToString(objreturndbmlWMHeaderViewForReport.objdbmlWMHeaderViewForReport.FirstOrDefault().WMHeaderId) + ".pdf";
                            String strSignFileName = "WMCertificate_" + objreturndbmlWMHeaderViewForReport.objdbmlWMHeaderViewForReport.FirstOrDefault().BPId + "_" +
                                                    Convert.ToString(objreturndbmlWMHeaderViewForReport.objdbmlWMHeaderViewForReport.FirstOrDefault().WMHeaderId) + ".pdf";

                            objrptFlowMeterLicense.ExportToPdf(strPath);
                            String strFilePath = @"\MailAttachment\";
                            PDFSign ObjPDFsign = new PDFSign();
                            ObjPDFsign.DigitalSign(strPath, strSignFilePath, @"D:\Cert\OfficerLMO.pfx");

                            // As in the other branches, the two agent requests and the file
                            // deletion depend on this upload returning true.
                            if (UploadFile(strSignFilePath, strFilePath, strSignFileName))
                            {
                                Agent.SMSLogGetByBPIdDocIdSMSNo(intBusinessProcessId, intPKWMHeaderId, CommonHardCodeFunctions.GetForMailType(), new EventHandler<SMSLogGetByBPIdDocIdSMSNoCompletedEventArgs>(SMSLogGetByBPIdDocIdSMSNoCompleted));

                                Agent.SMSLogGetByBPIdDocIdSMSNo(intBusinessProcessId, intPKWMHeaderId, CommonHardCodeFunctions.GetSMSForMailSentType(), new EventHandler<SMSLogGetByBPIdDocIdSMSNoCompletedEventArgs>(SMSLogGetByBPIdDocIdSMSNoCompleted));

                                DeleteFileFromLocation(strPath, strSignFilePath);


                            }

                        }

                        // Petrol pump licence, matched by its renewal or alteration code. It
                        // builds the same file names from the first data row as the other
                        // branches.
                        if (intBusinessProcessId == (int)FormCode.PetrolPumpRenewalBpId || intBusinessProcessId == (int)EnumValueMaping.FormCodeforAlteration.PetrolPumpFormBPIdforAlt)
                        {
                            rptPetrolPupmLicense objrptPetrolPupmLicense = new rptPetrolPupmLicense();



                            objrptPetrolPupmLicense.DataSource = this.objreturndbmlWMHeaderViewForReport;
                            String strCerttificateName = "WMCertificate_" + objreturndbmlWMHeaderViewForReport.objdbmlWMHeaderViewForReport.FirstOrDefault().BPId + "_" + Convert.ToString(objreturndbmlWMHeaderViewForReport.objdbmlWMHeaderViewForReport.FirstOrDefault().WMHeaderId) + "_1.pdf";
                            String strPath = "c:\\" + strCerttificateName;
                            String strSignFilePath = "c:\\WMCertificate_" + objreturndbmlWMHeaderViewForReport.objdbmlWMHeaderViewForReport.FirstOrDefault().BPId + "_" +
                                                    Convert.ToString(objreturndbmlWMHeaderViewForReport.objdbmlWMHeaderViewForReport.FirstOrDefault().WMHeaderId) + ".pdf";
                            String strSignFileName = "WMCertificate_" + objreturndbmlWMHeaderViewForReport.objdbmlWMHeaderViewForReport.FirstOrDefault().BPId + "_" +
                                                    Convert.ToString(objreturndbmlWMHeaderViewForReport.objdbmlWMHeaderViewForReport.FirstOrDefault().WMHeaderId) + ".pdf";

                            objrptPetrolPupmLicense.ExportToPdf(strPath);
                            String strFilePath = @"\MailAttachment\";
                            PDFSign ObjPDFsign = new PDFSign();
                            ObjPDFsign.DigitalSign(strPath, strSignFilePath, @"D:\Cert\OfficerLMO.pfx");

                            // The two requests below again pass intPKWMHeaderId, not the
                            // WMHeaderId used in the file names.
                            if (UploadFile(strSignFilePath, strFilePath, strSignFileName))
                            {
                                Agent.SMSLogGetByBPIdDocIdSMSNo(intBusinessProcessId, intPKWMHeaderId, CommonHardCodeFunctions.GetForMailType(), new EventHandler<SMSLogGetByBPIdDocIdSMSNoCompletedEventArgs>(SMSLogGetByBPIdDocIdSMSNoCompleted));

                                Agent.SMSLogGetByBPIdDocIdSMSNo(intBusinessProcessId, intPKWMHeaderId, CommonHardCodeFunctions.GetSMSForMailSentType(), new EventHandler<SMSLogGetByBPIdDocIdSMSNoCompletedEventArgs>(SMSLogGetByBPIdDocIdSMSNoCompleted));

                                DeleteFileFromLocation(strPath, strSignFilePath);


                            }
                        }

                        // Tank lorry licence, matched by its renewal or alteration code. It
                        // follows the same order: export, sign, upload, request logs, delete.
                        if (intBusinessProcessId == (int)FormCode.TankLorryRenewalBpId || intBusinessProcessId == (int)EnumValueMaping.FormCodeforAlteration.TankLorryFormBPIdforAlt)
                        {
                            rptTankLorryLicense objrptTankLorryLicense = new rptTankLorryLicense();


                            objrptTankLorryLicense.DataSource = this.objreturndbmlWMHeaderViewForReport;
                            String strCerttificateName = "WMCertificate_" + objreturndbmlWMHeaderViewForReport.objdbmlWMHeaderViewForReport.FirstOrDefault().BPId + "_" + Convert.ToString(objreturndbmlWMHeaderViewForReport.objdbmlWMHeaderViewForReport.FirstOrDefault().WMHeaderId) + "_1.pdf";
                            String strPath = "c:\\" + strCerttificateName;
                            String strSignFilePath = "c:\\WMCertificate_" + objreturndbmlWMHeaderViewForReport.objdbmlWMHeaderViewForReport.FirstOrDefault().BPId + "_" +
                                                    Convert.ToString(objreturndbmlWMHeaderViewForReport.objdbmlWMHeaderViewForReport.FirstOrDefault().WMHeaderId) + ".pdf";
                            String strSignFileName = "WMCertificate_" + objreturndbmlWMHeaderViewForReport.objdbmlWMHeaderViewForReport.FirstOrDefault().BPId + "_" +
                                                    Convert.ToString(objreturndbmlWMHeaderViewForReport.objdbmlWMHeaderViewForReport.FirstOrDefault().WMHeaderId) + ".pdf";

                            objrptTankLorryLicense.ExportToPdf(strPath);
                            String strFilePath = @"\MailAttachment\";
                            PDFSign ObjPDFsign = new PDFSign();
                            ObjPDFsign.DigitalSign(strPath, strSignFilePath, @"D:\Cert\OfficerLMO.pfx");

                            if (UploadFile(strSignFilePath, strFilePath, strSignFileName))
                            {
                                Agent.SMSLogGetByBPIdDocIdSMSNo(intBusinessProcessId, intPKWMHeaderId, CommonHardCodeFunctions.GetForMailType(), new EventHandler<SMSLogGetByBPIdDocIdSMSNoCompletedEventArgs>(SMSLogGetByBPIdDocIdSMSNoCompleted));

                                Agent.SMSLogGetByBPIdDocIdSMSNo(intBusinessProcessId, intPKWMHeaderId, CommonHardCodeFunctions.GetSMSForMailSentType(), new EventHandler<SMSLogGetByBPIdDocIdSMSNoCompletedEventArgs>(SMSLogGetByBPIdDocIdSMSNoCompleted));

                                DeleteFileFromLocation(strPath, strSignFilePath);


                            }
                        }

                        // Auto and taxi meter licence, the last of the checks. Because the checks
                        // are independent, reaching this one says nothing about whether an earlier
                        // branch ran.
                        if (intBusinessProcessId == (int)FormCode.AutoTaxiMeterRenewalBpId || intBusinessProcessId == (int)EnumValueMaping.FormCodeforAlteration.AutoTaxiMeterFormBPIdforAlt)
                        {
                            rptAutoandTaxiLicense objrptAutoandTaxiLicense = new rptAutoandTaxiLicense();



                            objrptAutoandTaxiLicense.DataSource = this.objreturndbmlWMHeaderViewForReport;
                            String strCerttificateName = "WMCertificate_" + objreturndbmlWMHeaderViewForReport.objdbmlWMHeaderViewForReport.FirstOrDefault().BPId + "_" + Convert.ToString(objreturndbmlWMHeaderViewForReport.objdbmlWMHeaderViewForReport.FirstOrDefault().WMHeaderId) + "_1.pdf";
                            String strPath = "c:\\" + strCerttificateName;
                            String strSignFilePath = "c:\\WMCertificate_" + objreturndbmlWMHeaderViewForReport.objdbmlWMHeaderViewForReport.FirstOrDefault().BPId + "_" +
                                                    Convert.ToString(objreturndbmlWMHeaderViewForReport.objdbmlWMHeaderViewForReport.FirstOrDefault().WMHeaderId) + ".pdf";
                            String strSignFileName = "WMCertificate_" + objreturndbmlWMHeaderViewForReport.objdbmlWMHeaderViewForReport.FirstOrDefault().BPId + "_" +
                                                    Convert.ToString(objreturndbmlWMHeaderViewForReport.objdbmlWMHeaderViewForReport.FirstOrDefault().WMHeaderId) + ".pdf";

                            objrptAutoandTaxiLicense.ExportToPdf(strPath);
                            String strFilePath = @"\MailAttachment\";
                            PDFSign ObjPDFsign = new PDFSign();
                            ObjPDFsign.DigitalSign(strPath, strSignFilePath, @"D:\Cert\OfficerLMO.pfx");

                            if (UploadFile(strSignFilePath, strFilePath, strSignFileName))
                            {
                                Agent.SMSLogGetByBPIdDocIdSMSNo(intBusinessProcessId, intPKWMHeaderId, CommonHardCodeFunctions.GetForMailType(), new EventHandler<SMSLogGetByBPIdDocIdSMSNoCompletedEventArgs>(SMSLogGetByBPIdDocIdSMSNoCompleted));

                                Agent.SMSLogGetByBPIdDocIdSMSNo(intBusinessProcessId, intPKWMHeaderId, CommonHardCodeFunctions.GetSMSForMailSentType(), new EventHandler<SMSLogGetByBPIdDocIdSMSNoCompletedEventArgs>(SMSLogGetByBPIdDocIdSMSNoCompleted));

                                // Cleanup for the last branch; after it the method returns with
                                // nothing left on drive C for this header.
                                DeleteFileFromLocation(strPath, strSignFilePath);


                            }
                        }
                    }
                }

                catch (Exception ex)
                {
                    // Reports the error in a message box with the assembly name, the declaring
                    // type name, this method's name and the exception message. The exception is
                    // not rethrown, so the caller carries on as if the call had completed.
                    ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
                }
            }

        }

        #endregion

    }
}

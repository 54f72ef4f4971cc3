/*
 * Fills a weights-and-measures header with applicant and firm details from an asynchronous
 * registration-number lookup, prints an acknowledgement report, and moves files by uploading a
 * local file over FTP and deleting local copies. The lookup completion handler loads prerequisite
 * data once through the IsLoadPreData flag. It then copies the first returned record into
 * rowWMHeader and binds the present and FPS addresses to the two address controls. The print
 * command acts only when the header has a document number. Upload and delete catch their own
 * exceptions and report them in message boxes, so callers get only a boolean or nothing.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Reflection;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Common;
using Common.SmartePDSService;
using System.IO;
using System.Security.Cryptography;
using Common.CustomControls;
 
namespace WnMModule.ViewModels.StampingandSealingRegistration
{
    public partial class WeightandMeasuresViewModel : VMbase, IConfirmNavigationRequest, INavigationAware
    {
        #region DealerManufecturerRepairerViewGetByApplicantRegNoCompleted

        private void DealerManufecturerRepairerViewGetByApplicantRegNoCompleted(object sender, DealerManufecturerRepairerViewGetByApplicantRegNoCompletedEventArgs e)
        {
            try
            {
                returndbmlDealerManufecturerRepairerView obj = e.Result;
                // A null result falls through to the else branch, which shows "No result from the
                // server." instead of reading the status.
                if (obj != null && obj.objdbmlStatus.StatusId == (int)EnumStatus.Success)
                {
                    // An empty record list leaves the header untouched and only shows "Record not
                    // found".
                    if (obj.objDealerManufecturerRepairerView.Count > 0 && obj != null)
                    {
                        // Clearing the flag right after loading keeps later successful lookups
                        // from calling LoadPreRequiredData again.
                        if (IsLoadPreData)
                        {
                            LoadPreRequiredData();
                            IsLoadPreData = false;
                        }

                        // Both address controls are flagged before their address rows are assigned
                        // below.
                        objucApplicantAddress.blnIsSearchedAddress = true;
                        objucFirmAddress.blnIsSearchedAddress = true;
                        // Only the first record is copied; FirstOrDefault cannot return null here
                        // because the count was checked above. PhoneNo takes the record's
                        // MobileNo.
                        rowWMHeader.ApplicantName = obj.objDealerManufecturerRepairerView.FirstOrDefault().ApplicantName;
                        rowWMHeader.ApplicantNameHindi = obj.objDealerManufecturerRepairerView.FirstOrDefault().ApplicantNameLL;
                        rowWMHeader.FirmName = obj.objDealerManufecturerRepairerView.FirstOrDefault().FirmName;
                        rowWMHeader.FirmNameHindi = obj.objDealerManufecturerRepairerView.FirstOrDefault().FirmNameHindi;
                        rowWMHeader.NatureOfBussinessId = obj.objDealerManufecturerRepairerView.FirstOrDefault().NatureOfBussinessId;
                        rowWMHeader.EmailId = obj.objDealerManufecturerRepairerView.FirstOrDefault().EmailId;
                        rowWMHeader.PhoneNo = obj.objDealerManufecturerRepairerView.FirstOrDefault().MobileNo;

                        // FirstOrDefault gives null when no address of that type exists, so the
                        // control then receives a null row.
                        objucApplicantAddress.objdbmlAddressRow = obj.objdbmlAddress.Where(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetPresentAddressTypeId()).FirstOrDefault();
                        objucFirmAddress.objdbmlAddressRow = obj.objdbmlAddress.Where(itm => itm.AddressTypePropId == CommonHardCodeFunctions.GetFPSAddressTypeId()).FirstOrDefault();
                    }
                    else
                    {
                        commonStatic.MessageBoxInformation("Record not found");
                    }
                }
                else
                {
                    // isBusy is cleared only on the failure and exception paths; the success path
                    // leaves it as it was.
                    isBusy = false;
                    commonStatic.MessageBoxError(obj != null ? obj.objdbmlStatus.Status : "No result from the server.");
                }
            }
            catch (Exception ex)
            {
                isBusy = false;
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
       #endregion DealerManufecturerRepairerViewGetByApplicantRegNoCompleted

        public bool EnablebtnbtnPrintAck
        {
            get
            {
                return _EnablebtnbtnPrintAck;
            }
            set
            {
                _EnablebtnbtnPrintAck = value;
                RaisePropertyChanged("EnablebtnbtnPrintAck");
            }
        }

        public ICommand cmdGetPrintAck
        {
            get;
            private set;
        }
        #region cmdGetPrintAck
        private void oncmdGetPrintAck(object obj)
        {
            try
            {
                // Without a header or a document number the command does nothing and shows no
                // message.
                if (rowWMHeader != null)
                {
                    if (rowWMHeader.DocumentNo != null)
                    {
                        // The report settings are loaded by header and BP id before the dialog is
                        // shown, so the viewer opens with this record's acknowledgement.
                        objucReportViewerView.ReportSettingGetByHeaderIdBPId("rptWMAcknowledgement", rowWMHeader.WMHeaderId, rowWMHeader.BPId);

                        objucReportViewerView.ShowHandlerDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }
        }
        #endregion cmdGetPrintAck


        /// <summary>
        /// Reads the whole local file into memory and sends it with the shared FTP server
        /// credentials. The remote name is a plain concatenation, so strFilePath needs its own
        /// trailing separator: "docs/" + "a.pdf" gives "docs/a.pdf". It returns false when an
        /// exception is caught.
        /// </summary>
        private bool UploadFile(string strLocalFilePath, string strFilePath, string strFileName)
        {
            bool blnIsUploaded = false;
            try
            {
               
                FTPAgent myFTPAgent = new FTPAgent();
                byte[] bytecreateimage = commonStatic.ReadBytes(strLocalFilePath);
                blnIsUploaded = myFTPAgent.UploadFileToFTPFromWEBCLIENT(SecurityInfoClient.StrFTPServer, SecurityInfoClient.StrFTPUserName, SecurityInfoClient.StrFTPUserPassword, bytecreateimage, strFilePath + strFileName);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, MethodBase.GetCurrentMethod().ReflectedType.Name.ToString(), MethodBase.GetCurrentMethod().Name, ex.Message.ToString());
            }

            return blnIsUploaded;
        }

        public void DeleteFileFromLocation(string FilePath, string FilePathDest)
        {
            try
            {
                // Each path is deleted only if it exists. If the first delete throws, the second
                // file is left in place.
                if (File.Exists(FilePath))
                {
                    File.Delete(FilePath);
                }
                if (File.Exists(FilePathDest))
                {
                    File.Delete(FilePathDest);
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("GetLogInInfo " + ex.ToString(), "Error");
            }
        }

    }

}

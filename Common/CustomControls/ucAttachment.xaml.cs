/*
 * Lets the user pick a document type of the business process and a local file. It uploads the
 * bytes by FTP with the settings from SecurityInfoClient, records the file through the service and
 * shows the returned list in the grid. One of the load methods must run first so that bpId is set,
 * and the host screen must set DocId before an upload is allowed.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;
using Microsoft.Win32;

namespace Common.CustomControls
{
    /// <summary>The files attached to a document: uploaded to the FTP server of the settings, recorded by the service.</summary>
    public partial class ucAttachment : UserControl
    {
        readonly MasterWCFagent agent = new MasterWCFagent();
        /// <summary>
        /// Set by both load methods; it goes into the uploaded file's path and into the inserted
        /// record.
        /// </summary>
        int bpId;

        public ucAttachment() { InitializeComponent(); }

        public bool EnabledControl { get { return pnlUpload.IsEnabled; } set { pnlUpload.IsEnabled = value; } }

        public int DocId { get; set; }

        /// <summary>The document types of the business process.</summary>
        public void LoadDocuments(int bpId)
        {
            this.bpId = bpId;
            // Asynchronous: the combo fills when the callback runs, not when this method returns.
            agent.DocumentTypeLinkGetByBusinessProcessId(bpId, (s, e) =>
            {
                if (e.Error != null) commonStatic.MessageBoxError(e.Error.Message);
                else cmbDocumentType.ItemsSource = e.Result.objdbmlDocTypeDocTypeLinkView;
            });
        }

        public void GetDocumentsByBPIdDocId(int bpId, int docId)
        {
            this.bpId = bpId;
            Show(agent.DocumentGetByBPIdDocId(bpId, docId));
        }

        public void ClearDocuments()
        {
            // Zero means no saved document, which blocks uploading until the host sets a DocId
            // again.
            DocId = 0;
            grdDocuments.ItemsSource = null;
        }

        void Show(returndbmlDocument result)
        {
            // The lookup and the insert both answer with the document list, so this one handler
            // refreshes the grid for both.
            if (result.objdbmlStatus.StatusId == (int)EnumStatus.Success) grdDocuments.ItemsSource = result.objdbmlDocument;
            else commonStatic.MessageBoxError(result.objdbmlStatus.Status);
        }

        void btnUpload_Click(object sender, RoutedEventArgs e)
        {
            var type = cmbDocumentType.SelectedItem as dbmlDocumentTypeDocumentTypeLinkView;
            if (DocId == 0 || type == null)
            {
                commonStatic.MessageBoxInformation("Save the document and select a document type first.");
                return;
            }
            var dialog = new OpenFileDialog();
            if (dialog.ShowDialog() != true) return;
            try
            {
                string fileName = Path.GetFileName(dialog.FileName);
                // Example: bpId 1191, DocId 7, type 3 and file a.pdf give
                // Documents/1191_7_3_a.pdf, so the same file and type uploaded twice get the same
                // path.
                string path = "Documents/" + bpId + "_" + DocId + "_" + type.DocumentTypeId + "_" + fileName;
                new FTPAgent().UploadFileToFTPFromWEBCLIENT(SecurityInfoClient.StrFTPServer, SecurityInfoClient.StrFTPUserName, SecurityInfoClient.StrFTPUserPassword, commonStatic.ReadBytes(dialog.FileName), path);
                Show(agent.DocumentInsert(new dbmlDocument { BPId = bpId, DocId = DocId, DocumentTypeId = type.DocumentTypeId, DocumentTypeName = type.DocumentTypeName, FileName = fileName, FilePath = path }));
            }
            catch (Exception ex)
            {
                commonStatic.MessageBoxError(ex.Message);
            }
        }
    }
}

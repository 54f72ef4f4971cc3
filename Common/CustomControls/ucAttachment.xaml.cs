using System.Windows.Controls;

namespace Common.CustomControls
{
    public partial class ucAttachment : UserControl
    {
        public ucAttachment() { InitializeComponent(); }

        public bool EnabledControl { get; set; }

        public int DocId { get; set; }

        public void LoadDocuments(int bpId) { }

        public void GetDocumentsByBPIdDocId(int bpId, int docId) { }

        public void ClearDocuments() { }
    }
}

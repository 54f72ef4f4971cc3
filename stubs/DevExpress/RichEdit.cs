// Stands in for DevExpress 13.1's DevExpress.Xpf.RichEdit: RichEditControl on WPF's RichTextBox.
using System.Windows.Controls;

namespace DevExpress.Xpf.RichEdit
{
    public class RichEditControl : RichTextBox { }
}

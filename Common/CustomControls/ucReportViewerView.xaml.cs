using System.Windows;
using System.Windows.Controls;

namespace Common.CustomControls
{
    public partial class ucReportViewerView : UserControl
    {
        public ucReportViewerView() { InitializeComponent(); }

        public void ReportSetting(string reportName, int id) { }

        public void ReportSettingGetByHeaderIdBPId(string reportName, int headerId, int bpId) { }

        public void ShowHandlerDialog() { Visibility = Visibility.Visible; }

        public void HideHandlerDialog() { Visibility = Visibility.Collapsed; }
    }
}

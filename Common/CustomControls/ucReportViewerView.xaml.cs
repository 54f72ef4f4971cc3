using System.Windows;
using System.Windows.Controls;
using DevExpress.XtraReports.UI;

namespace Common.CustomControls
{
    /// <summary>Shows a report by name for a record: what the report renderer makes of its name and keys.</summary>
    public partial class ucReportViewerView : UserControl
    {
        public ucReportViewerView() { InitializeComponent(); }

        public void ReportSetting(string reportName, int id) { Render(reportName, new { ReportName = reportName, Id = id }); }

        public void ReportSettingGetByHeaderIdBPId(string reportName, int headerId, int bpId) { Render(reportName, new { ReportName = reportName, HeaderId = headerId, BPId = bpId }); }

        void Render(string reportName, object keys)
        {
            txtReportName.Text = reportName;
            txtReport.Text = new XtraReport { DataSource = keys }.ToString();
        }

        public void ShowHandlerDialog() { Visibility = Visibility.Visible; }

        public void HideHandlerDialog() { Visibility = Visibility.Collapsed; }

        void btnClose_Click(object sender, RoutedEventArgs e) { HideHandlerDialog(); }
    }
}

using System.Windows;
using System.Windows.Controls;
using Common.ReportDevExp;
using DevExpress.XtraReports.UI;

namespace Common.CustomControls
{
    /// <summary>Shows a report by name for a record: what the report renderer makes of the record that the name and key load.</summary>
    public partial class ucReportViewerView : UserControl
    {
        public ucReportViewerView() { InitializeComponent(); }

        public void ReportSetting(string reportName, int id) { ReportRecord.Load(reportName, id, record => Render(reportName, record)); }

        /// <summary>The acknowledgement of a document: the header id names its record within the business process.</summary>
        public void ReportSettingGetByHeaderIdBPId(string reportName, int headerId, int bpId) { ReportSetting(reportName, headerId); }

        void Render(string reportName, object record)
        {
            txtReportName.Text = reportName;
            txtReport.Text = new XtraReport { DataSource = record }.ToString();
        }

        public void ShowHandlerDialog() { Visibility = Visibility.Visible; }

        public void HideHandlerDialog() { Visibility = Visibility.Collapsed; }

        void btnClose_Click(object sender, RoutedEventArgs e) { HideHandlerDialog(); }
    }
}

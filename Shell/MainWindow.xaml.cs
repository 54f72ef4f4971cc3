using System;
using System.Windows;
using System.Windows.Controls;
using Common;
using Common.SmartePDSService;
using Microsoft.Practices.Prism.Regions;

namespace Shell
{
    public partial class MainWindow : Window
    {
        readonly IRegionManager regionManager;

        public MainWindow(IRegionManager regionManager)
        {
            this.regionManager = regionManager;
            InitializeComponent();
            lstBusinessProcess.ItemsSource = commonStatic.dbmlBusinessProcessList;
        }

        /// <summary>Opens the screen of the chosen business process, with a stored document when its number is given.</summary>
        void BusinessProcess_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var process = lstBusinessProcess.SelectedItem as dbmlBusinessProcess;
            if (process == null) return;
            string target = process.ViewName + "?BusinessProcessId=" + process.BusinessProcessId;
            int docId; // the screens read DocId with Convert.ToInt32, which throws on other text
            if (int.TryParse(txtDocId.Text.Trim(), out docId)) target += "&DocId=" + docId;
            regionManager.RequestNavigate("MainRegion", new Uri(target, UriKind.Relative));
            // Cleared, so that the same process can be chosen again, as after its screen is closed.
            lstBusinessProcess.SelectedItem = null;
        }
    }
}

using System;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Common;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;

namespace WnMModule.ChildWindow
{
    public partial class cwDuplicateSearch : UserControl
    {
        UIElement _parent;
        bool _hideRequest;
        MasterWCFagent Agent = new MasterWCFagent();

        public cwDuplicateSearch() { InitializeComponent(); }

        public void SetParent(UIElement parent) { _parent = parent; }

        /// <summary>Lists the office's duplicate licences and blocks, as the other search windows do, until the window is hidden.</summary>
        public bool ShowHandlerDialog()
        {
            try
            {
                returndbmlWMDuplicateLicense result = Agent.WMDuplicateLicenseGetByOfficeId();
                if (result.objdbmlStatus.StatusId == 1) grdDPSearch.ItemsSource = result.objdbmlWMDuplicateLicense;
                else commonStatic.MessageBoxError(result.objdbmlStatus.Status);
            }
            catch (Exception exc)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, GetType().Name, MethodBase.GetCurrentMethod().Name, exc.Message);
            }
            Visibility = Visibility.Visible;
            _parent.IsEnabled = false;
            _hideRequest = false;
            while (!_hideRequest && !Dispatcher.HasShutdownStarted)
            {
                Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new ThreadStart(delegate { }));
                Thread.Sleep(20);
            }
            return true;
        }

        public void HideHandlerDialog()
        {
            _hideRequest = true;
            Visibility = Visibility.Collapsed;
            _parent.IsEnabled = true;
        }

        void BtnClose_Click(object sender, RoutedEventArgs e) { HideHandlerDialog(); }
    }
}

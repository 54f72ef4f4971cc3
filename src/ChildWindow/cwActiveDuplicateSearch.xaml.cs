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
    public partial class cwActiveDuplicateSearch : UserControl
    {
        UIElement _parent;
        bool _hideRequest;
        MasterWCFagent Agent = new MasterWCFagent();

        public cwActiveDuplicateSearch() { InitializeComponent(); }

        public void SetParent(UIElement parent) { _parent = parent; }

        /// <summary>Lists the office's active licences and blocks, as the other search windows do, until the window is hidden.</summary>
        public bool ShowHandlerDialog()
        {
            try
            {
                returndbmlWMHeaderSearchView result = Agent.WMHeaderSearchViewGetActiveByOfficeId();
                if (result.objdbmlStatus.StatusId == 1) grdActiveWnMSearch.ItemsSource = result.objdbmlWMHeaderSearchView;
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

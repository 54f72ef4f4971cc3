using System;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Common;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;

namespace WnMModule.ChildWindow
{
    /// <summary>The offence cases of the business process in the user's office; a double click on one opens it.</summary>
    public partial class cwOffenceSearchView : UserControl
    {
        public int BPId;
        UIElement _parent;
        bool _hideRequest;
        readonly MasterWCFagent Agent = new MasterWCFagent();

        public cwOffenceSearchView()
        {
            InitializeComponent();
        }

        public void SetParent(UIElement parent)
        {
            _parent = parent;
        }

        /// <summary>Loads the cases and, like the other search windows, keeps the caller waiting until the window is hidden.</summary>
        public void ShowHandlerDialog()
        {
            GetData();
            Visibility = Visibility.Visible;
            _parent.IsEnabled = false;
            _hideRequest = false;
            while (!_hideRequest && !Dispatcher.HasShutdownStarted && !Dispatcher.HasShutdownFinished)
            {
                Dispatcher.Invoke(DispatcherPriority.Background, new ThreadStart(delegate { }));
                Thread.Sleep(20);
            }
        }

        public void HideHandlerDialog()
        {
            _hideRequest = true;
            Visibility = Visibility.Collapsed;
            _parent.IsEnabled = true;
        }

        void GetData()
        {
            try
            {
                returndbmlOffenceSearchView result = Agent.OffenceSearchViewGetByBPIdOfficeId(BPId);
                grdOffenceSeach.ItemsSource = result.objdbmlOffenceSearchView;
                if (result.objdbmlStatus.StatusId != 1)
                    commonStatic.MessageBoxInformation(result.objdbmlStatus.Status);
            }
            catch (Exception ex)
            {
                ExceptionHandleClass.MessageBoxExceptionHandle(Assembly.GetExecutingAssembly().GetName().Name, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
            }
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            HideHandlerDialog();
        }
    }
}

/*
 * Sets up the weights and measures screen. Both search windows get grdMain as parent and a data
 * service client from one agent. A string message from the view model can move focus to the
 * applicant name, and navigation confirmations are answered by a Yes/No box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Common.ServiceAgent.MasterWCFAgent;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using WnMModule.ViewModels.StampingandSealingRegistration;

namespace WnMModule.Views.WeightandMeasuresViews
{
    public partial class WeightandMeasuresView : UserControl
    {
        IInteractionRequest navigationRequest;

        public WeightandMeasuresView()
        {
            InitializeComponent();
            var agent = new MasterWCFagent();
            cwWnMSearch.SetParent(grdMain);
            cwWnMSearch.DSClient = agent.GetDataServiceClient();
            cwActiveWnMSearch.SetParent(grdMain);
            cwActiveWnMSearch.DSClient = agent.GetDataServiceClient();
            Messenger.Default.Register<string>(this, "WeightandMeasuresViewModel", field =>
            {
                // Focus is posted at Input priority rather than set at once, so it runs after
                // pending binding and rendering work. Any other field name is ignored.
                if (field == "ApplicantName") Dispatcher.BeginInvoke(new Action(() => txtApplicantName.Focus()), DispatcherPriority.Input);
            });
            DataContextChanged += (s, e) =>
            {
                var model = e.NewValue as WeightandMeasuresViewModel;
                // Subscribes only when the request differs from the one already hooked, so setting
                // the same view model again adds no second prompt.
                if (model == null || model.NavigationInteractionRequest == navigationRequest) return;
                navigationRequest = model.NavigationInteractionRequest;
                navigationRequest.Raised += (o, request) =>
                {
                    ((Confirmation)request.Context).Confirmed = MessageBox.Show(Convert.ToString(request.Context.Content), request.Context.Title, MessageBoxButton.YesNo) == MessageBoxResult.Yes;
                    // Callback runs after Confirmed is set. Convert.ToString above turns a null
                    // Content into an empty message instead of throwing.
                    request.Callback();
                };
            };
        }
    }
}

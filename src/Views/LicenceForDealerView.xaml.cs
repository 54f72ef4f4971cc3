/*
 * Ties the dealer licence screen to its view model. Both dealer search windows disable grdMain
 * while open. Strings sent under the LicenceForDealerViewModel token focus the element of that
 * name, and the view model's navigation confirmations get a Yes/No box.
 */
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using WnMModule.ViewModels;

namespace WnMModule.Views
{
    /// <summary>The dealer licence screen: the search windows cover its content, and the view model asks it to focus fields by name.</summary>
    public partial class LicenceForDealerView : UserControl
    {
        public LicenceForDealerView()
        {
            InitializeComponent();
            cwDealerSearch.SetParent(grdMain);
            cwActiveDealerSearch.SetParent(grdMain);
            // If FindName finds nothing, or finds something that is not a UIElement, the ?. skips
            // the focus instead of throwing.
            Messenger.Default.Register<string>(this, "LicenceForDealerViewModel", name => (FindName(name) as UIElement)?.Focus());
            DataContextChanged += (s, e) =>
            {
                // The handler moves with the DataContext, so only the current view model's
                // requests prompt here, and each request prompts once.
                if (e.OldValue is LicenceForDealerViewModel) ((LicenceForDealerViewModel)e.OldValue).NavigationInteractionRequest.Raised -= ConfirmNavigation;
                if (e.NewValue is LicenceForDealerViewModel) ((LicenceForDealerViewModel)e.NewValue).NavigationInteractionRequest.Raised += ConfirmNavigation;
            };
        }

        void ConfirmNavigation(object sender, InteractionRequestedEventArgs e)
        {
            var confirmation = (Confirmation)e.Context;
            // Content must not be null, since ToString is called on it. Yes sets Confirmed to true
            // and No sets it to false.
            confirmation.Confirmed = MessageBox.Show(confirmation.Content.ToString(), confirmation.Title, MessageBoxButton.YesNo) == MessageBoxResult.Yes;
            e.Callback();
        }
    }
}

/*
 * Answers the receipt view model's navigation confirmations with a Yes/No message box. The handler
 * follows whichever TemporaryReceiptViewModel becomes the DataContext and leaves the one it
 * replaces.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using WnMModule.ViewModels;

namespace WnMModule.Views
{
    public partial class TemporaryReceiptView : UserControl
    {
        public TemporaryReceiptView()
        {
            InitializeComponent();
            DataContextChanged += (s, e) =>
            {
                if (e.OldValue is TemporaryReceiptViewModel) ((TemporaryReceiptViewModel)e.OldValue).NavigationInteractionRequest.Raised -= ConfirmNavigation;
                if (e.NewValue is TemporaryReceiptViewModel) ((TemporaryReceiptViewModel)e.NewValue).NavigationInteractionRequest.Raised += ConfirmNavigation;
            };
        }

        void ConfirmNavigation(object sender, InteractionRequestedEventArgs e)
        {
            var confirmation = (Confirmation)e.Context;
            // Only Yes confirms. The Content must be set, since ToString is called on it, and
            // Callback then returns the answer to the view model.
            confirmation.Confirmed = MessageBox.Show(confirmation.Content.ToString(), confirmation.Title, MessageBoxButton.YesNo) == MessageBoxResult.Yes;
            e.Callback();
        }
    }
}

/*
 * Ties the screen to its view model. Both search windows disable MainPanel while open, and the
 * view model's navigation confirmation is answered with a Yes/No message box.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using WnMModule.ViewModels;

namespace WnMModule.Views
{
    /// <summary>The duplicate licence screen: the search windows cover its content while shown.</summary>
    public partial class DuplicateLicenseView : UserControl
    {
        public DuplicateLicenseView()
        {
            InitializeComponent();
            cwActiveSearch.SetParent(MainPanel);
            cwSearch.SetParent(MainPanel);
            DataContextChanged += (s, e) =>
            {
                // Unhooking the old view model first keeps one handler per view model, so a
                // replaced DataContext no longer prompts through this view.
                if (e.OldValue is DuplicateLicenseViewModel) ((DuplicateLicenseViewModel)e.OldValue).NavigationInteractionRequest.Raised -= ConfirmNavigation;
                if (e.NewValue is DuplicateLicenseViewModel) ((DuplicateLicenseViewModel)e.NewValue).NavigationInteractionRequest.Raised += ConfirmNavigation;
            };
        }

        void ConfirmNavigation(object sender, InteractionRequestedEventArgs e)
        {
            var confirmation = (Confirmation)e.Context;
            confirmation.Confirmed = MessageBox.Show(confirmation.Content.ToString(), confirmation.Title, MessageBoxButton.YesNo) == MessageBoxResult.Yes;
            // Callback must run after Confirmed is set, because it hands the answer back to the
            // view model.
            e.Callback();
        }
    }
}

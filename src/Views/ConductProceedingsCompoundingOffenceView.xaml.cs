/*
 * Offence compounding screen: the offence search disables grdMain while open, and strings sent
 * under this view's token focus the element of that name.
 */
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Messaging;

namespace WnMModule.Views
{
    public partial class ConductProceedingsCompoundingOffenceView : UserControl
    {
        public ConductProceedingsCompoundingOffenceView()
        {
            InitializeComponent();
            cwOffenceSearch.SetParent(grdMain);
            Messenger.Default.Register<string>(this, "ConductProceedingsCompoundingOffenceView", name => (FindName(name) as UIElement)?.Focus());
        }
    }
}

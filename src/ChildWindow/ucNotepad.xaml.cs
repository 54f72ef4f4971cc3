/*
 * User control whose constructor builds its XAML-declared content and adds nothing more.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using DevExpress.Xpf.RichEdit;

namespace WnMModule.ChildWindow {
    public partial class ucNotepad : UserControl {
        public ucNotepad() {
            // Builds the XAML-declared elements; named element fields stay null until this runs.
            InitializeComponent();
          
        }

       
    }
}

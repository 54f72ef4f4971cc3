using System.Windows.Controls;
using Common.SmartePDSService;

namespace Common.CustomControls
{
    public partial class ucPresentAddress : UserControl
    {
        public ucPresentAddress() { InitializeComponent(); }

        public dbmlAddress objdbmlAddressRow { get; set; }

        public bool EnabledControl { get; set; }

        public bool blnIsSearchedAddress { get; set; }

        public void LoadData() { }
    }
}

using System.Linq;
using System.Windows.Controls;
using Common.ServiceAgent.MasterWCFAgent;
using Common.SmartePDSService;

namespace Common.CustomControls
{
    /// <summary>The fields of an address row, with districts, tehsils and villages of the user's state to choose from.</summary>
    public partial class ucPresentAddress : UserControl
    {
        returndbmlAddressMasters masters;
        dbmlAddress row;

        public ucPresentAddress() { InitializeComponent(); }

        public dbmlAddress objdbmlAddressRow
        {
            get { return row; }
            set
            {
                row = value;
                // The row is detached while the lists change, so that no list change writes into it.
                LayoutRoot.DataContext = null;
                FillTehsils(row == null ? null : row.DistrictId);
                FillVillages(row == null ? null : row.TehsilId);
                LayoutRoot.DataContext = row;
            }
        }

        public bool EnabledControl { get { return LayoutRoot.IsEnabled; } set { LayoutRoot.IsEnabled = value; } }

        /// <summary>The row is a stored one: a selection that is not the user's own pick from the list keeps the places below it.</summary>
        public bool blnIsSearchedAddress { get; set; }

        /// <summary>Loads the places of the signed-in user's state.</summary>
        public void LoadData()
        {
            masters = new MasterWCFagent().AddressMastersGetByStateId(SecurityInfoClient.StateId);
            cmbDistrict.ItemsSource = masters.objdbmlDistrict;
            objdbmlAddressRow = row;
        }

        void FillTehsils(int? districtId) { cmbTehsil.ItemsSource = masters == null ? null : masters.objdbmlTehsil.Where(t => t.DistrictId == districtId).ToList(); }

        void FillVillages(int? tehsilId) { cmbVillageTown.ItemsSource = masters == null ? null : masters.objdbmlVillageTown.Where(v => v.TehsilId == tehsilId).ToList(); }

        // A pick from the open list is the user's even on a stored row, which the dealer and packer screens edit with the flag still set.
        bool ChosenByUser(ComboBox box) { return row != null && (box.IsDropDownOpen || !blnIsSearchedAddress && box.IsKeyboardFocusWithin); }

        void cmbDistrict_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!ChosenByUser(cmbDistrict)) return;
            row.TehsilId = null;
            row.VillageTownId = null;
            FillTehsils((int?)cmbDistrict.SelectedValue);
            FillVillages(null);
        }

        void cmbTehsil_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!ChosenByUser(cmbTehsil)) return;
            row.VillageTownId = null;
            FillVillages((int?)cmbTehsil.SelectedValue);
        }
    }
}

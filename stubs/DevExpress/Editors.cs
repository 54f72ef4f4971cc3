// Stands in for DevExpress 13.1's DevExpress.Xpf.Editors: TextEdit, DateEdit, ComboBoxEdit and CheckEdit on WPF's TextBox, DatePicker, ComboBox and CheckBox, and the column settings of DevExpress.Xpf.Editors.Settings.
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace DevExpress.Xpf.Editors
{
    public enum MaskType { None, Simple, Regular, RegEx, Numeric, DateTime, DateTimeAdvancingCaret }

    public class TextEdit : TextBox, IValueConverter
    {
        public static readonly DependencyProperty EditValueProperty = DependencyProperty.Register("EditValue", typeof(object), typeof(TextEdit),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty NullTextProperty = DependencyProperty.Register("NullText", typeof(string), typeof(TextEdit),
            new PropertyMetadata(null, (d, e) => ((TextEdit)d).ToolTip = e.NewValue));
        public static readonly DependencyProperty MaskProperty = DependencyProperty.Register("Mask", typeof(string), typeof(TextEdit));
        public static readonly DependencyProperty MaskTypeProperty = DependencyProperty.Register("MaskType", typeof(MaskType), typeof(TextEdit));

        // Text and EditValue are one value: empty text is a null EditValue.
        public TextEdit()
        {
            SetBinding(TextProperty, new Binding("EditValue") { Source = this, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged, Converter = this });
        }

        // While the user types, a value that comes back converted (12 for "12.", a date for "10:30") leaves the text as typed.
        object IValueConverter.Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) return "";
            try { if (IsKeyboardFocused && Equals(System.Convert.ChangeType(Text, value.GetType(), culture), value)) return Text; }
            catch (System.Exception) { }
            return System.Convert.ToString(value, culture);
        }

        object IValueConverter.ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return (string)value == "" ? null : value;
        }
        public object EditValue { get => GetValue(EditValueProperty); set => SetValue(EditValueProperty, value); }
        public string NullText { get => (string)GetValue(NullTextProperty); set => SetValue(NullTextProperty, value); }
        public string Mask { get => (string)GetValue(MaskProperty); set => SetValue(MaskProperty, value); }
        public MaskType MaskType { get => (MaskType)GetValue(MaskTypeProperty); set => SetValue(MaskTypeProperty, value); }

        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            if (MaskType == MaskType.Numeric && e.Text.Any(c => !char.IsDigit(c) && c != '.' && c != '-')) e.Handled = true;
            base.OnPreviewTextInput(e);
        }
    }

    // DisplayFormatString is kept but not applied: the DatePicker shows dates in its culture's short format.
    public class DateEdit : DatePicker
    {
        public static readonly DependencyProperty EditValueProperty = DependencyProperty.Register("EditValue", typeof(object), typeof(DateEdit),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty DisplayFormatStringProperty = DependencyProperty.Register("DisplayFormatString", typeof(string), typeof(DateEdit));

        public DateEdit()
        {
            SetBinding(SelectedDateProperty, new Binding("EditValue") { Source = this, Mode = BindingMode.TwoWay });
        }
        public object EditValue { get => GetValue(EditValueProperty); set => SetValue(EditValueProperty, value); }
        public string DisplayFormatString { get => (string)GetValue(DisplayFormatStringProperty); set => SetValue(DisplayFormatStringProperty, value); }
    }

    // EditValue is the selected item's ValueMember, or the item itself without one. Like the DevExpress editor, it
    // keeps its value while the items are cleared or replaced (a reloaded list, a view losing its model), and the
    // item of that value is selected again when it is among the new items.
    public class ComboBoxEdit : ComboBox
    {
        public static readonly DependencyProperty EditValueProperty = DependencyProperty.Register("EditValue", typeof(object), typeof(ComboBoxEdit),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public ComboBoxEdit()
        {
            SetBinding(SelectedValueProperty, new Binding("EditValue") { Source = this, Mode = BindingMode.OneWay });
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            if (SelectedItem != null) SetCurrentValue(EditValueProperty, SelectedValue);
        }

        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
            if (SelectedItem == null && EditValue != null) SetCurrentValue(SelectedValueProperty, EditValue);
        }
        public object EditValue { get => GetValue(EditValueProperty); set => SetValue(EditValueProperty, value); }
        public string DisplayMember { get => DisplayMemberPath; set => DisplayMemberPath = value; }
        public string ValueMember { get => SelectedValuePath; set => SelectedValuePath = value; }
    }

    public class CheckEdit : CheckBox { }
}

namespace DevExpress.Xpf.Editors.Settings
{
    // The editor of a grid column; the column owns it as a logical child so its bindings see the grid's DataContext.
    public abstract class BaseEditSettings : FrameworkContentElement
    {
        internal virtual DataGridColumn CreateColumn(string fieldName) => new DataGridTextColumn { Binding = new Binding(fieldName) };
    }

    public class CheckEditSettings : BaseEditSettings
    {
        internal override DataGridColumn CreateColumn(string fieldName) => new DataGridCheckBoxColumn { Binding = new Binding(fieldName) };
    }

    public class ComboBoxEditSettings : BaseEditSettings
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(ComboBoxEditSettings),
            new PropertyMetadata(null, (d, e) => { var c = ((ComboBoxEditSettings)d).column; if (c != null) c.ItemsSource = (IEnumerable)e.NewValue; }));
        DataGridComboBoxColumn column;
        string fieldName, displayMember, valueMember;

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        // XAML gives the column its settings before it sets their members, so the column takes them when they come.
        public string DisplayMember { get => displayMember; set { displayMember = value; Bind(); } }
        public string ValueMember { get => valueMember; set { valueMember = value; Bind(); } }

        internal override DataGridColumn CreateColumn(string fieldName)
        {
            this.fieldName = fieldName;
            column = new DataGridComboBoxColumn { ItemsSource = ItemsSource };
            Bind();
            return column;
        }

        void Bind()
        {
            if (column == null) return;
            column.DisplayMemberPath = DisplayMember;
            column.SelectedValuePath = ValueMember;
            column.SelectedItemBinding = string.IsNullOrEmpty(ValueMember) ? new Binding(fieldName) : null;
            column.SelectedValueBinding = string.IsNullOrEmpty(ValueMember) ? null : new Binding(fieldName);
        }
    }
}

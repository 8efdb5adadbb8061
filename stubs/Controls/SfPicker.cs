// Stand-in for the outside picker control SfPicker, which no registry serves: a Xamarin.Forms.Picker,
// which keeps the items, SelectedIndex and SelectedItem in step, with the dialog's open state, header,
// footer and appearance properties.
using Xamarin.Forms;

namespace Syncfusion.SfPicker.XForms
{
    /// <summary>
    /// How the picker is shown.
    /// </summary>
    public enum PickerMode
    {
        /// <summary>
        /// Shown in the layout.
        /// </summary>
        Default,

        /// <summary>
        /// Shown as a dialog while <see cref="SfPicker.IsOpen"/> is true.
        /// </summary>
        Dialog,
    }

    /// <summary>
    /// A picker of one column of items, with a header and a footer.
    /// </summary>
    public class SfPicker : Picker
    {
        /// <summary>
        /// Gets or sets a value indicating whether the dialog is open.
        /// </summary>
        public bool IsOpen { get; set; }

        /// <summary>
        /// Gets or sets how the picker is shown.
        /// </summary>
        public PickerMode PickerMode { get; set; }

        /// <summary>
        /// Gets or sets the header's text.
        /// </summary>
        public string HeaderText { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the footer is shown.
        /// </summary>
        public bool ShowFooter { get; set; }

        /// <summary>
        /// Gets or sets the view shown as the footer.
        /// </summary>
        public View FooterView { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the column header is shown.
        /// </summary>
        public bool ShowColumnHeader { get; set; }

        /// <summary>
        /// Gets or sets the width of the picker.
        /// </summary>
        public double PickerWidth { get; set; }

        /// <summary>
        /// Gets or sets the header's background colour.
        /// </summary>
        public Color HeaderBackgroundColor { get; set; }

        /// <summary>
        /// Gets or sets the header's text colour.
        /// </summary>
        public Color HeaderTextColor { get; set; }

        /// <summary>
        /// Gets or sets the border colour.
        /// </summary>
        public Color BorderColor { get; set; }

        /// <summary>
        /// Gets or sets the OK button's background colour.
        /// </summary>
        public Color OKButtonBackgroundColor { get; set; }

        /// <summary>
        /// Gets or sets the OK button's text colour.
        /// </summary>
        public Color OKButtonTextColor { get; set; }

        /// <summary>
        /// Gets or sets the cancel button's background colour.
        /// </summary>
        public Color CancelButtonBackgroundColor { get; set; }

        /// <summary>
        /// Gets or sets the cancel button's text colour.
        /// </summary>
        public Color CancelButtonTextColor { get; set; }

        /// <summary>
        /// Gets or sets the selected item's text colour.
        /// </summary>
        public Color SelectedItemTextColor { get; set; }

        /// <summary>
        /// Gets or sets the text colour of the other items.
        /// </summary>
        public Color UnSelectedItemTextColor { get; set; }

        /// <summary>
        /// Gets or sets the background colour of the selection.
        /// </summary>
        public Color SelectionBackgroundColor { get; set; }

        /// <summary>
        /// Gets or sets the selected item's font size.
        /// </summary>
        public double SelectedItemFontSize { get; set; }

        /// <summary>
        /// Gets or sets the font size of the other items.
        /// </summary>
        public double UnSelectedItemFontSize { get; set; }
    }
}

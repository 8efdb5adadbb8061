// Stand-in for the outside combo box control SfComboBox, which no registry serves: a
// Xamarin.Forms.Picker, which keeps the items, SelectedIndex and SelectedItem in step, with the combo
// box's events and appearance properties.
using System;
using System.Collections;
using Xamarin.Forms;

namespace Syncfusion.XForms.ComboBox
{
    /// <summary>
    /// Data of the <see cref="SfComboBox.SelectionChanged"/> event.
    /// </summary>
    public class SelectionChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the item that is now selected.
        /// </summary>
        public object Value { get; set; }
    }

    /// <summary>
    /// A drop-down list over <see cref="ComboBoxSource"/> or <see cref="DataSource"/>.
    /// </summary>
    public class SfComboBox : Picker
    {
        private bool isDropDownOpen;

        /// <summary>
        /// Initializes a new instance of the <see cref="SfComboBox"/> class.
        /// </summary>
        public SfComboBox()
        {
            // The picker raises SelectedIndexChanged only when the index really changes.
            this.SelectedIndexChanged += (sender, e) => this.SelectionChanged?.Invoke(this, new SelectionChangedEventArgs { Value = this.SelectedItem });
        }

        /// <summary>
        /// Occurs when the selection changes.
        /// </summary>
        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        /// <summary>
        /// Occurs when the drop-down opens.
        /// </summary>
        public event EventHandler DropDownOpen;

        /// <summary>
        /// Gets or sets the items as a plain list.
        /// </summary>
        public IList ComboBoxSource
        {
            get { return this.ItemsSource; }
            set { this.ItemsSource = value; }
        }

        /// <summary>
        /// Gets or sets the items as data objects, shown through <see cref="DisplayMemberPath"/>.
        /// </summary>
        public IList DataSource
        {
            get { return this.ItemsSource; }
            set { this.ItemsSource = value; }
        }

        /// <summary>
        /// Gets or sets the member of a data object that is shown for it.
        /// </summary>
        public string DisplayMemberPath
        {
            get { return (this.ItemDisplayBinding as Binding)?.Path; }
            set { this.ItemDisplayBinding = new Binding(value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the drop-down is open; opening it raises
        /// <see cref="DropDownOpen"/>.
        /// </summary>
        public bool IsDropDownOpen
        {
            get
            {
                return this.isDropDownOpen;
            }

            set
            {
                var opened = value && !this.isDropDownOpen;
                this.isDropDownOpen = value;
                if (opened)
                {
                    this.DropDownOpen?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets the text shown in the edit box.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Gets or sets the template of a drop-down item.
        /// </summary>
        public DataTemplate ItemTemplate { get; set; }

        /// <summary>
        /// Gets or sets the corner radius of the drop-down.
        /// </summary>
        public double DropDownCornerRadius { get; set; }

        /// <summary>
        /// Gets or sets the size of the edit box's text.
        /// </summary>
        public double TextSize { get; set; }

        /// <summary>
        /// Gets or sets the background colour of the drop-down.
        /// </summary>
        public Color DropDownBackgroundColor { get; set; }

        /// <summary>
        /// Gets or sets the colour of the selected drop-down item.
        /// </summary>
        public Color SelectedDropDownItemColor { get; set; }

        /// <summary>
        /// Gets or sets the width of the drop-down.
        /// </summary>
        public double DropDownWidth { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the selected item is listed in the drop-down.
        /// </summary>
        public bool IsSelectedItemsVisibleInDropDown { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the edit box has a border.
        /// </summary>
        public bool ShowBorder { get; set; }
    }
}

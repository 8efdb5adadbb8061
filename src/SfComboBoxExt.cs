/*
 * Toolbar item holding a combo box with 5-unit side margins. SfToolbar shows this combo box only
 * on UWP and uses the base button elsewhere.
 */
using Xamarin.Forms;

namespace Syncfusion.XForms.RichTextEditor
{
    internal class SfComboBoxExt : SfToolbarItem
    {
        internal SfComboBoxExt()
            :base()
        {
            this.ComboBox = new Syncfusion.XForms.ComboBox.SfComboBox() { Margin = new Thickness(5, 0, 5, 0) };
        }

        internal Syncfusion.XForms.ComboBox.SfComboBox comboBox;
        internal Syncfusion.XForms.ComboBox.SfComboBox ComboBox
        {
            get { return comboBox; }
            set { comboBox = value; }
        }
    }
}

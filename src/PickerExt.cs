/*
 * Toolbar item that holds a picker control; SfToolbar adds this picker to its children instead of
 * the inherited base button.
 */
using Xamarin.Forms;

namespace Syncfusion.XForms.RichTextEditor
{
    internal class PickerExt:SfToolbarItem
    {
        const int pickerHeight = 56;

        internal PickerExt()
            :base()
        {
            Picker = new SfPicker.XForms.SfPicker();
        }

        internal Syncfusion.SfPicker.XForms.SfPicker picker;
        internal Syncfusion.SfPicker.XForms.SfPicker Picker
        {
            get { return picker; }
            set { picker = value; }
        }
    }
}

using System.Collections.ObjectModel;

namespace Syncfusion.XForms.RichTextEditor
{
    /// <summary>
    /// Observable list so SfToolbar can react when items are added.
    /// </summary>
    internal class SfToolbarItemCollection : ObservableCollection<SfToolbarItem>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SfToolbarItemCollection"/> class.
        /// </summary>
        public SfToolbarItemCollection()
        {
        }
    }
}

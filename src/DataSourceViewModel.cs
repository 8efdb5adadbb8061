/*
 * Builds the fixed list of four alignment choices, each pairing an icon glyph string with its
 * caption, exposed as an observable collection.
 */
using System.Collections.ObjectModel;

namespace Syncfusion.XForms.RichTextEditor
{
    class DataSourceViewModel
    {
        private const string LeftAlignment = "\uE704";

        private const string RightAlignment = "\uE706";
        
        private const string CenterAlignment = "\uE70C";

        private const string Justify = "\uE701";

        public DataSourceViewModel()
        {
            // Items are ordered Left, Center, Right, Justify, which is not the order the constants
            // are declared in; each item's position follows this list.
            DataCollection = new ObservableCollection<AlignmentButtonDataSource>()
            {
                new AlignmentButtonDataSource() { IconText = LeftAlignment, Text = "Align Left"},
                new AlignmentButtonDataSource() { IconText = CenterAlignment, Text = "Align Center"},
                new AlignmentButtonDataSource() { IconText = RightAlignment, Text = "Align Right"},
                new AlignmentButtonDataSource() { IconText = Justify, Text = "Justify"},
            };
        }

        public ObservableCollection<AlignmentButtonDataSource> DataCollection { get; set; }
    }
}

/*
 * Pairs an icon glyph string with its caption for one alignment choice.
 */
namespace Syncfusion.XForms.RichTextEditor
{
    class AlignmentButtonDataSource
    {
        public string IconText { get; set; }

        public string Text { get; set; }

    }
}

namespace Syncfusion.XForms.RichTextEditor
{
    /// <summary>
    /// The paragraph formats, in the order of the paragraph list.
    /// </summary>
    public enum ParagraphFormat
    {
        /// <summary>
        /// Heading of level 1.
        /// </summary>
        Heading1,

        /// <summary>
        /// Heading of level 2.
        /// </summary>
        Heading2,

        /// <summary>
        /// Heading of level 3.
        /// </summary>
        Heading3,

        /// <summary>
        /// Heading of level 4.
        /// </summary>
        Heading4,

        /// <summary>
        /// Code block.
        /// </summary>
        Code,

        /// <summary>
        /// Quotation.
        /// </summary>
        Quotation,

        /// <summary>
        /// Plain paragraph.
        /// </summary>
        Paragraph,
    }
}

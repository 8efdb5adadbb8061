using System;

namespace Syncfusion.XForms.RichTextEditor
{
    /// <summary>
    /// The items that the toolbar can show; flags combine to choose several.
    /// </summary>
    [Flags]
    public enum ToolbarOptions
    {
        /// <summary>
        /// The bold button.
        /// </summary>
        Bold = 1,

        /// <summary>
        /// The italic button.
        /// </summary>
        Italic = 2,

        /// <summary>
        /// The underline button.
        /// </summary>
        Underline = 4,

        /// <summary>
        /// The font colour button.
        /// </summary>
        FontColor = 8,

        /// <summary>
        /// The highlight colour button.
        /// </summary>
        HighlightColor = 16,

        /// <summary>
        /// The font size item.
        /// </summary>
        FontSize = 32,

        /// <summary>
        /// The paragraph format item.
        /// </summary>
        ParagraphFormat = 64,

        /// <summary>
        /// The bullet list button.
        /// </summary>
        BulletList = 128,

        /// <summary>
        /// The numbered list button.
        /// </summary>
        NumberList = 256,

        /// <summary>
        /// The alignment item.
        /// </summary>
        Alignment = 512,

        /// <summary>
        /// The increase indent button.
        /// </summary>
        IncreaseIndent = 1024,

        /// <summary>
        /// The decrease indent button.
        /// </summary>
        DecreaseIndent = 2048,

        /// <summary>
        /// The clear format button.
        /// </summary>
        ClearFormat = 4096,

        /// <summary>
        /// Every item.
        /// </summary>
        All = Bold | Italic | Underline | FontColor | HighlightColor | FontSize | ParagraphFormat | BulletList | NumberList | Alignment | IncreaseIndent | DecreaseIndent | ClearFormat,
    }
}

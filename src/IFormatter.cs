namespace Syncfusion.XForms.RichTextEditor
{
    /// <summary>
    /// The formatting commands that each platform carries out on its native editor; the first
    /// argument is the native object behind <see cref="SfRichTextEditorView"/>.
    /// </summary>
    public interface IFormatter
    {
        /// <summary>
        /// Loads the content into the editor.
        /// </summary>
        void LoadData(object nativeObject, string data);

        /// <summary>
        /// Toggles bold.
        /// </summary>
        void ToggleBold(object nativeObject);

        /// <summary>
        /// Toggles underline.
        /// </summary>
        void ToggleUnderline(object nativeObject);

        /// <summary>
        /// Toggles italic.
        /// </summary>
        void ToggleItalic(object nativeObject);

        /// <summary>
        /// Toggles the numbered list.
        /// </summary>
        void ToggleNumberedList(object nativeObject);

        /// <summary>
        /// Toggles the bullet list.
        /// </summary>
        void ToggleBulletList(object nativeObject);

        /// <summary>
        /// Sets the paragraph format: h1 to h4, p, code or blockquote.
        /// </summary>
        void SetParagraphFormat(object nativeObject, string format);

        /// <summary>
        /// Clears the formatting.
        /// </summary>
        void ClearFormat(object nativeObject);

        /// <summary>
        /// Sets the font size, for example "18pt".
        /// </summary>
        void SetFontSize(object nativeObject, string fontSize);

        /// <summary>
        /// Sets the font colour, as "#RRGGBB".
        /// </summary>
        void SetFontColor(object nativeObject, string fontColor);

        /// <summary>
        /// Sets the highlight colour, as "#RRGGBB".
        /// </summary>
        void HighlightColor(object nativeObject, string color);

        /// <summary>
        /// Aligns to the left.
        /// </summary>
        void AlignLeft(object nativeObject);

        /// <summary>
        /// Aligns to the centre.
        /// </summary>
        void AlignCenter(object nativeObject);

        /// <summary>
        /// Aligns to the right.
        /// </summary>
        void AlignRight(object nativeObject);

        /// <summary>
        /// Justifies.
        /// </summary>
        void AlignFull(object nativeObject);

        /// <summary>
        /// Increases the indent by one level.
        /// </summary>
        void IncreaseIndent(object nativeObject);

        /// <summary>
        /// Decreases the indent by one level.
        /// </summary>
        void DecreaseIndent(object nativeObject);
    }
}

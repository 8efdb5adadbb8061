// Stand-in for the native web view, with the editor's page in it, that each platform's renderer
// puts behind SfRichTextEditorView, and for the platform's IFormatter that sends the formatting
// commands to it. It keeps the content and the formatting at the caret, changes them as each
// command does, and reports them back as the page does: the format as JSON through the view's
// InvokeAction, the content through the editor's RawString, HtmlString and Text and TextChanged.
// Type and Select stand in for the person at the device.
using System;
using System.Globalization;
using System.Text.Json;
using System.Text.RegularExpressions;
using Syncfusion.XForms.RichTextEditor;

namespace StubPlatform
{
    /// <summary>
    /// The native editor behind one <see cref="SfRichTextEditorView"/>.
    /// </summary>
    public class NativeRichTextEditor
    {
        private const string DefaultFontColor = "rgb(51, 51, 51)";

        private const string DefaultBackgroundColor = "rgb(255, 255, 254)";

        private const string DefaultFontSize = "12pt";

        private readonly SfRichTextEditorView view;

        /// <summary>
        /// The page's HTML as last reported, so that a change of it is reported once.
        /// </summary>
        private string reportedHtml;

        /// <summary>
        /// Initializes a new instance of the <see cref="NativeRichTextEditor"/> class.
        /// </summary>
        /// <param name="view">The view that the native editor stands behind.</param>
        public NativeRichTextEditor(SfRichTextEditorView view)
        {
            this.view = view;
            this.Reset(string.Empty);
            this.reportedHtml = this.Html;
        }

        /// <summary>
        /// Gets the content, in the form that the editor's Text takes.
        /// </summary>
        public string Content { get; private set; }

        /// <summary>
        /// Gets a value indicating whether bold is on at the caret.
        /// </summary>
        public bool Bold { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether italic is on at the caret.
        /// </summary>
        public bool Italic { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether underline is on at the caret.
        /// </summary>
        public bool Underline { get; internal set; }

        /// <summary>
        /// Gets the font colour at the caret, as "rgb(r, g, b)".
        /// </summary>
        public string FontColor { get; internal set; }

        /// <summary>
        /// Gets the highlight colour at the caret, as "rgb(r, g, b)".
        /// </summary>
        public string BackgroundColor { get; internal set; }

        /// <summary>
        /// Gets the font size at the caret, as "NNpt".
        /// </summary>
        public string FontSize { get; internal set; }

        /// <summary>
        /// Gets the alignment: justifyleft, justifycenter, justifyright or justifyfull.
        /// </summary>
        public string Alignment { get; internal set; }

        /// <summary>
        /// Gets the paragraph format: h1 to h4, p, code or blockquote.
        /// </summary>
        public string Format { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether the paragraph is in a numbered list.
        /// </summary>
        public bool OrderedList { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether the paragraph is in a bullet list.
        /// </summary>
        public bool UnorderedList { get; internal set; }

        /// <summary>
        /// Gets the indent level of the paragraph.
        /// </summary>
        public int IndentLevel { get; internal set; }

        /// <summary>
        /// Gets the page's HTML: the content in its paragraph, list, alignment and indent.
        /// </summary>
        public string Html
        {
            get
            {
                var align = this.Alignment == "justifyfull" ? "justify" : this.Alignment.Substring("justify".Length);
                var block = string.Format(CultureInfo.InvariantCulture, "<{0} style=\"text-align: {1}; margin-left: {2}px;\">{3}</{0}>", this.Format, align, this.IndentLevel * 40, this.Content);
                return this.OrderedList ? "<ol><li>" + block + "</li></ol>" : this.UnorderedList ? "<ul><li>" + block + "</li></ul>" : block;
            }
        }

        /// <summary>
        /// Types text at the caret, in the formatting at the caret.
        /// </summary>
        /// <param name="text">The text typed.</param>
        public void Type(string text)
        {
            if (this.FontColor != DefaultFontColor || this.BackgroundColor != DefaultBackgroundColor || this.FontSize != DefaultFontSize)
            {
                text = string.Format("<span style=\"color: {0}; background-color: {1}; font-size: {2};\">{3}</span>", this.FontColor, this.BackgroundColor, this.FontSize, text);
            }

            text = this.Underline ? "<u>" + text + "</u>" : text;
            text = this.Italic ? "<i>" + text + "</i>" : text;
            text = this.Bold ? "<b>" + text + "</b>" : text;
            this.Content += text;
            this.ReportText();
        }

        /// <summary>
        /// Selects a run of the text that the content shows.
        /// </summary>
        /// <param name="start">The index of the first character selected.</param>
        /// <param name="length">The number of characters selected.</param>
        public void Select(int start, int length)
        {
            this.view.SfRichTextEditor.SelectedText = Regex.Replace(this.Content, "<[^>]*>", string.Empty).Substring(start, length);
            this.ReportFormat();
        }

        /// <summary>
        /// Loads new content, with the caret in a plain paragraph, and reports both.
        /// </summary>
        internal void LoadData(string data)
        {
            this.Reset(data);
            this.ReportText();
            this.ReportFormat();
        }

        /// <summary>
        /// Resets the formatting of the text at the caret, as the page's remove format does; the
        /// paragraph keeps its format.
        /// </summary>
        internal void ResetFormat()
        {
            this.Bold = this.Italic = this.Underline = false;
            this.FontColor = DefaultFontColor;
            this.BackgroundColor = DefaultBackgroundColor;
            this.FontSize = DefaultFontSize;
        }

        /// <summary>
        /// Puts the content on the page, with the caret in a plain paragraph.
        /// </summary>
        private void Reset(string content)
        {
            this.Content = content ?? string.Empty;
            this.ResetFormat();
            this.Alignment = "justifyleft";
            this.Format = "p";
            this.OrderedList = this.UnorderedList = false;
            this.IndentLevel = 0;
        }

        /// <summary>
        /// Reports the formatting at the caret, and the content when its HTML has changed.
        /// </summary>
        internal void ReportFormat()
        {
            this.view.InvokeAction(JsonSerializer.Serialize(new
            {
                bold = this.Bold,
                italic = this.Italic,
                underline = this.Underline,
                fontcolor = this.FontColor,
                backgroundcolor = this.BackgroundColor,
                fontsize = this.FontSize,
                alignments = this.Alignment,
                orderedlist = this.OrderedList,
                unorderedlist = this.UnorderedList,
                formats = this.Format,
            }));
            if (this.Html != this.reportedHtml)
            {
                this.ReportText();
            }
        }

        /// <summary>
        /// Reports the content as the page does once it changes.
        /// </summary>
        private void ReportText()
        {
            var editor = this.view.SfRichTextEditor;
            this.reportedHtml = this.Html;
            editor.RawString = this.Content;
            editor.HtmlString = this.reportedHtml;
            editor.Text = this.Content;
            editor.OnTextChanged(new TextChangedEventArgs(this.Content));
        }
    }

    /// <summary>
    /// The platform's formatter: carries out each command on the native editor, which then
    /// reports its new formatting.
    /// </summary>
    internal class Formatter : IFormatter
    {
        public void LoadData(object nativeObject, string data) => ((NativeRichTextEditor)nativeObject).LoadData(data);

        public void ToggleBold(object nativeObject) => Apply(nativeObject, editor => editor.Bold = !editor.Bold);

        public void ToggleUnderline(object nativeObject) => Apply(nativeObject, editor => editor.Underline = !editor.Underline);

        public void ToggleItalic(object nativeObject) => Apply(nativeObject, editor => editor.Italic = !editor.Italic);

        /// <summary>
        /// A paragraph is in one list at most, so turning one list on turns the other off.
        /// </summary>
        public void ToggleNumberedList(object nativeObject) => Apply(nativeObject, editor =>
        {
            editor.OrderedList = !editor.OrderedList;
            editor.UnorderedList = false;
        });

        public void ToggleBulletList(object nativeObject) => Apply(nativeObject, editor =>
        {
            editor.UnorderedList = !editor.UnorderedList;
            editor.OrderedList = false;
        });

        public void SetParagraphFormat(object nativeObject, string format) => Apply(nativeObject, editor => editor.Format = format);

        public void ClearFormat(object nativeObject) => Apply(nativeObject, editor => editor.ResetFormat());

        public void SetFontSize(object nativeObject, string fontSize) => Apply(nativeObject, editor => editor.FontSize = fontSize);

        public void SetFontColor(object nativeObject, string fontColor) => Apply(nativeObject, editor => editor.FontColor = ToRgb(fontColor));

        public void HighlightColor(object nativeObject, string color) => Apply(nativeObject, editor => editor.BackgroundColor = ToRgb(color));

        public void AlignLeft(object nativeObject) => Apply(nativeObject, editor => editor.Alignment = "justifyleft");

        public void AlignCenter(object nativeObject) => Apply(nativeObject, editor => editor.Alignment = "justifycenter");

        public void AlignRight(object nativeObject) => Apply(nativeObject, editor => editor.Alignment = "justifyright");

        public void AlignFull(object nativeObject) => Apply(nativeObject, editor => editor.Alignment = "justifyfull");

        public void IncreaseIndent(object nativeObject) => Apply(nativeObject, editor => editor.IndentLevel++);

        public void DecreaseIndent(object nativeObject) => Apply(nativeObject, editor => editor.IndentLevel = Math.Max(0, editor.IndentLevel - 1));

        /// <summary>
        /// Turns "#RRGGBB" into "rgb(r, g, b)", the form in which a browser reports a colour.
        /// </summary>
        private static string ToRgb(string hex)
        {
            var value = int.Parse(hex.TrimStart('#'), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return string.Format(CultureInfo.InvariantCulture, "rgb({0}, {1}, {2})", (value >> 16) & 255, (value >> 8) & 255, value & 255);
        }

        private static void Apply(object nativeObject, Action<NativeRichTextEditor> command)
        {
            var editor = (NativeRichTextEditor)nativeObject;
            command(editor);
            editor.ReportFormat();
        }
    }
}

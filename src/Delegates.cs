using System;

namespace Syncfusion.XForms.RichTextEditor
{
    /// <summary>
    /// Event argument that is triggered when the text is changed in raw editor.
    /// </summary>
    public class TextChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the text in raw editor.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TextChangedEventArgs"/> class.
        /// </summary>
        /// <param name="text">Specifies the text which is rendered. </param>
        public TextChangedEventArgs(string text)
        {
            Text = text;
        }
    }

    /// <summary>
    /// Event argument that is triggered when the active format gets changed.
    /// </summary>
    public class FormatChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the current formatting options.
        /// </summary>
        public SfToolbarStatus Formats { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FormatChangedEventArgs"/> class.
        /// </summary>
        /// <param name="formats">Specifies the formats which are rendered.</param>
        public FormatChangedEventArgs(SfToolbarStatus formats)
        {
            Formats = formats;
        }
    }
}

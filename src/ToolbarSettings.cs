using Xamarin.Forms;

namespace Syncfusion.XForms.RichTextEditor
{
    /// <summary>
    /// The colours of the toolbars and their items.
    /// </summary>
    public class ToolbarSettings : Element
    {
        /// <summary>
        /// Identifies the <see cref="ToolbarBackgroundColor"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ToolbarBackgroundColorProperty = BindableProperty.Create(nameof(ToolbarBackgroundColor), typeof(Color), typeof(ToolbarSettings), Color.FromHex("#FAFAFA"));

        /// <summary>
        /// Identifies the <see cref="TextColor"/> bindable property.
        /// </summary>
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(ToolbarSettings), Color.FromHex("#DE333333"));

        /// <summary>
        /// Identifies the <see cref="BackgroundColor"/> bindable property.
        /// </summary>
        public static readonly BindableProperty BackgroundColorProperty = BindableProperty.Create(nameof(BackgroundColor), typeof(Color), typeof(ToolbarSettings), Color.FromHex("#FAFAFA"));

        /// <summary>
        /// Gets or sets the background colour of the toolbar and the sub toolbar.
        /// </summary>
        public Color ToolbarBackgroundColor
        {
            get { return (Color)GetValue(ToolbarBackgroundColorProperty); }
            set { SetValue(ToolbarBackgroundColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the text colour of the toolbar items.
        /// </summary>
        public Color TextColor
        {
            get { return (Color)GetValue(TextColorProperty); }
            set { SetValue(TextColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the background colour of the toolbar items.
        /// </summary>
        public Color BackgroundColor
        {
            get { return (Color)GetValue(BackgroundColorProperty); }
            set { SetValue(BackgroundColorProperty, value); }
        }
    }
}

using System;
using System.ComponentModel;
using System.IO;
using System.Resources;
using System.Runtime.Serialization.Json;
using System.Text;
using Xamarin.Forms;

namespace Syncfusion.XForms.RichTextEditor
{
    /// <summary>
    /// The SfRichTextEditor is a powerful and comprehensive content creation tool that simplifies the process of styling and formatting textual content.
    /// It provides a wide range of editing capabilities, allowing users to easily customize and enhance their text with various formatting options.
    /// </summary>
    [DesignTimeVisible(true)]
    public class SfRichTextEditor : ContentView
    {
        #region  Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SfRichTextEditor"/> class. 
        /// </summary>
        public SfRichTextEditor()
        {
            RTEResources.InitializeResource();
            // The view, toolbar, container and helper are created in dependency order: the helper
            // needs the toolbar and the container.
            rteContainerGrid = new Grid();
            SFRTEView = new SfRichTextEditorView(this);
            Toolbar = new SfToolbar(this);
            toolbarContainer = new SfToolbarContainer(this.Toolbar, this);
            ToolbarSettings = new ToolbarSettings();
            ToolbarHelper = new ToolbarHelper(Toolbar, this, toolbarContainer);
            SFRTEView.RegisterAction(OnFormatReported);

            // On UWP the toolbar sits in row 0 above the editor. Elsewhere it sits in row 1 below
            // the editor.
            if (Device.RuntimePlatform == "UWP")
            {
                rteContainerGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Auto) });
                rteContainerGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) });
                Grid.SetRow(SFRTEView, 1);
                // The editor spans both rows on UWP, so the toolbar in row 0 overlaps its top.
                Grid.SetRowSpan(SFRTEView, 2);
            }
            else
            {
                rteContainerGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) });
                rteContainerGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Auto) });
                Grid.SetRow(SFRTEView, 0);
            }
            rteContainerGrid.Children.Add(SFRTEView);
            // On iOS the toolbar grid is never added to this layout.
            if (Device.RuntimePlatform != "iOS")
            {
                if (Device.RuntimePlatform == "UWP")
                {
                    Grid.SetRow(toolbarContainer.ToolbarGrid, 0);
                }
                else
                {
                    Grid.SetRow(toolbarContainer.ToolbarGrid, 1);
                }
                // When it is added, the toolbar grid is Children[1]. OnShowToolbarPropertyChanged
                // depends on that index.
                rteContainerGrid.Children.Add(toolbarContainer.ToolbarGrid);
            }
            // The hidden label and button exist only to be measured in OnMeasure. They give a
            // baseline text height and a toolbar button width.
            dummyLabel = new Label
            {
                Text = "RTE \n Rte \n Rte",
                FontSize = 12,
                IsVisible = false,
            };
            dummyButton = new Syncfusion.XForms.Buttons.SfButton()
            {
                Text = Device.RuntimePlatform == "Android" ? "\uE70E" : "\uE70E",
                FontFamily = Device.RuntimePlatform == "iOS" ? "Font Stepprogress icon" : Device.RuntimePlatform == "Android" ? "SfRTE_Font_Fabric.ttf#" : "ms-appx:///Syncfusion.SfRichTextEditor.XForms.UWP/Xamarin iOS uwp.ttf# Xamarin iOS uwp",
                FontSize = 20,
                IsVisible = false
            };
            if (Device.RuntimePlatform == "iOS")
            {
                dummyLabel.FontFamily = "TimesNewRomanPSMT";
                dummyLabel.FontSize = 15;
            }
            // Added after the view and toolbar so that the toolbar keeps its child index of 1.
            rteContainerGrid.Children.Add(dummyLabel);
            rteContainerGrid.Children.Add(dummyButton);
            rteContainerGrid.RowSpacing = 0;
            this.Content = rteContainerGrid;
            // The first build takes the initialtoolbar branch; it comes last so that the pickers
            // it adds to the layout follow the toolbar grid.
            OnToolbarOptionsChanged(this, this.ToolbarOptions, this.ToolbarOptions);
        }

        #endregion

        #region  Internal Property

        /// <summary>
        /// Gets or sets the<see cref="SfRichTextEditorView"/> class.
        /// </summary>
        internal SfRichTextEditorView SFRTEView { get; set; }

        /// <summary>
        /// Gets or sets the toolbar class.
        /// </summary>
        internal SfToolbar Toolbar { get; set; }

        /// <summary>
        /// Gets or sets the object of the <see cref="ToolbarHelper"/>.
        /// </summary>
        internal ToolbarHelper ToolbarHelper { get; set; }

        /// <summary>
        /// Gets or sets selected text of the richtexteditor.
        /// </summary>
        internal string SelectedText
        {
            get
            {
                return selectedText;
            }

            set
            {
                this.selectedText = value;
            }
        }

        /// <summary>
        /// Gets or sets raw string of the richtexteditor.
        /// </summary>
        internal string RawString
        {
            get
            {
                return rawString;
            }

            set
            {
                rawString = value;
            }
        }

        /// <summary>
        /// Gets or sets html string of the richtexteditor.
        /// </summary>
        internal string HtmlString
        {
            get
            {
                return htmlString;
            }

            set
            {
                htmlString = value;
            }
        }

        #endregion

        #region Dependency Property

        /// <summary>
        /// Gets or sets the toolbarsettings.
        /// </summary>
        public ToolbarSettings ToolbarSettings
        {
            get { return (ToolbarSettings)GetValue(ToolbarSettingsProperty); }
            set { SetValue(ToolbarSettingsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the value to Text.
        /// </summary>
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether show toolbar or not.
        /// </summary>
        public bool ShowToolbar
        {
            get { return (bool)GetValue(ShowToolbarProperty); }
            set { SetValue(ShowToolbarProperty, value); }
        }

        /// <summary>
        /// Gets or sets the toolbar options.
        /// </summary>
        public ToolbarOptions ToolbarOptions
        {
            get { return (ToolbarOptions)GetValue(ToolbarOptionsProperty); }
            set { SetValue(ToolbarOptionsProperty, value); }
        }

        #endregion

        #region  Content Property

        /// <summary>
        /// Gets or sets the <see cref="Xamarin.Forms.View"/> instance that fills the rendered area.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new View Content
        {
            get { return (View)GetValue(ContentView.ContentProperty); }
            internal set { SetValue(ContentView.ContentProperty, value); }
        }

        #endregion

        #region Dependency Properties Methods

        /// <summary> 
        /// Invoked whenever the <see cref="ShowToolbar"/> gets changed.
        /// </summary>
        /// <param name="bindable">richtexteditor.</param>
        /// <param name="oldValue">Specifies the old value when the ShowToolbar is changed.</param>
        /// <param name="newValue">Specifies the new value when the ShowToolbar is changed.</param>
        private static void OnShowToolbarPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Does nothing on iOS, where the toolbar grid is not a child of this layout.
            if (Device.RuntimePlatform != "iOS")
            {
                var value = bindable as SfRichTextEditor;
                // Relies on the toolbar grid being the second child, as added in the constructor.
                var container = (value.rteContainerGrid.Children[1] as Grid);
                bool newbool = (bool)newValue;
                if (container.IsVisible != newbool)
                {
                    container.IsVisible = newbool;
                    value.UpdateChildrenLayout();
                }
            }
        }

        /// <summary> 
        /// Invoked whenever the <see cref="Text"/> gets changed.
        /// </summary>
        /// <param name="bindable">richtexteditor.</param>
        /// <param name="oldValue">Specifies the old value when the Text is changed.</param>
        /// <param name="newValue">Specifies the new value when the Text is changed.</param>
        private static void OnTextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var richtexteditor = bindable as SfRichTextEditor;
            // A change is skipped when the new value already equals the editor's raw string. This
            // stops echoed updates from reloading the web content.
            if (richtexteditor.RawString != (string)newValue)
            {
                richtexteditor.LoadData(newValue as string);
            }
        }

        /// <summary>
        /// Invoked whenever the <see cref="ToolbarOptions"/> gets changed.
        /// </summary>
        /// <param name="bindable">richtexteditor.</param>
        /// <param name="oldValue">Specifies the old value when the ToolbarOptions is changed.</param>
        /// <param name="newValue">Specifies the new value when the ToolbarOptions is changed.</param>
        private static void OnToolbarOptionsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var richtexteditor = bindable as SfRichTextEditor;
            // The non-short-circuit & still evaluates Count when ToolbarItems is null. True means
            // the toolbar has not been populated yet.
            var initialtoolbar = richtexteditor.Toolbar.ToolbarItems != null & richtexteditor.Toolbar.ToolbarItems.Count == 0;
            var subToolbar = richtexteditor.toolbarContainer.SubToolbar;
            // On first population the old toolbar items are not cleared; later changes clear both
            // toolbars before rebuilding.
            if ((newValue != oldValue || initialtoolbar))
            {
                if (!initialtoolbar)
                {
                    richtexteditor.Toolbar.ClearToolbarItems();
                    if (subToolbar.ToolbarItems != null && subToolbar.ToolbarItems.Count > 0)
                    {
                        subToolbar.ClearToolbarItems();
                    }
                }
                richtexteditor.ToolbarHelper.InitializeParentToolbar(richtexteditor.ToolbarOptions, richtexteditor.Toolbar);
            }
        }

        /// <summary>
        /// Invoked whenever the <see cref="ToolbarSettings"/> gets changed.
        /// </summary>
        /// <param name="bindable">richtexteditor.</param>
        /// <param name="oldValue">Specifies the old value when the ToolbarSettings is changed.</param>
        /// <param name="newValue">Specifies the new value when the ToolbarSettings is changed.</param>
        private static void OnToolbarSettingsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var richtexteditor = bindable as SfRichTextEditor;
            // Assigning the property again re-enters this handler only when the value differs, so
            // this call settles without a loop.
            richtexteditor.ToolbarSettings = newValue as ToolbarSettings;
            richtexteditor.ToolbarSettings.Parent = richtexteditor;
            // Both the main toolbar and the sub toolbar take the same background color.
            richtexteditor.Toolbar.BackgroundColor = richtexteditor.ToolbarSettings.ToolbarBackgroundColor;
            richtexteditor.toolbarContainer.SubToolbar.BackgroundColor = richtexteditor.ToolbarSettings.ToolbarBackgroundColor;
            richtexteditor.SetTextColor(richtexteditor.ToolbarSettings.TextColor);
            richtexteditor.SetBackgroundColor(richtexteditor.ToolbarSettings.BackgroundColor);
        }

        #endregion

        #region  Event

        /// <summary>
        /// Occurs when the Text property is changed.
        /// </summary>
        public event EventHandler<TextChangedEventArgs> TextChanged;

        /// <summary>
        /// Raises the <see cref="TextChanged"/> event.
        /// </summary>
        /// <param name="e">Specifies the <see cref="TextChangedEventArgs"/>.</param>
        internal void OnTextChanged(TextChangedEventArgs e)
        {
            TextChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Occurs when the format is changed.
        /// </summary>
        public event EventHandler<FormatChangedEventArgs> FormatChanged;

        /// <summary>
        /// Raises the <see cref="FormatChanged"/> event.
        /// </summary>
        /// <param name="e">Specifies the <see cref="FormatChangedEventArgs"/>.</param>
        internal void OnFormatChanged(FormatChangedEventArgs e)
        {
            FormatChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Gets the html string content.
        /// </summary>
        /// <returns>The html string.</returns>
        public string GetHtmlString()
        {
            return htmlString;
        }

        /// <summary>
        /// Gets the selected text.
        /// </summary>
        /// <returns>The selected text.</returns>
        public string GetSelectedText()
        {
            return selectedText;
        }

        /// <summary>
        /// Gets the raw string content.
        /// </summary>
        /// <returns>The raw string.</returns>
        public string GetRawString()
        {
            return rawString;
        }

        #endregion

        #region  Internal Method

        /// <summary>
        /// Called when the webview is loaded to pass the html content to the webview.
        /// </summary>
        internal void LoadData(string data)
        {
            // Each formatting call is ignored until the native web view has set NativeObject.
            // Calls made earlier are lost, not queued.
            if (this.SFRTEView.NativeObject != null)
            {
                DependencyService.Get<IFormatter>().LoadData(this.SFRTEView.NativeObject, data);
            }
        }

        /// <summary>
        /// Called with each format report of the native editor: JSON with the keys of
        /// <see cref="SfToolbarStatus"/>, shown on the toolbar and raised as FormatChanged.
        /// </summary>
        /// <param name="data">The reported formatting at the caret.</param>
        private void OnFormatReported(string data)
        {
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(data)))
            {
                var status = (SfToolbarStatus)new DataContractJsonSerializer(typeof(SfToolbarStatus)).ReadObject(stream);
                this.ToolbarHelper.UpdateToolbar(status);
                this.OnFormatChanged(new FormatChangedEventArgs(status));
            }
        }
        #endregion

        #region  Public Method

        /// <summary>
        /// Called when bold button clicked.
        /// </summary>
        public void ToggleBold()
        {
            if (this.SFRTEView.NativeObject != null)
                DependencyService.Get<IFormatter>().ToggleBold(this.SFRTEView.NativeObject);
        }

        /// <summary>
        /// Called when underline button clicked.
        /// </summary>
        public void ToggleUnderline()
        {
            if (this.SFRTEView.NativeObject != null)
                DependencyService.Get<IFormatter>().ToggleUnderline(this.SFRTEView.NativeObject);
        }

        /// <summary>
        /// Called when Italic Button clicked.
        /// </summary>
        public void ToggleItalic()
        {
            if (this.SFRTEView.NativeObject != null)
                DependencyService.Get<IFormatter>().ToggleItalic(this.SFRTEView.NativeObject);
        }

        /// <summary>
        /// Called when OrderedList button clicked.
        /// </summary>
        public void ToggleNumberedList()
        {
            if (this.SFRTEView.NativeObject != null)
                DependencyService.Get<IFormatter>().ToggleNumberedList(this.SFRTEView.NativeObject);
        }

        /// <summary>
        /// Called when UnorderedList button clicked.
        /// </summary>
        public void ToggleBulletList()
        {
            if (this.SFRTEView.NativeObject != null)
                DependencyService.Get<IFormatter>().ToggleBulletList(this.SFRTEView.NativeObject);
        }

        /// <summary>
        /// Set heading format while clicking the heading format button.
        /// </summary>
        /// <param name="heading">specifies the heading option.</param>
        public void SetParagraphFormat(string heading)
        {
            if (this.SFRTEView.NativeObject != null)
                DependencyService.Get<IFormatter>().SetParagraphFormat(this.SFRTEView.NativeObject, heading);
        }
 
        /// <summary>
        /// Called when clear Format button clicked.
        /// </summary>
        public void ClearFormat()
        {
            if (this.SFRTEView.NativeObject != null)
                DependencyService.Get<IFormatter>().ClearFormat(this.SFRTEView.NativeObject);
        }

        /// <summary>
        /// Set font size to the selected text.
        /// </summary>
        /// <param name="fontSize">Specifies the font size to be set.</param>
        public void SetFontSize(string fontSize)
        {
            if (this.SFRTEView.NativeObject != null)
                DependencyService.Get<IFormatter>().SetFontSize(this.SFRTEView.NativeObject, fontSize);

        }

        /// <summary>
        /// Set font color to the selected text.
        /// </summary>
        /// <param name="fontColor">Specifies the font color to be set.</param>
        public void SetFontColor(string fontColor)
        {
            if (this.SFRTEView.NativeObject != null)
                DependencyService.Get<IFormatter>().SetFontColor(this.SFRTEView.NativeObject, fontColor);
        }

        /// <summary>
        /// Set the highlighted color to the text selected in SfRichTextEditor.
        /// </summary>
        /// <param name="color">Specifies the color to be set.</param>
        public void SetHighlightColor(string color)
        {
            if (this.SFRTEView.NativeObject != null)
                DependencyService.Get<IFormatter>().HighlightColor(this.SFRTEView.NativeObject, color);

        }

        /// <summary>
        /// Change alignment to the left.
        /// </summary>
        public void AlignLeft()
        {
            if (this.SFRTEView.NativeObject != null)
                DependencyService.Get<IFormatter>().AlignLeft(this.SFRTEView.NativeObject);
        }

        /// <summary>
        /// Change alignment to the center.
        /// </summary>
        public void AlignCenter()
        {
            if (this.SFRTEView.NativeObject != null)
                DependencyService.Get<IFormatter>().AlignCenter(this.SFRTEView.NativeObject);
        }

        /// <summary>
        /// Change alignment to the right.
        /// </summary>
        public void AlignRight()
        {
            if (this.SFRTEView.NativeObject != null)
                DependencyService.Get<IFormatter>().AlignRight(this.SFRTEView.NativeObject);
        }

        /// <summary>
        /// Change alignment to the justify.
        /// </summary>
        public void AlignFull()
        {
            if (this.SFRTEView.NativeObject != null)
                DependencyService.Get<IFormatter>().AlignFull(this.SFRTEView.NativeObject);

        }

        /// <summary>
        /// Called when indent button clicked.
        /// </summary>
        public void IncreaseIndent()
        {
            if (this.SFRTEView.NativeObject != null)
                DependencyService.Get<IFormatter>().IncreaseIndent(this.SFRTEView.NativeObject);
        }
        /// <summary>
        /// Called when outdent button clicked.
        /// </summary>
        public void DecreaseIndent()
        {
            if (this.SFRTEView.NativeObject != null)
                DependencyService.Get<IFormatter>().DecreaseIndent(this.SFRTEView.NativeObject);
        }
        #endregion

        #region OnMeasure

        /// <summary>
        /// For measuring the content  height and width
        /// </summary>
        /// <param name="widthConstraint">width</param>
        /// <param name="heightConstraint">height</param>
        /// <returns>size request</returns>
        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            double height;
            double width;
            // The sizes are measured unconstrained so they reflect natural size, not the space
            // offered.
            var labelSize = this.dummyLabel.Measure(double.PositiveInfinity, double.PositiveInfinity).Request;
            var buttonSize = this.dummyButton.Measure(double.PositiveInfinity, double.PositiveInfinity).Request;
            var toolbarSize = new Size();
            if (Device.RuntimePlatform != "iOS")
            {
                toolbarSize = this.toolbarContainer.ToolbarGrid.Measure(double.PositiveInfinity, double.PositiveInfinity).Request;
            }           
            // With a finite width, the minimum width is three toolbar buttons, or a fixed 156 on
            // iOS. With an infinite width, the request is the full toolbar width.
            if (widthConstraint != Double.PositiveInfinity)
            {
                if (Device.RuntimePlatform != "iOS")
                {
                    width = (3 * buttonSize.Width);
                }
                else
                    width = 156;
            }
            else
            {
                if (Device.RuntimePlatform != "iOS")
                {
                    width = toolbarSize.Width;
                }
                else
                    width = this.MeasureToolBar();
            }
            // Three lines of sample text plus 48 of padding. For a label height of 45, the content
            // height is 93.
            height = labelSize.Height + 48;
            if (ShowToolbar)
            {
                if (Device.RuntimePlatform != "iOS")
                {
                    height = height + toolbarSize.Height;
                }
                else
                    height = height + 56;
            }
            return new SizeRequest(new Size(width, height));
        }

        /// <summary>
        /// Measuring the toolbar width based on the toolbar items
        /// </summary>
        /// <returns>The measured toolbar width.</returns>
        private double MeasureToolBar()
        {
            // Each item counts 4 units of spacing plus 48, or 100 for "fontstyle". Three plain
            // items plus font style give 3*52 + 104 = 260.
            var items = this.Toolbar.ToolbarItems;
            double width = 0;
            foreach (SfToolbarItem item in items)
            {
                width = width + 4;
                if (item.Name == "fontstyle")
                    width = width + 100;
                else
                    width = width + 48;
            }

            return width;
        }

        #endregion

        #region private Methods

        /// <summary>
        /// For getting the toolbar container
        /// </summary>
        /// <returns>SfToolbarContainer</returns>
        internal SfToolbarContainer GetToolbarContainer()
        {
            return this.toolbarContainer;
        }

        /// <summary>
        /// Method for setting the text color for the toolbar items
        /// </summary>
        /// <param name="color">text color</param>
        internal void SetTextColor(Color color)
        {
            foreach (SfToolbarItem item in this.Toolbar.ToolbarItems)
            {
                // Only differing colors are assigned, which avoids needless property-changed
                // notifications.
                if (item.Button.TextColor != color)
                    item.Button.TextColor = color;
            }
        }

        /// <summary>
        /// Method for setting the background color for the toolbar items
        /// </summary>
        /// <param name="color">background color</param>
        internal void SetBackgroundColor(Color color)
        {
            foreach (SfToolbarItem item in this.Toolbar.ToolbarItems)
            {
                if(item.Button.BackgroundColor != color)
                    item.Button.BackgroundColor = color;
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Identifies the <see cref="ShowToolbar"/> dependency property.
        /// </summary>
        /// <value>Returns <see cref="BindableProperty"/> for <see cref="ShowToolbar"/>.</value>
        public static readonly BindableProperty ShowToolbarProperty = BindableProperty.Create(nameof(ShowToolbar), typeof(bool), typeof(SfRichTextEditor), true, BindingMode.OneWay, null, OnShowToolbarPropertyChanged);

        /// <summary>
        /// Identifies the <see cref="Text"/> dependency property.
        /// </summary>
        /// <value>Returns <see cref="BindableProperty"/> for <see cref="Text"/>.</value>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(SfRichTextEditor), null, BindingMode.TwoWay, null, OnTextPropertyChanged);

        /// <summary>
        /// Identifies the <see cref="ToolbarOptions"/> dependency property.
        /// </summary>
        /// <value>Returns <see cref="BindableProperty"/> for <see cref="ToolbarOptions"/>.</value>
        public static readonly BindableProperty ToolbarOptionsProperty = BindableProperty.Create(nameof(ToolbarOptions), typeof(ToolbarOptions), typeof(SfRichTextEditor), ToolbarOptions.All, BindingMode.OneWay, null, OnToolbarOptionsChanged);

        /// <summary>
        /// Identifies the <see cref="ToolbarSettings"/> dependency property.
        /// </summary>
        /// <value>Returns <see cref="BindableProperty"/> for <see cref="ToolbarSettings"/>.</value>
        public static readonly BindableProperty ToolbarSettingsProperty = BindableProperty.Create(nameof(ToolbarSettings), typeof(ToolbarSettings), typeof(SfRichTextEditor), null, BindingMode.OneWay, null, OnToolbarSettingsChanged);

        #endregion

        #region Private Fields

        /// <summary>
        /// Container for main toolbar and sub toolbar.
        /// </summary>
        private SfToolbarContainer toolbarContainer;

        /// <summary>
        /// Used to set the values to Raw String property.
        /// </summary>
        private string rawString;

        /// <summary>
        /// Used to set the values to Html String property.
        /// </summary>
        private string htmlString;

        /// <summary>
        /// Used to set the values to Selected Text property.
        /// </summary>
        private string selectedText;

        internal Grid rteContainerGrid;

        internal Label dummyLabel;

        internal Syncfusion.XForms.Buttons.SfButton dummyButton;

        #endregion
    }
}

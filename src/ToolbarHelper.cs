/*
 * Builds the formatting toolbar of a rich text editor and keeps it in step with the editor.
 * InitializeParentToolbar adds one item for each selected ToolbarOptions flag. On mobile these are
 * glyph buttons and dialog pickers; on UWP they are combo boxes and lazily created color palettes.
 * Click and selection handlers first close any open color or alignment sub-toolbar, then forward
 * the choice to the editor (toggle bold, set size, set a color, align). UpdateToolbar works the
 * other way, writing an editor status back onto the items on the main thread. Items whose option
 * was not chosen stay null, so the update methods check for null before touching them.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Xamarin.Forms;
using Syncfusion.XForms.Buttons;


namespace Syncfusion.XForms.RichTextEditor
{
    /// <summary>
    /// Holds every item, picker, combo box and palette it creates. It also keeps toolbarParent,
    /// which records whether the last color or alignment request came from font color
    /// ("FontColor"), highlight ("BgColor") or alignment, so the shared swatch handler knows what
    /// to apply.
    /// </summary>
    internal class ToolbarHelper
    {
        //fields are used for initializing thw components of RTE

        private SfToolbarItem boldButton;

        private SfToolbarItem italicButton;

        private SfToolbarItem underlineButton;

        /// <summary>
        /// On mobile this button shows the glyph of the current alignment, which UpdateAlignment
        /// rewrites. On UWP it stays null and alignmentCombobox is used instead.
        /// </summary>
        private SfToolbarItem alignmentButton;

        private SfToolbarItem increaseIndentButton;

        private SfToolbarItem decreaseIndentButton;

        private SfToolbarItem clearFormatButton;

        private SfToolbarItem bulletListButton;

        private SfToolbarItem numberListButton;

        /// <summary>
        /// Mobile font size item. Its Text is the current size without the "pt" suffix, and
        /// clicking it opens sizePicker. It is null on UWP, where fontSizeCombobox takes its place.
        /// </summary>
        private SfToolbarItem fontSizeButton;

        /// <summary>
        /// Mobile paragraph format item. Its Text is the current ParagraphFormat name, and clicking
        /// it opens stylePicker. It is null on UWP.
        /// </summary>
        private SfToolbarItem fontStyleButton;

        /// <summary>
        /// UWP only. CreateFontSizeItemforUWP creates it when the FontSize option is set; otherwise
        /// it is null.
        /// </summary>
        private SfComboBoxExt fontSizeCombobox;

        /// <summary>
        /// UWP only. CreateFontStyleItemforUWP creates it when the ParagraphFormat option is set;
        /// otherwise it is null.
        /// </summary>
        private SfComboBoxExt fontStylecombobox;

        /// <summary>
        /// UWP only. CreateFontAlignmentItem creates it when the Alignment option is set; otherwise
        /// it is null.
        /// </summary>
        private SfComboBoxExt alignmentCombobox;

        /// <summary>
        /// Dialog picker for the mobile font size item. It is created together with fontSizeButton
        /// and is null on UWP or when the option is off.
        /// </summary>
        internal SfPicker.XForms.SfPicker sizePicker;

        /// <summary>
        /// Dialog picker for the mobile paragraph format item. It is created together with
        /// fontStyleButton and is null on UWP or when the option is off.
        /// </summary>
        internal SfPicker.XForms.SfPicker stylePicker;

        /// <summary>
        /// UpdateFontColor sets its Border.BorderColor to the current text color.
        /// FontColorButton_Clicked later reads that border to mark the matching swatch.
        /// </summary>
        private SfButtonItemExt fontColorButton;

        /// <summary>
        /// UpdateBackColor sets its Border.BorderColor to the current highlight color.
        /// BackcolorButton_Clicked reads it back to mark the matching swatch.
        /// </summary>
        private SfButtonItemExt backcolorButton;

        // Default fonts for iOS, Android and UWP specified.
        string Font = Device.RuntimePlatform == "iOS" ? "Font Stepprogress icon" : Device.RuntimePlatform == "Android" ? "SfRTE_Font_Fabric.ttf#" : "ms-appx:///Syncfusion.SfRichTextEditor.XForms.UWP/Xamarin iOS uwp.ttf# Xamarin iOS uwp";

        /// <summary>
        /// CreatePickerStyle uses this as a first value for the picker header, border and button
        /// backgrounds.
        /// </summary>
        private readonly Color GRAY_COLOR = Color.FromHex("#FAFAFA");

        private readonly Color TEXT_COLOR = Color.FromHex("#DE333333");

        /// <summary>
        /// Background of a checked toggle button (through ApplyVSMToButton) and of a color button
        /// while a non-default color is active.
        /// </summary>
        private readonly Color TOGGLE_COLOR = Color.FromRgb(227, 227, 227);

        /// <summary>
        /// These id strings are written to the Name of the matching toolbar items. The indent and
        /// clear-format items get no Name.
        /// </summary>
        private readonly string BOLD_ID = "bold";

        private readonly string ITALIC_ID = "italic";

        private readonly string UNDERLINE_ID = "underline";

        private readonly string FONTCOLOR_ID = "fontcolor";

        private readonly string BACKCOLOR_ID = "backcolor";

        private readonly string FONTSIZE_ID = "fontsize";

        private readonly string FONTSTYLE_ID = "fontstyle";

        private readonly string ALIGNMENT_ID = "alignment";

        private readonly string UNORDEREDLIST_ID = "unorderedlist";

        private readonly string ORDEREDLIST_ID = "orderedlist";

        /// <summary>
        /// Each glyph field holds one code point in the icon font. One value is used on Android and
        /// the other on every other platform, and the choice is made when the helper is
        /// constructed.
        /// </summary>
        private readonly string Bold = Device.RuntimePlatform == "Android" ? "\ue701" : "\ue703";

        private readonly string Italic = Device.RuntimePlatform == "Android" ? "\ue708" : "\ue709";

        private readonly string Underline = Device.RuntimePlatform == "Android" ? "\ue70d" : "\ue705";

        private readonly string Close = Device.RuntimePlatform == "Android" ? "\ue70e" : "\ue70e";

        private readonly string FontColor = Device.RuntimePlatform == "Android" ? "\ue70a" : "\ue707";

        private readonly string BackColor = Device.RuntimePlatform == "Android" ? "\ue70c" : "\ue702";

        private readonly string LeftAlignment = Device.RuntimePlatform == "Android" ? "\ue703" : "\ue704";

        private readonly string RightAlignment = Device.RuntimePlatform == "Android" ? "\ue707" : "\ue706";

        private readonly string CenterAlignment = Device.RuntimePlatform == "Android" ? "\ue705" : "\ue70c";

        private readonly string Justify = Device.RuntimePlatform == "Android" ? "\ue700" : "\ue701";

        private readonly string BulletList = Device.RuntimePlatform == "Android" ? "\ue706" : "\ue708";

        private readonly string NumberList = Device.RuntimePlatform == "Android" ? "\ue704" : "\ue70a";

        private readonly string IncreaseIndent = Device.RuntimePlatform == "Android" ? "\ue70f" : "\ue711";

        private readonly string DecreaseIndent = Device.RuntimePlatform == "Android" ? "\ue710" : "\ue70f";

        private readonly string ClearFormat = Device.RuntimePlatform == "Android" ? "\ue711" : "\ue710";

        /// <summary>
        /// Receives every formatting command and supplies the ToolbarSettings colors. Its
        /// rteContainerGrid also hosts the pickers and the UWP palettes.
        /// </summary>
        SfRichTextEditor richTextEditor;

        /// <summary>
        /// Main toolbar. Each item built for the options is appended here in creation order, which
        /// becomes its on-screen order.
        /// </summary>
        SfToolbar toolbar;

        /// <summary>
        /// Owns the sub-toolbar, its grid and HideSubToolbar. The mobile color swatches and
        /// alignment buttons live there.
        /// </summary>
        SfToolbarContainer toolbarContainer;

        /// <summary>
        /// Set to "FontColor", "BgColor" or "Alignment" by the item that opened the sub-toolbar or
        /// palette. Colorbtn_Clicked applies a text color only when it equals "FontColor".
        /// </summary>
        private string toolbarParent;



        /// <summary>
        /// UWP text color palette. It is null until the first font color click creates it, so every
        /// method that hides it checks for null first.
        /// </summary>
        internal ColorGridForDesktop FontColorGrid;

        /// <summary>
        /// UWP highlight palette. It is null until the first highlight click creates it.
        /// </summary>
        internal ColorGridForDesktop BackColorGrid;

        /// <summary>
        /// Only stores the three collaborators. No item exists until InitializeParentToolbar runs,
        /// and the handlers and update methods assume that call has happened.
        /// </summary>
        internal ToolbarHelper(SfToolbar toolbar, SfRichTextEditor editor, SfToolbarContainer toolbarContainer)
        {

            this.toolbar = toolbar;

            this.richTextEditor = editor;

            this.toolbarContainer = toolbarContainer;
        }



        #region  ParentToolbar initialize
        /// <summary>
        /// Adds items for the selected options in a fixed sequence: bold, italic, underline, font
        /// color, highlight, font size, paragraph format, bullet list, number list, alignment,
        /// increase indent, decrease indent, clear format. That sequence is the left-to-right order
        /// on the toolbar. Items go to the toolbar given to the constructor. A second call would
        /// append another set and point the fields at the newer items.
        /// </summary>
        internal void InitializeParentToolbar(ToolbarOptions toolbarOptionsValue, SfToolbar toolbar)
        {
            // Bold, italic, underline and the two list buttons are the only items given
            // ApplyVSMToButton, so they are the ones UpdateToolbarItem can show as on or off.
            if (CanCreateToolbarItem(ToolbarOptions.Bold, toolbarOptionsValue))
            {
                boldButton = CreateToolbarItem(Bold, "Text");

                AutomationProperties.SetIsInAccessibleTree(boldButton, true);

                boldButton.AutomationId = RTEResources.Sfrte_boldbutton;

                boldButton.Clicked += BoldButton_Clicked;

                boldButton.Name = BOLD_ID;

                this.ApplyVSMToButton(boldButton.Button);
            }

            if (CanCreateToolbarItem(ToolbarOptions.Italic, toolbarOptionsValue))
            {

                italicButton = CreateToolbarItem(Italic, "Text");

                AutomationProperties.SetIsInAccessibleTree(italicButton, true);

                italicButton.AutomationId = RTEResources.Sfrte_italicbutton;

                italicButton.Clicked += ItalicButton_Clicked;

                italicButton.Name = ITALIC_ID;

                ApplyVSMToButton(italicButton.Button);
            }

            if (CanCreateToolbarItem(ToolbarOptions.Underline, toolbarOptionsValue))
            {

                underlineButton = CreateToolbarItem(Underline, "Text");

                AutomationProperties.SetIsInAccessibleTree(underlineButton, true);

                underlineButton.AutomationId = RTEResources.Sfrte_underlinebutton;

                underlineButton.Clicked += UnderlineButton_Clicked;

                underlineButton.Name = UNDERLINE_ID;

                this.ApplyVSMToButton(underlineButton.Button);
            }

            // Color items are built with CreateColorbutton, so they have a Border that can show
            // the active color. They get no visual states because UpdateFontColor and
            // UpdateBackColor set their look directly.
            if (CanCreateToolbarItem(ToolbarOptions.FontColor, toolbarOptionsValue))
            {

                fontColorButton = CreateColorbutton(FontColor, "Color");

                AutomationProperties.SetIsInAccessibleTree(fontColorButton, true);

                fontColorButton.AutomationId = RTEResources.Sfrte_fontcolorbutton;

                fontColorButton.Clicked += FontColorButton_Clicked;

                fontColorButton.Name = FONTCOLOR_ID;
            }

            if (CanCreateToolbarItem(ToolbarOptions.HighlightColor, toolbarOptionsValue))
            {

                backcolorButton = CreateColorbutton(BackColor, "Color");

                AutomationProperties.SetIsInAccessibleTree(backcolorButton, true);

                backcolorButton.AutomationId = RTEResources.Sfrte_backcolorbutton;

                backcolorButton.GroupName = "Color";

                backcolorButton.Clicked += BackcolorButton_Clicked;

                backcolorButton.Name = BACKCOLOR_ID;

            }

            if (CanCreateToolbarItem(ToolbarOptions.FontSize, toolbarOptionsValue))
            {
                // Mobile gets a text button that opens a dialog picker, and UWP gets an inline
                // combo box. Whichever one is created carries the FONTSIZE_ID name; the other
                // field stays null.
                if (Device.RuntimePlatform != "UWP")
                {
                    this.CreateFontSizeItem();

                    fontSizeButton.Name = FONTSIZE_ID;
                }
                else
                {
                    this.CreateFontSizeItemforUWP();

                    fontSizeCombobox.Name = FONTSIZE_ID;
                }

            }

            if (CanCreateToolbarItem(ToolbarOptions.ParagraphFormat, toolbarOptionsValue))
            {
                // Same platform split as font size. The mobile button opens stylePicker; UWP uses
                // fontStylecombobox.
                if (Device.RuntimePlatform != "UWP")
                {
                    this.CreateFontStylesItem();

                    fontStyleButton.Name = FONTSTYLE_ID;
                }
                else
                {
                    this.CreateFontStyleItemforUWP();

                    fontStylecombobox.Name = FONTSTYLE_ID;
                }
            }

            if (CanCreateToolbarItem(ToolbarOptions.BulletList, toolbarOptionsValue))
            {
                bulletListButton = this.CreateToolbarItem(this.BulletList, "List");

                AutomationProperties.SetIsInAccessibleTree(bulletListButton, true);

                bulletListButton.AutomationId = RTEResources.Sfrte_bulletlistbutton;

                bulletListButton.Clicked += this.BulletListButton_Clicked;

                bulletListButton.Name = UNORDEREDLIST_ID;

                this.ApplyVSMToButton(bulletListButton.Button);
            }

            if (CanCreateToolbarItem(ToolbarOptions.NumberList, toolbarOptionsValue))
            {
                numberListButton = CreateToolbarItem(NumberList, "List");

                AutomationProperties.SetIsInAccessibleTree(numberListButton, true);

                numberListButton.AutomationId = RTEResources.Sfrte_numberlistbutton;

                numberListButton.Clicked += NumberedListButton_Clicked;

                numberListButton.Name = ORDEREDLIST_ID;

                ApplyVSMToButton(numberListButton.Button);
            }

            if (CanCreateToolbarItem(ToolbarOptions.Alignment, toolbarOptionsValue))
            {
                // On mobile the alignment item opens the shared sub-toolbar filtered to the four
                // alignment buttons. On UWP a combo box lists the alignments instead.
                if (Device.RuntimePlatform != "UWP")
                {

                    alignmentButton = this.CreateToolbarItem(this.LeftAlignment, "Alignment");

                    AutomationProperties.SetIsInAccessibleTree(alignmentButton, true);

                    alignmentButton.AutomationId = RTEResources.Sfrte_alignmentbutton;

                    alignmentButton.Clicked += this.Alignment_Clicked;

                    alignmentButton.Name = ALIGNMENT_ID;

                    alignmentButton.GroupName = "Alignment";
                }
                else
                {
                    this.CreateFontAlignmentItem();
                }
            }

            // The indent and clear-format items are plain command buttons. They are not checkable
            // and get no Name, so UpdateToolbar never changes them.
            if (CanCreateToolbarItem(ToolbarOptions.IncreaseIndent, toolbarOptionsValue))
            {

                increaseIndentButton = CreateToolbarItem(IncreaseIndent, "Indent");

                AutomationProperties.SetIsInAccessibleTree(increaseIndentButton, true);

                increaseIndentButton.AutomationId = RTEResources.Sfrte_increaseindentbutton;

                increaseIndentButton.Clicked += IncreaseIndentButton_Clicked;

            }

            if (CanCreateToolbarItem(ToolbarOptions.DecreaseIndent, toolbarOptionsValue))
            {

                decreaseIndentButton = CreateToolbarItem(DecreaseIndent, "Indent");

                AutomationProperties.SetIsInAccessibleTree(decreaseIndentButton, true);

                decreaseIndentButton.AutomationId = RTEResources.Sfrte_decreaseindentbutton;

                decreaseIndentButton.Clicked += DecreaseIndentButton_Clicked;
            }

            if (CanCreateToolbarItem(ToolbarOptions.ClearFormat, toolbarOptionsValue))
            {

                clearFormatButton = CreateToolbarItem(ClearFormat, "Clear");

                AutomationProperties.SetIsInAccessibleTree(clearFormatButton, true);

                clearFormatButton.AutomationId = RTEResources.Sfrte_clearformattbutton;

                clearFormatButton.Clicked += ClearFormatButton_Clicked;
            }
        }
        #endregion

        #region Colorgrid initialization

        /// <summary>
        /// Builds the UWP text color palette from a 6-by-10 table of colors and places it in row 1
        /// of the editor's container grid at a left margin of 160. FontColorButton_Clicked calls
        /// this on its first run and then makes the palette visible.
        /// </summary>
        private void InitializeFontColorGrid()
        {
            Color[,] fontColorSource = new[,] { { Color.FromHex("#FEFEFE"), Color.FromHex("#030000"), Color.FromHex("#E9E7EA"), Color.FromHex("#465467"), Color.FromHex("#4770C0"), Color.FromHex("#F57E2B"), Color.FromHex("#A1A7A8"), Color.FromHex("#FCBF03"), Color.FromHex("#70A944"), Color.FromHex("#FD0100") },
                { Color.FromHex("#F3F3F3"), Color.FromHex("#7F7F7F"), Color.FromHex("#CDCBCE"), Color.FromHex("#D6DDE3"), Color.FromHex("#DCDFF1"), Color.FromHex("#EDE8DF"), Color.FromHex("#F4EBE7"), Color.FromHex("#F8F2DF"), Color.FromHex("#E0ECE0"), Color.FromHex("#F6CBC3") },
                { Color.FromHex("#D9D9D9"), Color.FromHex("#595959"), Color.FromHex("#B1ADAA"), Color.FromHex("#ADB9CB"), Color.FromHex("#B2C4E5"), Color.FromHex("#F8C9AC"), Color.FromHex("#E1DAD6"), Color.FromHex("#FCE69E"), Color.FromHex("#C6E0B1"), Color.FromHex("#FD7A85") },
                { Color.FromHex("#BFBFBF"), Color.FromHex("#3F3F3F"), Color.FromHex("#747071"), Color.FromHex("#8298B7"), Color.FromHex("#8FACDC"), Color.FromHex("#FCB17F"), Color.FromHex("#D0C8BE"), Color.FromHex("#FADD66"), Color.FromHex("#ABD08C"), Color.FromHex("#FE3437") },
                { Color.FromHex("#A5A5A5"), Color.FromHex("#262626"), Color.FromHex("#3C3734"), Color.FromHex("#343D50"), Color.FromHex("#2B599D"), Color.FromHex("#CE5707"), Color.FromHex("#7E7B78"), Color.FromHex("#BB9002"), Color.FromHex("#538138"), Color.FromHex("#B50305") },
                { Color.FromHex("#7E7E7E"), Color.FromHex("#0D0D0D"), Color.FromHex("#141213"), Color.FromHex("#282A36"), Color.FromHex("#22396A"), Color.FromHex("#7F3E11"), Color.FromHex("#545156"), Color.FromHex("#7A5F05"), Color.FromHex("#325924"), Color.FromHex("#630500") } };



            // The palette is given this helper along with the color table.
            FontColorGrid = new ColorGridForDesktop(fontColorSource, this)
            {
                BackgroundColor = Color.Transparent,
                Margin = new Thickness(160, 0, 0, 0),
                HorizontalOptions = LayoutOptions.Start
            };

            this.richTextEditor.rteContainerGrid.Children.Add(FontColorGrid);

            Grid.SetRow(FontColorGrid, 1);

            // Created hidden; the click handler that created it decides visibility right after.
            FontColorGrid.IsVisible = false;
        }

        /// <summary>
        /// Builds the UWP highlight palette from the same kind of 6-by-10 table. It uses the same
        /// grid row as the text color palette but a left margin of 200. BackcolorButton_Clicked
        /// calls this on first use.
        /// </summary>
        private void InitializeHighlightColorGrid()
        {
            Color[,] highlightColorSource = new[,] { { Color.FromHex("#FEFEFE"), Color.FromHex("#030000"), Color.FromHex("#E9E7EA"), Color.FromHex("#465467"), Color.FromHex("#4770C0"), Color.FromHex("#F57E2B"), Color.FromHex("#A1A7A8"), Color.FromHex("#FCBF03"), Color.FromHex("#70A944"), Color.FromHex("#FD0100") },
                { Color.FromHex("#F3F3F3"), Color.FromHex("#7F7F7F"), Color.FromHex("#CDCBCE"), Color.FromHex("#D6DDE3"), Color.FromHex("#DCDFF1"), Color.FromHex("#EDE8DF"), Color.FromHex("#F4EBE7"), Color.FromHex("#F8F2DF"), Color.FromHex("#E0ECE0"), Color.FromHex("#F6CBC3") },
                { Color.FromHex("#D9D9D9"), Color.FromHex("#595959"), Color.FromHex("#B1ADAA"), Color.FromHex("#ADB9CB"), Color.FromHex("#B2C4E5"), Color.FromHex("#F8C9AC"), Color.FromHex("#E1DAD6"), Color.FromHex("#FCE69E"), Color.FromHex("#C6E0B1"), Color.FromHex("#FD7A85") },
                { Color.FromHex("#BFBFBF"), Color.FromHex("#3F3F3F"), Color.FromHex("#747071"), Color.FromHex("#8298B7"), Color.FromHex("#8FACDC"), Color.FromHex("#FCB17F"), Color.FromHex("#D0C8BE"), Color.FromHex("#FADD66"), Color.FromHex("#ABD08C"), Color.FromHex("#FE3437") },
                { Color.FromHex("#A5A5A5"), Color.FromHex("#262626"), Color.FromHex("#3C3734"), Color.FromHex("#343D50"), Color.FromHex("#2B599D"), Color.FromHex("#CE5707"), Color.FromHex("#7E7B78"), Color.FromHex("#BB9002"), Color.FromHex("#538138"), Color.FromHex("#B50305") },
                { Color.FromHex("#7E7E7E"), Color.FromHex("#0D0D0D"), Color.FromHex("#141213"), Color.FromHex("#282A36"), Color.FromHex("#22396A"), Color.FromHex("#7F3E11"), Color.FromHex("#545156"), Color.FromHex("#7A5F05"), Color.FromHex("#325924"), Color.FromHex("#630500") } };

            BackColorGrid = new ColorGridForDesktop(highlightColorSource, this)
            {
                BackgroundColor = Color.Transparent,
                Margin = new Thickness(200, 0, 0, 0),
                HorizontalOptions = LayoutOptions.Start
            };

            richTextEditor.rteContainerGrid.Children.Add(BackColorGrid);

            Grid.SetRow(BackColorGrid, 1);

            this.BackColorGrid.IsVisible = false;
        }
        #endregion

        /// <summary>
        /// Collapses every UWP popup this helper owns: both palettes and all three drop-downs. On
        /// other platforms it does nothing. The mobile sub-toolbar is closed through
        /// HideColorSubToolBar or toolbarContainer.HideSubToolbar instead.
        /// </summary>
        internal void CloseSubToolBarItems()
        {
            if (Device.RuntimePlatform == "UWP")
            {
                // A palette exists once it has been opened, and a drop-down once its item is in
                // ToolbarOptions.
                if (FontColorGrid != null)
                {
                    FontColorGrid.IsVisible = false;
                }
                if (BackColorGrid != null)
                {
                    BackColorGrid.IsVisible = false;
                }
                if (fontSizeCombobox != null)
                {
                    fontSizeCombobox.ComboBox.IsDropDownOpen = false;
                }
                if (fontStylecombobox != null)
                {
                    fontStylecombobox.ComboBox.IsDropDownOpen = false;
                }
                if (alignmentCombobox != null)
                {
                    alignmentCombobox.ComboBox.IsDropDownOpen = false;
                }
            }
        }

        #region SfToolbarscontainer subitems initalization
        /// <summary>
        /// Adds the close glyph in column 1 of SubToolbarGrid. It goes straight into the grid
        /// rather than into SubToolbar.ToolbarItems, so ShowToolbarItems never filters it and it
        /// shows for both the color and alignment sets.
        /// </summary>
        private void CreateCloseButton()
        {
            SfButtonItemExt btn = new SfButtonItemExt();

            btn.Button.BackgroundColor = Color.Transparent;

            btn.Border.BackgroundColor = Color.Transparent;

            btn.Button.Text = Close;

            btn.Button.TextColor = this.richTextEditor.ToolbarSettings.TextColor;

            btn.Button.FontFamily = this.Font;

            btn.Button.FontSize = 18;

            btn.Border.Margin = new Thickness(2, 0, 2, 0);

            btn.Clicked += CloseSubToolBar_Clicked;

            // The item's Border, not the item, is what goes into the grid column.
            Grid.SetColumn(btn.Border, 1);

            this.toolbarContainer.SubToolbarGrid.Children.Add(btn.Border);
        }

        /// <summary>
        /// Resets the color the sub-toolbar was opened for, then closes the sub-toolbar. Font color
        /// goes back to black; otherwise the highlight is set to "#FFFFFE", the same value
        /// UpdateBackColor treats as no highlight.
        /// </summary>
        private void DefaultButton_Clicked(object sender, EventArgs e)
        {
            if (toolbarParent == "FontColor")
                this.richTextEditor.SetFontColor("#000000");
            else
                this.richTextEditor.SetHighlightColor("#FFFFFE");
            this.toolbarContainer.HideSubToolbar();
        }

        /// <summary>
        /// Closes the sub-toolbar without applying anything.
        /// </summary>
        private void CloseSubToolBar_Clicked(object sender, EventArgs e)
        {
            this.toolbarContainer.HideSubToolbar();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Treats ToolbarOptions as a bit set. The item is made when its flag is among the user's
        /// flags, or when the user picked All. For example, Bold|Italic creates bold and italic but
        /// not underline.
        /// </summary>
        private bool CanCreateToolbarItem(ToolbarOptions existOptions, ToolbarOptions userOptions)
        {
            return ((userOptions & existOptions) != 0) || userOptions == ToolbarOptions.All;
        }

        /// <summary>
        /// The paragraph format names offered to the user are the ParagraphFormat member names in
        /// the order Enum.GetNames returns them. SetParagraphStyle parses the chosen name back into
        /// the enum.
        /// </summary>
        private List<string> InitializeHeadingStyle()
        {
            return Enum.GetNames(typeof(ParagraphFormat)).ToList();
        }

        /// <summary>
        /// Seven point sizes without a suffix. FontSize_Changed and ComboBox_SelectionChanged
        /// append "pt" before sending. Index 2 is "12", which the UWP combo box selects by default.
        /// </summary>
        private List<string> InitializeFontSize()
        {
            return new List<string>() { "8", "10", "12", "14", "18", "24", "32" };
        }

        /// <summary>
        /// Mobile font size item: a text button labelled "12" plus a dialog picker over the size
        /// list. The button opens the picker, and the picker's SELECT footer button applies the
        /// size.
        /// </summary>
        private void CreateFontSizeItem()
        {
            this.fontSizeButton = new SfToolbarItem() { Text = "12" };

            this.fontSizeButton.GroupName = "Size";

            this.CreatePickerButtonStyle(this.fontSizeButton);

            AutomationProperties.SetIsInAccessibleTree(this.fontSizeButton, true);

            this.fontSizeButton.AutomationId = RTEResources.Sfrte_fontsizebutton;

            this.fontSizeButton.Clicked += FontSizeButton_Clicked;

            this.sizePicker = new SfPicker.XForms.SfPicker();

            this.sizePicker.HeaderText = "FONT SIZE";

            this.sizePicker.ShowFooter = true;

            // The name must be exactly "fontsize" for CreateFooterGrid to wire SELECT to
            // FontSize_Changed. Any other string wires SELECT to the paragraph format handler.
            this.sizePicker.FooterView = this.CreateFooterGrid("fontsize");

            // Styles the picker and, except on iOS, adds it to the editor's container grid.
            this.CreatePickerStyle(this.sizePicker);

            this.sizePicker.ItemsSource = this.InitializeFontSize();

            // This item is not built with CreateToolbarItem, so it is appended to the toolbar
            // here.
            this.toolbar.ToolbarItems.Add(this.fontSizeButton);
        }

        /// <summary>
        /// Builds the footer shared by both pickers. Row 0 is a 0.5-unit gray divider spanning both
        /// star-sized columns. Row 1 holds CANCEL in the left column and SELECT in the right, each
        /// taking half the width.
        /// </summary>
        private Grid CreateFooterGrid(string pickerName)
        {
            //Grid which contains buttons for Picker
            Grid grid = new Grid();

            grid.ColumnDefinitions.Add(new ColumnDefinition()
            {
                Width = new GridLength(1, GridUnitType.Star)
            });

            grid.ColumnDefinitions.Add(new ColumnDefinition()
            {
                Width = new GridLength(1, GridUnitType.Star)
            });

            grid.RowDefinitions.Add(new RowDefinition()
            {
                Height = new GridLength(0.5, GridUnitType.Absolute)
            });

            grid.RowDefinitions.Add(new RowDefinition()
            {
                Height = new GridLength(1, GridUnitType.Star)
            });

            // With zero row spacing the divider row sits directly on top of the button row.
            grid.RowSpacing = 0;
            //Style for line view
            Label label = new Label()
            {
                BackgroundColor = Color.LightGray,

                VerticalOptions = LayoutOptions.FillAndExpand,

                HorizontalOptions = LayoutOptions.FillAndExpand,
            };

            grid.Children.Add(label);

            Grid.SetColumn(label, 0);

            Grid.SetColumnSpan(label, 2);

            Grid.SetRow(label, 0);
            //Style for Cancel button
            Button cancelButton = new Button()
            {
                Text = "CANCEL",

                BackgroundColor = Color.FromHex("#FFFFFF"),

                HorizontalOptions = LayoutOptions.Center,

                VerticalOptions = LayoutOptions.Start,

                FontSize = 18,

                TextColor = Color.FromHex("#046EE4")
            };

            grid.Children.Add(cancelButton);

            Grid.SetColumn(cancelButton, 0);

            Grid.SetRow(cancelButton, 1);
            //Style for SELECT button
            Button selectButton = new Button()
            {
                Text = "SELECT",

                BackgroundColor = Color.FromHex("#FFFFFF"),

                HorizontalOptions = LayoutOptions.Center,

                VerticalOptions = LayoutOptions.Start,

                FontSize = 18,

                TextColor = Color.FromHex("#046EE4")
            };

            grid.Children.Add(selectButton);

            Grid.SetColumn(selectButton, 1);

            Grid.SetRow(selectButton, 1);

            // Only the SELECT handler depends on the picker; both footers share the CANCEL
            // handler.
            if (pickerName == "fontsize")
            {
                selectButton.Clicked += FontSize_Changed;
            }
            else { selectButton.Clicked += FontStyle_SelectionChanged; };

            // Cancel_Clicked closes whichever picker is open, so one handler serves both footers.
            cancelButton.Clicked += Cancel_Clicked;

            return grid;
        }

        /// <summary>
        /// Selects the size currently shown on the button before opening, so the picker starts on
        /// the current value rather than on the index set by CreatePickerStyle. Clicking while the
        /// picker is open closes it.
        /// </summary>
        private void FontSizeButton_Clicked(object sender, EventArgs e)
        {
            this.sizePicker.SelectedItem = this.fontSizeButton.Text;

            this.sizePicker.IsOpen = !sizePicker.IsOpen;
        }

        /// <summary>
        /// Both pickers are checked because the handler is shared. A picker that was never created,
        /// for example because its option is off, is skipped.
        /// </summary>
        private void Cancel_Clicked(object sender, EventArgs e)
        {
            if (this.sizePicker != null && this.sizePicker.IsOpen)
                this.sizePicker.IsOpen = false;

            if (this.stylePicker != null && this.stylePicker.IsOpen)
                this.stylePicker.IsOpen = false;

        }

        /// <summary>
        /// Mobile paragraph format item: a text button labelled "Paragraph" plus a dialog picker
        /// over the ParagraphFormat names. SELECT goes to FontStyle_SelectionChanged.
        /// </summary>
        private void CreateFontStylesItem()
        {
            this.fontStyleButton = new SfToolbarItem() { Text = "Paragraph" };

            this.fontStyleButton.GroupName = "Format";

            this.CreatePickerButtonStyle(this.fontStyleButton);

            AutomationProperties.SetIsInAccessibleTree(this.fontStyleButton, true);

            this.fontStyleButton.AutomationId = RTEResources.Sfrte_fontstylebutton;

            this.fontStyleButton.Clicked += FontStyleButton_Clicked;

            this.stylePicker = new SfPicker.XForms.SfPicker();

            this.CreatePickerStyle(this.stylePicker);

            this.stylePicker.HeaderText = "FONT FORMAT";

            this.stylePicker.ShowFooter = true;

            // Any name other than "fontsize" selects the paragraph format handler in
            // CreateFooterGrid.
            this.stylePicker.FooterView = this.CreateFooterGrid("FONT STYLE");

            this.stylePicker.ItemsSource = this.InitializeHeadingStyle();

            // Appended directly because this item is not built with CreateToolbarItem.
            this.toolbar.ToolbarItems.Add(this.fontStyleButton);
        }

        /// <summary>
        /// Applies the shared picker look: a blue header with white text, blue OK and Cancel
        /// buttons, dialog mode, a width of 250, and a selected-row font of 32 against 30 for the
        /// other rows.
        /// </summary>
        private void CreatePickerStyle(SfPicker.XForms.SfPicker picker)
        {
            //Picker Style

            picker.HeaderBackgroundColor = GRAY_COLOR;

            picker.SelectedItemFontSize = 32;

            picker.UnSelectedItemFontSize = 30;

            picker.HeaderBackgroundColor = Color.FromHex("#046EE4");

            picker.HeaderTextColor = Color.FromHex("#FFFFFF");

            picker.PickerWidth = 250;

            picker.ShowColumnHeader = false;

            picker.ShowFooter = true;

            picker.OKButtonBackgroundColor = picker.BorderColor = picker.CancelButtonBackgroundColor = GRAY_COLOR;

            picker.OKButtonBackgroundColor = Color.FromHex("#046EE4");

            picker.OKButtonTextColor = Color.FromHex("#FFFFFF");

            picker.CancelButtonBackgroundColor = Color.FromHex("#046EE4");

            picker.CancelButtonTextColor = Color.FromHex("#FFFFFF");

            picker.SelectedItemTextColor = Color.FromHex("#046EE4");

            picker.UnSelectedItemTextColor = Color.FromHex("#686666");

            picker.SelectionBackgroundColor = Color.FromHex("#FFFFFF");

            picker.PickerMode = SfPicker.XForms.PickerMode.Dialog;

            // Starts at index 3. Both open handlers overwrite SelectedItem with the current value
            // before showing the picker.
            picker.SelectedIndex = 3;

            // Outside iOS the picker is added to the editor's container grid. On every platform
            // its Parent is set to that grid.
            if (Device.RuntimePlatform != "iOS")
                richTextEditor.rteContainerGrid.Children.Add(picker);

            picker.Parent = richTextEditor.rteContainerGrid;

        }

        /// <summary>
        /// Text buttons for the pickers use the toolbar colors and size 18. Unlike
        /// CreateToolbarItem, no icon FontFamily is set, so labels such as "12" or "Paragraph"
        /// render in the default font.
        /// </summary>
        private void CreatePickerButtonStyle(SfToolbarItem item)
        {
            item.Button.BackgroundColor = this.richTextEditor.ToolbarSettings.BackgroundColor;

            item.Button.TextColor = this.richTextEditor.ToolbarSettings.TextColor;

            item.Button.FontSize = 18;
        }

        /// <summary>
        /// Same pattern as FontSizeButton_Clicked: the picker starts on the format shown on the
        /// button, and a second click closes it.
        /// </summary>
        private void FontStyleButton_Clicked(object sender, EventArgs e)
        {
            this.stylePicker.SelectedItem = this.fontStyleButton.Text;

            this.stylePicker.IsOpen = !stylePicker.IsOpen;
        }


        #region Toolbaritems Initialization

        /// <summary>
        /// Makes a glyph button in the platform icon font with the toolbar colors and size 18, sets
        /// its group and appends it to the main toolbar. Callers attach handlers, names and
        /// automation ids afterwards.
        /// </summary>
        private SfToolbarItem CreateToolbarItem(string ttfText, string group)
        {
            SfToolbarItem item = new SfToolbarItem() { Text = ttfText };

            item.Button.BackgroundColor = this.richTextEditor.ToolbarSettings.BackgroundColor;

            item.Button.TextColor = this.richTextEditor.ToolbarSettings.TextColor;

            item.Button.FontFamily = Font;

            item.Button.FontSize = 18;

            item.GroupName = group;

            this.toolbar.ToolbarItems.Add(item);

            return item;
        }

        /// <summary>
        /// Makes the button checkable and attaches one visual state group: Checked paints
        /// TOGGLE_COLOR and Unchecked paints the toolbar background. UpdateToolbarItem then only
        /// flips IsChecked, and the look follows. Color is a value type, so the Unchecked color is
        /// captured once here; a later change to ToolbarSettings.BackgroundColor does not reach
        /// this state.
        /// </summary>
        private void ApplyVSMToButton(SfButton button)
        {
            button.IsCheckable = true;

            VisualStateGroupList visualstategroups = new VisualStateGroupList();

            VisualStateGroup visualStateGroup = new VisualStateGroup();

            VisualState uncheckedState = new VisualState();

            uncheckedState.Name = "Unchecked";

            uncheckedState.Setters.Add(new Setter { Property = SfButton.BackgroundColorProperty, Value = this.richTextEditor.ToolbarSettings.BackgroundColor });

            VisualState checkedState = new VisualState();

            checkedState.Name = "Checked";

            checkedState.Setters.Add(new Setter { Property = SfButton.BackgroundColorProperty, Value = TOGGLE_COLOR });

            visualStateGroup.States.Add(checkedState);

            visualStateGroup.States.Add(uncheckedState);

            visualstategroups.Add(visualStateGroup);

            VisualStateManager.SetVisualStateGroups(button, visualstategroups);

        }

        /// <summary>
        /// Like CreateToolbarItem, but returns an extended item with a Border that UpdateFontColor
        /// and UpdateBackColor color to show the active color. The glyph is 18 on Android and 24
        /// elsewhere, the same sizes the update methods reapply.
        /// </summary>
        private SfButtonItemExt CreateColorbutton(string ttfText, string group)
        {
            SfButtonItemExt item = new SfButtonItemExt() { Text = ttfText };

            item.Button.BackgroundColor = this.richTextEditor.ToolbarSettings.BackgroundColor;

            item.Button.TextColor = this.richTextEditor.ToolbarSettings.TextColor;

            item.Button.FontFamily = Font;

            item.Button.VerticalOptions = LayoutOptions.Center;

            item.Button.HorizontalOptions = LayoutOptions.Center;

            item.Button.FontSize = (Device.RuntimePlatform == "Android") ? 18 : 24;

            item.GroupName = group;

            // Leaves a 2-unit gap on each side so the colored border does not touch its
            // neighbours.
            item.Border.Margin = new Thickness(2, 0, 2, 0);

            this.toolbar.ToolbarItems.Add(item);

            return item;
        }
        #endregion

        #region Colortoolbaritems initializations

        /// <summary>
        /// Adds eleven swatches in a fixed order. Each swatch's Name is the hex string of its own
        /// color, so on mobile Colorbtn_Clicked can send the Name straight to the editor.
        /// </summary>
        private void InitializeColorSubToolbar(SfToolbarItemCollection items)
        {
            items.Add(CreateColorButtonExt("#FFFFFE", Color.FromHex("#FFFFFE")));

            items.Add(CreateColorButtonExt("#000000", Color.FromHex("#000000")));

            items.Add(CreateColorButtonExt("#E00009", Color.FromHex("#E00009")));

            items.Add(CreateColorButtonExt("#FF8200", Color.FromHex("#FF8200")));

            items.Add(CreateColorButtonExt("#FFD900", Color.FromHex("#FFD900")));

            items.Add(CreateColorButtonExt("#75D302", Color.FromHex("#75D302")));

            items.Add(CreateColorButtonExt("#0EA400", Color.FromHex("#0EA400")));

            items.Add(CreateColorButtonExt("#00B09F", Color.FromHex("#00B09F")));

            items.Add(CreateColorButtonExt("#0C00B3", Color.FromHex("#0C00B3")));

            items.Add(CreateColorButtonExt("#7500E7", Color.FromHex("#7500E7")));

            items.Add(CreateColorButtonExt("#D400CF", Color.FromHex("#D400CF")));
        }

        /// <summary>
        /// Builds the mobile sub-toolbar the first time a color or alignment item is opened. It
        /// adds eleven "color" swatches, then the close button in the grid, then four "align"
        /// buttons. The empty check turns later calls into no-ops, so nothing is added twice; if
        /// the collection already holds items on the first call, nothing is built.
        /// </summary>
        private void InitializeSubToolBarOnDemand()
        {
            SfToolbarItemCollection items = this.toolbarContainer.SubToolbar.ToolbarItems;

            if (items.Count == 0)
            {
                InitializeColorSubToolbar(items);

                this.CreateCloseButton();

                this.InitializeAlignmentToolbar(this.toolbarContainer.SubToolbar.ToolbarItems);
            }
        }

        /// <summary>
        /// Each swatch is 36 by 36 and tagged with ParentGroup "color", so ShowToolbarItems shows
        /// it only for the color set. All swatches share Colorbtn_Clicked.
        /// </summary>
        private SfButtonItemExt CreateColorButtonExt(string name, Color backgroundColor)
        {
            SfButtonItemExt item = new SfButtonItemExt() { ParentGroup = "color", Name = name, BackgroundColor = backgroundColor };

            item.Border.VerticalOptions = LayoutOptions.Center;

            item.Border.WidthRequest = item.Border.HeightRequest = 36;

            item.Clicked += Colorbtn_Clicked;

            return item;
        }
        #endregion

        #region Alignment items initialization

        /// <summary>
        /// Four alignment buttons in left, center, right, justify order, all in the "align" group.
        /// They are added to the sub-toolbar, not the main toolbar.
        /// </summary>
        private void InitializeAlignmentToolbar(SfToolbarItemCollection items)
        {
            items.Add(CreateLeftAlignmentButton());

            items.Add(CreateCenterAlignmentButton());

            items.Add(CreateRightAlignmentButton());

            items.Add(CreateJustifyAlignmentButton());
        }

        /// <summary>
        /// Each alignment child gets its own click handler, its glyph and ParentGroup "align".
        /// Styling comes from CreateAlignmentButton.
        /// </summary>
        private SfToolbarItem CreateLeftAlignmentButton()
        {
            SfToolbarItem childLeftAlignmentbutton = new SfToolbarItem();

            childLeftAlignmentbutton.Clicked += LeftAlignment_Clicked;

            childLeftAlignmentbutton.Button.Text = this.LeftAlignment;

            childLeftAlignmentbutton.ParentGroup = "align";

            this.CreateAlignmentButton(childLeftAlignmentbutton);

            return childLeftAlignmentbutton;
        }

        /// <summary>
        /// ParentGroup is set after styling here. The order does not matter because
        /// CreateAlignmentButton only changes the Button's font and colors.
        /// </summary>
        private SfToolbarItem CreateCenterAlignmentButton()
        {
            SfToolbarItem childCenterAlignmentbutton = new SfToolbarItem();

            childCenterAlignmentbutton.Clicked += CenterAlignment_Clicked;

            childCenterAlignmentbutton.Button.Text = this.CenterAlignment;

            this.CreateAlignmentButton(childCenterAlignmentbutton);

            childCenterAlignmentbutton.ParentGroup = "align";

            return childCenterAlignmentbutton;
        }

        private SfToolbarItem CreateRightAlignmentButton()
        {
            SfToolbarItem childRightAlignmentbutton = new SfToolbarItem();

            childRightAlignmentbutton.Clicked += RightAlignment_Clicked;

            childRightAlignmentbutton.Button.Text = this.RightAlignment;

            childRightAlignmentbutton.ParentGroup = "align";

            this.CreateAlignmentButton(childRightAlignmentbutton);

            return childRightAlignmentbutton;
        }

        private SfToolbarItem CreateJustifyAlignmentButton()
        {
            SfToolbarItem childJustifyAlignmentbutton = new SfToolbarItem();

            childJustifyAlignmentbutton.Clicked += JustifyAlignment_Clicked;

            childJustifyAlignmentbutton.Button.Text = this.Justify;

            childJustifyAlignmentbutton.ParentGroup = "align";

            this.CreateAlignmentButton(childJustifyAlignmentbutton);

            return childJustifyAlignmentbutton;
        }

        /// <summary>
        /// Gives an alignment child the icon font, toolbar colors and size 18, matching
        /// CreateToolbarItem. It adds no group and does not append to any toolbar;
        /// InitializeAlignmentToolbar does that.
        /// </summary>
        private void CreateAlignmentButton(SfToolbarItem childAlignment)
        {
            childAlignment.Button.FontFamily = this.Font;

            childAlignment.Button.BackgroundColor = this.richTextEditor.ToolbarSettings.BackgroundColor;

            childAlignment.Button.TextColor = this.richTextEditor.ToolbarSettings.TextColor;

            childAlignment.Button.FontSize = 18;
        }
        #endregion

        #endregion

        #region Click events
        /// <summary>
        /// Closes any open sub-toolbar before toggling, as every command handler does.
        /// UpdateToolbar also writes the checked state from the editor's status.
        /// </summary>
        private void BoldButton_Clicked(object sender, EventArgs e)
        {
            this.HideColorSubToolBar();

            this.richTextEditor.ToggleBold();
        }

        /// <summary>
        /// Mobile only: builds the sub-toolbar if needed, then shows just the alignment buttons and
        /// records "Alignment" as toolbarParent.
        /// </summary>
        private void Alignment_Clicked(object sender, EventArgs e)
        {
            this.InitializeSubToolBarOnDemand();

            this.DisplayAlignmentSubToolBar("Alignment");
        }

        /// <summary>
        /// UWP alignment combo box whose items come from DataSourceViewModel. Each drop-down row
        /// draws an icon glyph next to its text, while the closed box shows only IconText.
        /// Selection goes to FontAlignment_SelectionChanged, and opening goes to
        /// Alignment_DropDownOpened.
        /// </summary>
        private void CreateFontAlignmentItem()
        {
            alignmentCombobox = new SfComboBoxExt();

            alignmentCombobox.ComboBox.SelectionChanged += FontAlignment_SelectionChanged;

            alignmentCombobox.ComboBox.DropDownOpen += Alignment_DropDownOpened;

            DataSourceViewModel alignmentDataSource = new DataSourceViewModel();

            alignmentCombobox.ComboBox.BindingContext = alignmentDataSource;

            // The template builds one horizontal row per item: a borderless, transparent button
            // bound to IconText in the icon font, then a label bound to Text.
            DataTemplate itemTemplate = new DataTemplate(() =>
            {
                var grid = new StackLayout()
                {
                    Orientation = StackOrientation.Horizontal
                };

                var iconText = new SfButton();

                iconText.SetBinding(SfButton.TextProperty, "IconText");

                iconText.FontFamily = this.Font;

                iconText.FontSize = 16;

                iconText.TextColor = this.richTextEditor.ToolbarSettings.TextColor;

                iconText.BackgroundColor = Color.Transparent;

                iconText.BorderWidth = 0;

                var label = new Label() { FontSize = 16 };

                label.SetBinding(Label.TextProperty, "Text");

                grid.Children.Add(iconText);

                grid.Children.Add(label);

                return new ViewCell { View = grid };
            });


            alignmentCombobox.ComboBox.DisplayMemberPath = "IconText";

            alignmentCombobox.ComboBox.ItemTemplate = itemTemplate;

            alignmentCombobox.ComboBox.DataSource = alignmentDataSource.DataCollection;

            this.SetStyleForAlignmentComboBox();

            this.toolbar.ToolbarItems.Add(alignmentCombobox);
        }

        /// <summary>
        /// The closed box is 70 wide and shows the left-alignment glyph in the icon font. On UWP
        /// its drop-down, which holds icon plus text, is 170 wide.
        /// </summary>
        private void SetStyleForAlignmentComboBox()
        {
            this.alignmentCombobox.ComboBox.Text = LeftAlignment;

            this.alignmentCombobox.ComboBox.BackgroundColor = this.richTextEditor.ToolbarSettings.BackgroundColor;

            this.alignmentCombobox.ComboBox.DropDownCornerRadius = 0;

            this.alignmentCombobox.ComboBox.TextColor = this.richTextEditor.ToolbarSettings.TextColor;

            alignmentCombobox.ComboBox.FontFamily = this.Font;

            this.alignmentCombobox.ComboBox.TextSize = 16;

            if (Device.RuntimePlatform == "UWP")
            {
                this.alignmentCombobox.ComboBox.DropDownBackgroundColor = Color.FromHex("#FFFFFF");

                this.alignmentCombobox.ComboBox.SelectedDropDownItemColor = Color.FromHex("#BDBDBD");

                this.alignmentCombobox.ComboBox.DropDownWidth = 170;
            }

            this.alignmentCombobox.ComboBox.WidthRequest = 70;

            this.alignmentCombobox.ComboBox.IsSelectedItemsVisibleInDropDown = true;

            this.alignmentCombobox.ComboBox.ShowBorder = false;
        }

        /// <summary>
        /// UWP font size combo box over the same seven sizes. Text "12" and SelectedIndex 2 both
        /// point at the 12 entry, so the shown value and the selection agree.
        /// </summary>
        private void CreateFontSizeItemforUWP()
        {
            fontSizeCombobox = new SfComboBoxExt();

            fontSizeCombobox.ComboBox.SelectionChanged += ComboBox_SelectionChanged;

            fontSizeCombobox.ComboBox.DropDownOpen += FontSizeComboBox_DropDownOpen;

            fontSizeCombobox.ComboBox.ComboBoxSource = InitializeFontSize();

            fontSizeCombobox.ComboBox.Text = "12";

            fontSizeCombobox.ComboBox.BackgroundColor = this.richTextEditor.ToolbarSettings.BackgroundColor;

            fontSizeCombobox.ComboBox.DropDownCornerRadius = 0;

            fontSizeCombobox.ComboBox.TextColor = this.richTextEditor.ToolbarSettings.TextColor;

            fontSizeCombobox.ComboBox.FontFamily = this.Font;

            fontSizeCombobox.ComboBox.TextSize = 16;

            fontSizeCombobox.ComboBox.DropDownBackgroundColor = Color.FromHex("#FFFFFF");

            fontSizeCombobox.ComboBox.SelectedDropDownItemColor = Color.FromHex("#BDBDBD");

            fontSizeCombobox.ComboBox.DropDownWidth = 70;

            fontSizeCombobox.ComboBox.WidthRequest = 80;

            fontSizeCombobox.ComboBox.IsSelectedItemsVisibleInDropDown = true;

            fontSizeCombobox.ComboBox.ShowBorder = false;

            fontSizeCombobox.ComboBox.SelectedIndex = 2;

            this.toolbar.ToolbarItems.Add(fontSizeCombobox);

        }

        /// <summary>
        /// Before the size list opens, hides both palettes and closes the alignment drop-down. The
        /// paragraph drop-down is not touched here.
        /// </summary>
        private void FontSizeComboBox_DropDownOpen(object sender, EventArgs e)
        {
            if (FontColorGrid != null)
            {
                FontColorGrid.IsVisible = false;
            }
            if (BackColorGrid != null)
            {
                BackColorGrid.IsVisible = false;
            }
            if (alignmentCombobox != null)
            {
                alignmentCombobox.ComboBox.IsDropDownOpen = false;
            }
        }

        /// <summary>
        /// UWP paragraph format combo box over the ParagraphFormat names. It is 140 wide, starts at
        /// index 6, and is appended after the font size item.
        /// </summary>
        private void CreateFontStyleItemforUWP()
        {
            fontStylecombobox = new SfComboBoxExt();

            fontStylecombobox.ComboBox.SelectionChanged += FontStyleComboBox_SelectionChanged;

            fontStylecombobox.ComboBox.DropDownOpen += FontStyleComboBox_DropDownOpen;

            fontStylecombobox.ComboBox.ComboBoxSource = InitializeHeadingStyle();

            fontStylecombobox.ComboBox.Text = "12";

            fontStylecombobox.ComboBox.BackgroundColor = this.richTextEditor.ToolbarSettings.BackgroundColor;

            fontStylecombobox.ComboBox.DropDownCornerRadius = 0;

            fontStylecombobox.ComboBox.TextColor = this.richTextEditor.ToolbarSettings.TextColor;

            fontStylecombobox.ComboBox.FontFamily = this.Font;

            fontStylecombobox.ComboBox.TextSize = 16;

            fontStylecombobox.ComboBox.DropDownBackgroundColor = Color.FromHex("#FFFFFF");

            fontStylecombobox.ComboBox.SelectedDropDownItemColor = Color.FromHex("#BDBDBD");

            fontStylecombobox.ComboBox.DropDownWidth = 140;

            fontStylecombobox.ComboBox.WidthRequest = 140;

            fontStylecombobox.ComboBox.IsSelectedItemsVisibleInDropDown = true;

            fontStylecombobox.ComboBox.ShowBorder = false;

            fontStylecombobox.ComboBox.SelectedIndex = 6;

            this.toolbar.ToolbarItems.Add(fontStylecombobox);
        }

        /// <summary>
        /// Same rule as the size drop-down: both palettes hide and the alignment drop-down closes
        /// before the paragraph list opens.
        /// </summary>
        private void FontStyleComboBox_DropDownOpen(object sender, EventArgs e)
        {
            if (FontColorGrid != null)
            {
                FontColorGrid.IsVisible = false;
            }
            if (BackColorGrid != null)
            {
                BackColorGrid.IsVisible = false;
            }
            if (alignmentCombobox != null)
            {
                alignmentCombobox.ComboBox.IsDropDownOpen = false;
            }
        }

        /// <summary>
        /// Reads the chosen enum name from SelectedItem and lets SetParagraphStyle turn it into a
        /// tag.
        /// </summary>
        private void FontStyleComboBox_SelectionChanged(object sender, Syncfusion.XForms.ComboBox.SelectionChangedEventArgs e)
        {
            this.HideColorSubToolBar();

            this.SetParagraphStyle(fontStylecombobox.ComboBox.SelectedItem.ToString());
        }

        /// <summary>
        /// UWP size change. e.Value is the picked size string, for example "18", which is sent as
        /// "18pt" and then written back as the combo box text.
        /// </summary>
        private void ComboBox_SelectionChanged(object sender, Syncfusion.XForms.ComboBox.SelectionChangedEventArgs e)
        {
            this.HideColorSubToolBar();

            this.richTextEditor.SetFontSize(e.Value.ToString() + "pt");

            this.fontSizeCombobox.Text = e.Value.ToString();
        }
        /// <summary>
        /// Only values of type AlignmentButtonDataSource are handled; the item's Text decides which
        /// editor alignment call runs.
        /// </summary>
        private void FontAlignment_SelectionChanged(object sender, Syncfusion.XForms.ComboBox.SelectionChangedEventArgs e)
        {
            this.HideColorSubToolBar();

            if (e.Value is AlignmentButtonDataSource)
            {
                var alignment = (e.Value as AlignmentButtonDataSource).Text;

                switch (alignment)
                {
                    case "Align Right":
                        this.richTextEditor.AlignRight();
                        break;
                    case "Align Left":
                        this.richTextEditor.AlignLeft();
                        break;
                    case "Align Center":
                        this.richTextEditor.AlignCenter();
                        break;
                    case "Justify":
                        this.richTextEditor.AlignFull();
                        break;
                    default:
                        this.richTextEditor.AlignRight();
                        break;
                }
            }
        }

        /// <summary>
        /// Mobile SELECT handler for sizes. It sends the picked size with a "pt" suffix, so "24"
        /// becomes "24pt", shows the bare number on the button and closes the picker.
        /// </summary>
        private void FontSize_Changed(object sender, EventArgs e)
        {
            this.HideColorSubToolBar();

            this.richTextEditor.SetFontSize(this.sizePicker.SelectedItem.ToString() + "pt");

            this.fontSizeButton.Text = this.sizePicker.SelectedItem.ToString();

            this.sizePicker.IsOpen = false;
        }

        /// <summary>
        /// Records "BgColor" first, so a swatch click then applies a highlight. On mobile it shows
        /// the swatches and marks the one equal to the button's border color. On UWP it toggles the
        /// palette, creating it on first use, and hides the text color palette so at most one
        /// palette shows.
        /// </summary>
        private void BackcolorButton_Clicked(object sender, EventArgs e)
        {

            toolbarParent = "BgColor";

            if (Device.RuntimePlatform != "UWP")
            {
                //For mobile
                this.InitializeSubToolBarOnDemand();

                this.DisplayColorSubToolBar("BgColor");

                // UpdateBackColor set this border to the current highlight, so "E00009" becomes
                // #E00009 and matches the swatch built from "#E00009". With no highlight the
                // border is transparent and no swatch matches.
                this.SetColorBorder(this.backcolorButton.Border.BorderColor);
            }
            else
            {
                //For desktop

                if (BackColorGrid == null)
                    InitializeHighlightColorGrid();


                // A palette created just above starts hidden, so the first click shows it and the
                // next click hides it.
                if (BackColorGrid != null && !BackColorGrid.IsVisible)
                {
                    BackColorGrid.IsVisible = true;
                }
                else
                {
                    BackColorGrid.IsVisible = false;
                }

                if (FontColorGrid != null && FontColorGrid.IsVisible)
                {
                    FontColorGrid.IsVisible = false;
                }
            }
        }

        /// <summary>
        /// Mirror of BackcolorButton_Clicked for text color. It records "FontColor" so swatch
        /// clicks go to SetFontColor, and hides the highlight palette on UWP.
        /// </summary>
        private void FontColorButton_Clicked(object sender, EventArgs e)
        {

            toolbarParent = "FontColor";

            if (Device.RuntimePlatform != "UWP")
            {
                //For Mobile
                this.InitializeSubToolBarOnDemand();

                this.DisplayColorSubToolBar("FontColor");

                // Marks the swatch equal to the current text color. Black counts as the default in
                // UpdateFontColor and leaves the border transparent, so no swatch is marked for
                // black.
                this.SetColorBorder(this.fontColorButton.Border.BorderColor);
            }

            else
            {
                //for desktop
                if (FontColorGrid == null)
                {
                    // Created on first use; later clicks reuse the same palette.
                    InitializeFontColorGrid();
                }

                if (FontColorGrid != null && !FontColorGrid.IsVisible)
                {
                    FontColorGrid.IsVisible = true;
                }
                else
                {
                    FontColorGrid.IsVisible = false;
                }

                if (BackColorGrid != null && BackColorGrid.IsVisible)
                {
                    BackColorGrid.IsVisible = false;
                }
            }
        }

        private void UnderlineButton_Clicked(object sender, EventArgs e)
        {
            this.HideColorSubToolBar();

            this.richTextEditor.ToggleUnderline();
        }

        private void ItalicButton_Clicked(object sender, EventArgs e)
        {
            this.HideColorSubToolBar();

            this.richTextEditor.ToggleItalic();
        }

        /// <summary>
        /// Mobile SELECT handler for the paragraph picker. It applies the format, shows its name on
        /// the button and closes the picker.
        /// </summary>
        private void FontStyle_SelectionChanged(object sender, EventArgs e)
        {
            this.HideColorSubToolBar();

            this.SetParagraphStyle(this.stylePicker.SelectedItem.ToString());

            this.fontStyleButton.Text = this.stylePicker.SelectedItem.ToString();

            this.stylePicker.IsOpen = false;
        }

        /// <summary>
        /// Maps a ParagraphFormat name to the tag the editor takes: Heading1 to "h1" through
        /// Heading4 to "h4", Code to "code", Quotation to "blockquote", and any other member to
        /// "p". The names come from the enum itself, so Enum.Parse matches them; a string that is
        /// not a member name makes Enum.Parse throw.
        /// </summary>
        private void SetParagraphStyle(string styleName)
        {
            switch (Enum.Parse(typeof(ParagraphFormat), styleName))
            {
                case ParagraphFormat.Heading1:
                    {
                        this.richTextEditor.SetParagraphFormat("h1");
                        break;
                    }
                case ParagraphFormat.Heading2:
                    {
                        this.richTextEditor.SetParagraphFormat("h2");
                        break;
                    }
                case ParagraphFormat.Heading3:
                    {
                        this.richTextEditor.SetParagraphFormat("h3");
                        break;
                    }
                case ParagraphFormat.Heading4:
                    {
                        this.richTextEditor.SetParagraphFormat("h4");
                        break;
                    }
                case ParagraphFormat.Code:
                    {
                        this.richTextEditor.SetParagraphFormat("code");
                        break;
                    }
                case ParagraphFormat.Quotation:
                    {
                        this.richTextEditor.SetParagraphFormat("blockquote");
                        break;
                    }
                // Paragraph and any member not listed above fall here.
                default:
                    {
                        this.richTextEditor.SetParagraphFormat("p");
                        break;
                    }
            }
        }

        private void NumberedListButton_Clicked(object sender, EventArgs e)
        {
            this.HideColorSubToolBar();

            this.richTextEditor.ToggleNumberedList();
        }

        private void BulletListButton_Clicked(object sender, EventArgs e)
        {
            this.HideColorSubToolBar();

            this.richTextEditor.ToggleBulletList();
        }

        private void ClearFormatButton_Clicked(object sender, EventArgs e)
        {
            this.HideColorSubToolBar();

            this.richTextEditor.ClearFormat();
        }

        private void IncreaseIndentButton_Clicked(object sender, EventArgs e)
        {
            this.HideColorSubToolBar();

            this.richTextEditor.IncreaseIndent();
        }

        private void DecreaseIndentButton_Clicked(object sender, EventArgs e)
        {
            this.HideColorSubToolBar();

            this.richTextEditor.DecreaseIndent();
        }

        /// <summary>
        /// Shared swatch handler. On mobile the sender is a sub-toolbar swatch whose Name is its
        /// hex string. On UWP the sender is read as an SfButton and its background color is turned
        /// into hex. toolbarParent chooses text color when it is "FontColor" and highlight
        /// otherwise.
        /// </summary>
        internal void Colorbtn_Clicked(object sender, EventArgs e)
        {
            this.HideColorSubToolBar();

            if (Device.RuntimePlatform != "UWP")
            {
                if (toolbarParent == "FontColor")
                    this.richTextEditor.SetFontColor((sender as SfToolbarItem).Name);
                else
                    this.richTextEditor.SetHighlightColor((sender as SfToolbarItem).Name);
            }
            else
            {
                // GetHexString converts the clicked button's background into "#RRGGBB".
                var colorHex = GetHexString((sender as SfButton).BackgroundColor);

                if (toolbarParent == "FontColor")
                {
                    this.richTextEditor.SetFontColor(colorHex);
                    // Only the palette that was used is hidden; the opening click already hid the
                    // other one.
                    FontColorGrid.IsVisible = false;
                }
                else
                {
                    this.richTextEditor.SetHighlightColor(colorHex);
                    BackColorGrid.IsVisible = false;
                }
            }
        }

        /// <summary>
        /// Scales each 0–1 channel by 255, truncates, and formats it as two upper-case hex digits;
        /// alpha is dropped. Example: R 1.0, G 0.5, B 0 gives 255, 127 (127.5 truncated) and 0, so
        /// "#FF7F00".
        /// </summary>
        private string GetHexString(Color color)
        {
            int red = (int)(color.R * 255);

            int green = (int)(color.G * 255);

            int blue = (int)(color.B * 255);

            return string.Format("#{0:X2}{1:X2}{2:X2}", red, green, blue);
        }

        /// <summary>
        /// Marks the swatch whose background equals borderColor with a white inner border and a
        /// blue outer border, and resets the frame colors of every other swatch. Items that are not
        /// extended buttons, or are named "default", are left alone. Color equality compares all
        /// four channels, including alpha.
        /// </summary>
        private void SetColorBorder(Color borderColor)
        {
            if (this.toolbarContainer != null)
            {
                if (toolbarContainer.SubToolbar.ToolbarItems != null)
                {
                    foreach (SfToolbarItem toolbarItem in this.toolbarContainer.SubToolbar.ToolbarItems)
                    {
                        SfButtonItemExt item = toolbarItem as SfButtonItemExt;

                        if (item != null && item.Name != "default")
                        {
                            if (item.BackgroundColor.Equals(borderColor))
                            {
                                // Only the matching swatch has its border width set here.
                                item.Button.BorderWidth = 1;

                                item.Button.BorderColor = Color.White;

                                item.Border.BorderColor = Color.FromHex("#046EE4");
                            }
                            else
                            {
                                item.Button.BorderColor = Color.FromHex("#CDCDCD");

                                item.Border.BorderColor = Color.Transparent;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The four alignment children close the sub-toolbar first, then align. UpdateToolbar later
        /// switches the main alignment glyph to match.
        /// </summary>
        private void LeftAlignment_Clicked(object sender, EventArgs e)
        {
            this.HideColorSubToolBar();

            this.richTextEditor.AlignLeft();
        }
        private void CenterAlignment_Clicked(object sender, EventArgs e)
        {
            this.HideColorSubToolBar();

            this.richTextEditor.AlignCenter();
        }
        private void RightAlignment_Clicked(object sender, EventArgs e)
        {
            this.HideColorSubToolBar();

            this.richTextEditor.AlignRight();
        }
        private void JustifyAlignment_Clicked(object sender, EventArgs e)
        {
            this.HideColorSubToolBar();

            this.richTextEditor.AlignFull();
        }

        /// <summary>
        /// Same one-popup rule as the other UWP drop-down handlers: both palettes hide and the
        /// paragraph drop-down closes. The size drop-down is left open.
        /// </summary>
        private void Alignment_DropDownOpened(object sender, EventArgs e)
        {
            if (Device.RuntimePlatform == "UWP")
            {
                if (FontColorGrid != null)
                {
                    FontColorGrid.IsVisible = false;
                }
                if (BackColorGrid != null)
                {
                    BackColorGrid.IsVisible = false;
                }
                if (fontStylecombobox != null)
                {
                    fontStylecombobox.ComboBox.IsDropDownOpen = false;
                }
            }
        }

        /// <summary>
        /// Collection-changed handler that copies each newly added item into the sub-toolbar on
        /// every platform except iOS and macOS. Only Add actions are copied; removals, replacements
        /// and resets are ignored.
        /// </summary>
        internal void OnColorToolbarItemChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (Device.RuntimePlatform != "iOS" && Device.RuntimePlatform != "macOS")
            {
                if (e.Action == NotifyCollectionChangedAction.Add)
                {
                    foreach (SfToolbarItem item in e.NewItems)
                        this.toolbarContainer.SubToolbar.ToolbarItems.Add(item);
                }
            }
        }

        #endregion
        #region private methods

        /// <summary>
        /// Hides the sub-toolbar grid and resets the color buttons, and on mobile the alignment
        /// button, to the toolbar background. Every command handler calls it first, so running a
        /// command closes any open color or alignment picker.
        /// </summary>
        internal void HideColorSubToolBar()
        {
            if (this.toolbarContainer.SubToolbar != null)
            {
                this.toolbarContainer.SubToolbarGrid.IsVisible = false;
            }
            if (this.fontColorButton != null)
            {
                this.fontColorButton.Button.BackgroundColor = richTextEditor.ToolbarSettings.BackgroundColor;
            }

            if (this.backcolorButton != null)
            {
                this.backcolorButton.Button.BackgroundColor = richTextEditor.ToolbarSettings.BackgroundColor;
            }

            // The alignment button exists only on mobile; UWP uses the combo box instead.
            if (Device.RuntimePlatform != "UWP")
            {
                if (alignmentButton != null)
                {
                    this.alignmentButton.Button.BackgroundColor = richTextEditor.ToolbarSettings.BackgroundColor;
                }
            }
        }

        /// <summary>
        /// Tells the sub-toolbar which item opened it, shows its grid and filters its items down to
        /// the "color" group.
        /// </summary>
        internal void DisplayColorSubToolBar(string parent)
        {
            this.toolbarContainer.SubToolbar.parentItem = parent;

            this.toolbarContainer.SubToolbarGrid.IsVisible = true;

            this.ShowToolbarItems(this.toolbarContainer.SubToolbar.ToolbarItems, "color");
        }

        /// <summary>
        /// Shows items whose ParentGroup equals group and hides all others, so one set of
        /// sub-toolbar items serves both colors and alignment. Items with no ParentGroup never
        /// match and are always hidden.
        /// </summary>
        private void ShowToolbarItems(SfToolbarItemCollection toolbarItems, string group)
        {
            foreach (SfToolbarItem item in toolbarItems)
            {
                if (item.ParentGroup != group)
                {
                    ToggleVisibility(item, false);
                }
                else
                {
                    ToggleVisibility(item, true);
                }
            }
        }

        /// <summary>
        /// Extended items also have a Border, which is shown or hidden together with the Button.
        /// </summary>
        private void ToggleVisibility(SfToolbarItem item, bool visibility)
        {
            item.Button.IsVisible = visibility;

            if (item is SfButtonItemExt)
            {
                (item as SfButtonItemExt).Border.IsVisible = visibility;
            }
        }

        /// <summary>
        /// Like DisplayColorSubToolBar, but filters to the "align" group and also stores parent in
        /// toolbarParent.
        /// </summary>
        internal void DisplayAlignmentSubToolBar(string parent)
        {
            this.toolbarParent = parent;

            this.toolbarContainer.SubToolbar.parentItem = parent;

            this.toolbarContainer.SubToolbarGrid.IsVisible = true;

            this.ShowToolbarItems(this.toolbarContainer.SubToolbar.ToolbarItems, "align");
        }

        /// <summary>
        /// Writes an editor status onto the toolbar. The work is queued with
        /// BeginInvokeOnMainThread so item properties are changed on the UI thread, whichever
        /// thread calls this. It first hides the sub-toolbar, then updates the toggles, colors,
        /// size, lists, alignment and paragraph format; each step skips items that were not
        /// created.
        /// </summary>
        internal void UpdateToolbar(SfToolbarStatus status)
        {

            Device.BeginInvokeOnMainThread(() =>
            {

                // Closing first means an open color or alignment sub-toolbar disappears whenever a
                // new status arrives.
                toolbarContainer.HideSubToolbar();

                this.UpdateToolbarItem(boldButton, status.bold);

                this.UpdateToolbarItem(italicButton, status.italic);

                this.UpdateToolbarItem(underlineButton, status.underline);

                this.UpdateFontColor(status);

                this.UpdateBackColor(status);

                this.UpdateFontSize(status);

                this.UpdateToolbarItem(numberListButton, status.orderedlist);

                this.UpdateToolbarItem(bulletListButton, status.unorderedlist);

                this.UpdateAlignment(status);

                this.UpdateFontStyle(status);

            });
        }

        /// <summary>
        /// Sets IsChecked from the flag. For the five checkable buttons, the visual states from
        /// ApplyVSMToButton then switch the background. A null item, meaning the option was not
        /// chosen, is skipped.
        /// </summary>
        private void UpdateToolbarItem(SfToolbarItem item, bool isEnabled)
        {
            if (item != null)
            {
                if (isEnabled)
                {
                    item.Button.IsChecked = true;
                }
                else
                {
                    item.Button.IsChecked = false;
                }
            }
        }

        /// <summary>
        /// Shows the status size without "pt", so "18pt" becomes "18"; a null or empty size shows
        /// "12". On mobile both the button text and the picker selection are set, so the picker
        /// opens on the same value.
        /// </summary>
        private void UpdateFontSize(SfToolbarStatus status)
        {
            // Only one of the two controls exists per platform, and the platform branches below
            // use the one that was created.
            if (this.fontSizeButton != null || fontSizeCombobox != null)
            {
                if (!string.IsNullOrEmpty(status.fontsize))
                {
                    if (Device.RuntimePlatform != "UWP")
                    {
                        this.sizePicker.SelectedItem = this.fontSizeButton.Text = status.fontsize.Replace("pt", "");
                    }
                    else
                    {
                        fontSizeCombobox.ComboBox.Text = status.fontsize.Replace("pt", "");
                    }
                }
                else
                {
                    if (Device.RuntimePlatform != "UWP")
                        this.sizePicker.SelectedItem = this.fontSizeButton.Text = "12";
                    else
                        fontSizeCombobox.ComboBox.Text = "12";
                }
            }
        }

        /// <summary>
        /// A non-empty color other than "000000" counts as active: the button border takes that
        /// color and the button gets TOGGLE_COLOR. Empty or black clears the border and restores
        /// the toolbar background. The comparison is against "000000" with no "#".
        /// </summary>
        private void UpdateFontColor(SfToolbarStatus status)
        {
            if (this.fontColorButton != null)
            {
                if (!string.IsNullOrEmpty(status.fontcolor) && (status.fontcolor != "000000"))
                {
                    this.fontColorButton.Border.BorderColor = Color.FromHex(status.fontcolor);

                    this.fontColorButton.Button.BorderColor = Color.White;

                    this.fontColorButton.Button.BackgroundColor = this.TOGGLE_COLOR;

                    this.fontColorButton.Button.FontSize = (Device.RuntimePlatform == "Android") ? 18 : 24;
                }
                else
                {
                    this.fontColorButton.Button.BorderColor = Color.Transparent;

                    this.fontColorButton.Button.BackgroundColor = richTextEditor.ToolbarSettings.BackgroundColor;

                    this.fontColorButton.Border.BorderColor = Color.Transparent;

                    this.fontColorButton.Button.FontSize = (Device.RuntimePlatform == "Android") ? 18 : 24;
                }
            }
        }

        private void UpdateBackColor(SfToolbarStatus status)
        {
            if (this.backcolorButton != null)
            {
                //backcolor
                if (!string.IsNullOrEmpty(status.backgroundcolor) && (status.backgroundcolor != "FFFFFE"))
                {
                    // For example, "E00009" gives a border of #E00009. BackcolorButton_Clicked
                    // compares that border with the swatch colors. Empty or "FFFFFE" counts as no
                    // highlight, the same value DefaultButton_Clicked sends with "#".
                    this.backcolorButton.Border.BorderColor = Color.FromHex(status.backgroundcolor);

                    this.backcolorButton.Button.BorderColor = Color.White;

                    this.backcolorButton.Button.BackgroundColor = this.TOGGLE_COLOR;

                    this.backcolorButton.Button.FontSize = (Device.RuntimePlatform == "Android") ? 18 : 24;
                }
                else
                {
                    this.backcolorButton.Border.BorderColor = Color.Transparent;

                    this.backcolorButton.Button.BorderColor = Color.Transparent;

                    this.backcolorButton.Button.BackgroundColor = richTextEditor.ToolbarSettings.BackgroundColor;

                    this.backcolorButton.Button.FontSize = (Device.RuntimePlatform == "Android") ? 18 : 24;
                }
            }
        }

        /// <summary>
        /// Maps the status tag back to a ParagraphFormat name for the button or combo box text, the
        /// reverse of SetParagraphStyle. On mobile, heading tags make the button label bold and the
        /// other tags remove the bold. An empty or unlisted tag leaves the display unchanged.
        /// </summary>
        private void UpdateFontStyle(SfToolbarStatus status)
        {
            if (this.fontStyleButton != null || this.fontStylecombobox != null)
            {
                if (!string.IsNullOrEmpty(status.formats))
                {
                    switch (status.formats)
                    {
                        case "h1":
                            {
                                if (Device.RuntimePlatform != "UWP")
                                {
                                    this.stylePicker.SelectedItem = this.fontStyleButton.Text = ParagraphFormat.Heading1.ToString();

                                    this.fontStyleButton.Button.FontAttributes = FontAttributes.Bold;
                                }
                                else
                                {
                                    fontStylecombobox.ComboBox.Text = ParagraphFormat.Heading1.ToString();
                                }
                                break;
                            }
                        case "h2":
                            {
                                if (Device.RuntimePlatform != "UWP")
                                {
                                    this.stylePicker.SelectedItem = this.fontStyleButton.Text = ParagraphFormat.Heading2.ToString();

                                    this.fontStyleButton.Button.FontAttributes = FontAttributes.Bold;
                                }
                                else
                                {
                                    fontStylecombobox.ComboBox.Text = ParagraphFormat.Heading2.ToString();
                                }
                                break;
                            }
                        case "h3":
                            {
                                if (Device.RuntimePlatform != "UWP")
                                {
                                    this.stylePicker.SelectedItem = this.fontStyleButton.Text = ParagraphFormat.Heading3.ToString();

                                    this.fontStyleButton.Button.FontAttributes = FontAttributes.Bold;
                                }
                                else
                                {
                                    fontStylecombobox.ComboBox.Text = ParagraphFormat.Heading3.ToString();
                                }
                                break;
                            }
                        case "h4":
                            {
                                if (Device.RuntimePlatform != "UWP")
                                {
                                    this.stylePicker.SelectedItem = this.fontStyleButton.Text = ParagraphFormat.Heading4.ToString();

                                    this.fontStyleButton.Button.FontAttributes = FontAttributes.Bold;
                                }
                                else
                                {
                                    fontStylecombobox.ComboBox.Text = ParagraphFormat.Heading4.ToString();
                                }
                                break;
                            }
                        case "p":
                            {
                                if (Device.RuntimePlatform != "UWP")
                                {
                                    this.stylePicker.SelectedItem = this.fontStyleButton.Text = ParagraphFormat.Paragraph.ToString();

                                    this.fontStyleButton.Button.FontAttributes = FontAttributes.None;
                                }
                                else
                                {
                                    fontStylecombobox.ComboBox.Text = ParagraphFormat.Paragraph.ToString();
                                }
                                break;
                            }
                        case "code":
                            {
                                if (Device.RuntimePlatform != "UWP")
                                {
                                    this.stylePicker.SelectedItem = this.fontStyleButton.Text = ParagraphFormat.Code.ToString();

                                    this.fontStyleButton.Button.FontAttributes = FontAttributes.None;
                                }
                                else
                                {
                                    fontStylecombobox.ComboBox.Text = ParagraphFormat.Code.ToString();
                                }
                                break;
                            }
                        case "blockquote":
                            {
                                if (Device.RuntimePlatform != "UWP")
                                {
                                    this.stylePicker.SelectedItem = this.fontStyleButton.Text = ParagraphFormat.Quotation.ToString();

                                    this.fontStyleButton.Button.FontAttributes = FontAttributes.None;
                                }
                                else
                                {
                                    fontStylecombobox.ComboBox.Text = ParagraphFormat.Quotation.ToString();
                                }
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Maps "justifyleft", "justifycenter", "justifyright" and "justifyfull" to the matching
        /// glyph on the mobile button, or to combo indices 0 to 3 on UWP. An unlisted value changes
        /// nothing.
        /// </summary>
        private void UpdateAlignment(SfToolbarStatus status)
        {
            if (this.alignmentButton != null || this.alignmentCombobox != null)
            {
                if (!string.IsNullOrEmpty(status.alignments))
                {
                    switch (status.alignments)
                    {
                        case "justifyleft":
                            {
                                if (Device.RuntimePlatform != "UWP")
                                    this.alignmentButton.Button.Text = this.LeftAlignment;
                                else
                                    alignmentCombobox.ComboBox.SelectedIndex = 0;
                                break;
                            }
                        case "justifycenter":
                            {
                                if (Device.RuntimePlatform != "UWP")
                                    this.alignmentButton.Button.Text = this.CenterAlignment;
                                else
                                    alignmentCombobox.ComboBox.SelectedIndex = 1;
                                break;
                            }
                        case "justifyright":
                            {
                                if (Device.RuntimePlatform != "UWP")
                                    this.alignmentButton.Button.Text = this.RightAlignment;
                                else
                                    alignmentCombobox.ComboBox.SelectedIndex = 2;
                                break;
                            }
                        case "justifyfull":
                            {
                                if (Device.RuntimePlatform != "UWP")
                                    this.alignmentButton.Button.Text = this.Justify;
                                else
                                    alignmentCombobox.ComboBox.SelectedIndex = 3;
                                break;
                            }
                    }
                }
                else
                {
                    // An empty alignment status resets the display to left alignment.
                    if (Device.RuntimePlatform != "UWP")
                        this.alignmentButton.Button.Text = this.LeftAlignment;
                    else
                        alignmentCombobox.ComboBox.SelectedIndex = 0;
                }
            }
        }
        #endregion
    }
}

/*
 * Exercises the toolbar items on Android, iOS and UWP by raising their buttons' Clicked events or
 * setting combo box and picker selections. The tests then read the resulting state from
 * NativeRichTextEditor. They cover the toggle and indent buttons, the colour and alignment
 * sub-toolbar row, the font size and paragraph pickers, and the UWP colour grids and combo boxes.
 * Native, Click, Swatch and Footer are shared helpers that look up the native editor, a
 * sub-toolbar swatch and a picker footer button.
 */
using System.Linq;
using Syncfusion.XForms.Border;
using Syncfusion.XForms.Buttons;
using Syncfusion.XForms.RichTextEditor;
using StubPlatform;
using Xamarin.Forms;
using Xunit;

namespace RichTextEditor.Tests
{
    public class ToolbarItemTests
    {
        [Theory]
        [InlineData("Android")]
        [InlineData("iOS")]
        public void EachToggleAndIndentButtonReachesItsCommand(string platform)
        {
            var editor = Host.Start(platform);
            var items = editor.Toolbar.ToolbarItems;
            var native = Native(editor);

            // Clicks bold, italic, underline, bullet list, increase indent twice, then decrease
            // indent: the indent goes 1, 2, then back to 1.
            foreach (var index in new[] { 0, 1, 2, 7, 10, 10, 11 })
            {
                Click(items[index].Button);
            }

            Assert.True(native.Bold && native.Italic && native.Underline && native.UnorderedList);
            Assert.Equal(1, native.IndentLevel);
            Assert.True(items[0].Button.IsChecked);
            // Clicking the numbered list turns it on and unchecks the bullet list button.
            Click(items[8].Button);
            Assert.True(native.OrderedList);
            Assert.False(items[7].Button.IsChecked);
            // Item 12 is clear format; it resets bold, italic and underline and unchecks the bold
            // button.
            Click(items[12].Button);
            Assert.False(native.Bold || native.Italic || native.Underline);
            Assert.False(items[0].Button.IsChecked);
            // iOS shows the items itself: the toolbar does not hold them as children.
            Assert.Equal(platform == "iOS", editor.Toolbar.Children.Count == 0);
        }

        [Fact]
        public void TheColourRowAppliesASwatchByTheButtonThatOpenedItAndOutlinesTheCurrentOne()
        {
            var editor = Host.Start("Android");
            var items = editor.Toolbar.ToolbarItems;
            var native = Native(editor);
            // The container holds the sub-toolbar row that the colour and alignment buttons open.
            var container = editor.GetToolbarContainer();

            // The font colour button opens the row with its 11 colour swatches shown and the
            // alignment items hidden. No swatch is outlined before a colour has been applied.
            Click(items[3].Button);
            Assert.True(container.SubToolbarGrid.IsVisible);
            var row = container.SubToolbar.ToolbarItems;
            Assert.Equal(11, row.Count(item => item.ParentGroup == "color" && item.Button.IsVisible));
            Assert.All(row.Where(item => item.ParentGroup == "align"), item => Assert.False(item.Button.IsVisible));
            Assert.All(row.OfType<SfButtonItemExt>(), item => Assert.Equal(Color.Transparent, item.Border.BorderColor));

            // Choosing a swatch applies its colour, which the native side reports as rgb() with
            // decimal channels: E0, 00, 09 give 224, 0, 9. The choice also closes the row.
            Click(Swatch(editor, "#E00009").Button);
            Assert.Equal("rgb(224, 0, 9)", native.FontColor);
            Assert.False(container.SubToolbarGrid.IsVisible);

            // Reopening the row outlines the current colour's swatch in #046EE4 and leaves the
            // other swatches transparent.
            Click(items[3].Button);
            Assert.Equal(Color.FromHex("#046EE4"), Swatch(editor, "#E00009").Border.BorderColor);
            Assert.Equal(Color.Transparent, Swatch(editor, "#FFD900").Border.BorderColor);
            // The close button is the Button inside the SfBorder in column 1 of the sub-toolbar
            // grid.
            var close = container.SubToolbarGrid.Children.OfType<SfBorder>().Single(border => Grid.GetColumn(border) == 1);
            Click((Button)close.Content);
            Assert.False(container.SubToolbarGrid.IsVisible);

            // Opened from the highlight button, the same row applies the swatch as the background
            // colour and leaves the font colour unchanged.
            Click(items[4].Button);
            Click(Swatch(editor, "#FFD900").Button);
            Assert.Equal("rgb(255, 217, 0)", native.BackgroundColor);
            Assert.Equal("rgb(224, 0, 9)", native.FontColor);
        }

        [Fact]
        public void TheAlignmentRowAlignsAndTheButtonShowsTheAlignment()
        {
            var editor = Host.Start("Android");
            var alignmentButton = editor.Toolbar.ToolbarItems[9];
            var native = Native(editor);
            var container = editor.GetToolbarContainer();

            Click(alignmentButton.Button);
            Assert.True(container.SubToolbarGrid.IsVisible);
            // row keeps the alignment items in toolbar order, which the alignments array below
            // matches: left, center, right, full.
            var row = container.SubToolbar.ToolbarItems.Where(item => item.ParentGroup == "align").ToList();
            Assert.All(row, item => Assert.True(item.Button.IsVisible));
            Assert.All(container.SubToolbar.ToolbarItems.Where(item => item.ParentGroup == "color"), item => Assert.False(item.Button.IsVisible));

            var alignments = new[] { "justifyleft", "justifycenter", "justifyright", "justifyfull" };
            // Starting at index 1 and ending at 0 means each click picks a different alignment
            // from the one before.
            foreach (var index in new[] { 1, 2, 3, 0 })
            {
                Click(row[index].Button);
                Assert.Equal(alignments[index], native.Alignment);
                // The alignment button takes the text of the item chosen.
                Assert.Equal(row[index].Button.Text, alignmentButton.Button.Text);
            }
        }

        [Fact]
        public void TheFontSizePickerOpensOnTheCaptionAndAppliesTheChosenSize()
        {
            var editor = Host.Start("Android");
            var fontSizeButton = editor.Toolbar.ToolbarItems[5];
            var picker = editor.ToolbarHelper.sizePicker;
            var native = Native(editor);

            // Clicking the size caption opens the picker with the current size selected, 12 at
            // first.
            Click(fontSizeButton.Button);
            Assert.True(picker.IsOpen);
            Assert.Equal("12", picker.SelectedItem);
            picker.SelectedItem = "18";
            // SELECT applies the size with pt appended, sets the caption to the bare number and
            // closes the picker.
            Click(Footer(picker, "SELECT"));
            Assert.Equal("18pt", native.FontSize);
            Assert.Equal("18", fontSizeButton.Text);
            Assert.False(picker.IsOpen);

            // The picker reopens on the last applied size. CANCEL closes it without applying the
            // 32 picked.
            Click(fontSizeButton.Button);
            Assert.Equal("18", picker.SelectedItem);
            picker.SelectedItem = "32";
            Click(Footer(picker, "CANCEL"));
            Assert.False(picker.IsOpen);
            Assert.Equal("18pt", native.FontSize);
        }

        [Fact]
        public void TheParagraphPickerAppliesTheChosenFormat()
        {
            var editor = Host.Start("Android");
            var paragraphButton = editor.Toolbar.ToolbarItems[6];
            var picker = editor.ToolbarHelper.stylePicker;
            var native = Native(editor);

            Click(paragraphButton.Button);
            Assert.True(picker.IsOpen);
            Assert.Equal("Paragraph", picker.SelectedItem);
            foreach (var format in new[] { "Heading1", "Heading2", "Heading3", "Heading4", "Code", "Quotation", "Paragraph" })
            {
                picker.SelectedItem = format;
                Click(Footer(picker, "SELECT"));
                Assert.Equal(format, paragraphButton.Text);
                Assert.Equal(format.StartsWith("Heading") ? FontAttributes.Bold : FontAttributes.None, paragraphButton.Button.FontAttributes);
                // Names map to tags: Paragraph to p, Code to code, Quotation to blockquote and
                // HeadingN to hN, for example Heading4 to h4.
                Assert.Equal(format == "Paragraph" ? "p" : format == "Code" ? "code" : format == "Quotation" ? "blockquote" : "h" + format.Last(), native.Format);
            }

            // Every SELECT closes the picker, so it is closed after the loop.
            Assert.False(picker.IsOpen);
        }

        [Fact]
        public void OnUWPTheColourGridsOpenOneAtATimeAndASwatchAppliesItsColour()
        {
            // On UWP the colours come from FontColorGrid and BackColorGrid on ToolbarHelper rather
            // than from the sub-toolbar row.
            var editor = Host.Start("UWP");
            var items = editor.Toolbar.ToolbarItems;
            var helper = editor.ToolbarHelper;
            var native = Native(editor);

            // Before either palette is opened there is nothing to close.
            helper.CloseSubToolBarItems();
            // Opening the highlight grid hides the font colour grid, so only one grid shows at a
            // time.
            Click(items[3].Button);
            Assert.True(helper.FontColorGrid.IsVisible);
            Click(items[4].Button);
            Assert.True(helper.BackColorGrid.IsVisible);
            Assert.False(helper.FontColorGrid.IsVisible);

            // Row 0, column 9 of the palette is #FD0100.
            Click((Button)helper.BackColorGrid.Children[9]);
            // Choosing a grid button applies its colour and hides the grid.
            Assert.Equal("rgb(253, 1, 0)", native.BackgroundColor);
            Assert.False(helper.BackColorGrid.IsVisible);

            Click(items[3].Button);
            // The font colour grid applies its child's colour in the same way, as the font colour.
            Click((Button)helper.FontColorGrid.Children[14]);
            Assert.Equal("rgb(220, 223, 241)", native.FontColor);
            Assert.False(helper.FontColorGrid.IsVisible);
        }

        [Fact]
        public void OnUWPTheComboBoxesApplyTheChosenItemAndOpeningOneClosesTheOthers()
        {
            var editor = Host.Start("UWP");
            var items = editor.Toolbar.ToolbarItems;
            // On UWP the size, paragraph and alignment items are SfComboBoxExt and are driven
            // through their ComboBox.
            var fontSize = ((SfComboBoxExt)items[5]).ComboBox;
            var paragraph = ((SfComboBoxExt)items[6]).ComboBox;
            var alignment = ((SfComboBoxExt)items[9]).ComboBox;
            var native = Native(editor);

            // Setting SelectedItem applies the choice at once with no confirming step: "24"
            // becomes 24pt.
            fontSize.SelectedItem = "24";
            Assert.Equal("24pt", native.FontSize);
            Assert.Equal("24", fontSize.Text);
            paragraph.SelectedItem = "Heading2";
            Assert.Equal("h2", native.Format);
            Assert.Equal("Heading2", paragraph.Text);
            // Alignment is chosen by index: 2 is right and 3 is full.
            alignment.SelectedIndex = 2;
            Assert.Equal("justifyright", native.Alignment);
            alignment.SelectedIndex = 3;
            Assert.Equal("justifyfull", native.Alignment);

            // Opening a drop-down hides the open colour grid and closes any other drop-down that
            // is open.
            Click(items[3].Button);
            alignment.IsDropDownOpen = true;
            fontSize.IsDropDownOpen = true;
            Assert.False(editor.ToolbarHelper.FontColorGrid.IsVisible);
            Assert.False(alignment.IsDropDownOpen);

            // Closing works both ways: each drop-down closes when the other opens.
            alignment.IsDropDownOpen = true;
            paragraph.IsDropDownOpen = true;
            Assert.False(alignment.IsDropDownOpen);
            alignment.IsDropDownOpen = true;
            Assert.False(paragraph.IsDropDownOpen);
        }

        private static NativeRichTextEditor Native(SfRichTextEditor editor)
        {
            return (NativeRichTextEditor)editor.SFRTEView.NativeObject;
        }

        /// <summary>
        /// Raises the button's Clicked event through IButtonController.SendClicked.
        /// </summary>
        private static void Click(Button button)
        {
            ((IButtonController)button).SendClicked();
        }

        private static SfButtonItemExt Swatch(SfRichTextEditor editor, string color)
        {
            // Single throws unless exactly one sub-toolbar button has that Name, so a missing or
            // repeated colour fails the test.
            return editor.GetToolbarContainer().SubToolbar.ToolbarItems.OfType<SfButtonItemExt>().Single(item => item.Name == color);
        }

        private static Button Footer(Syncfusion.SfPicker.XForms.SfPicker picker, string text)
        {
            // FooterView is cast to Grid, and the button is picked by its caption, SELECT or
            // CANCEL.
            return ((Grid)picker.FooterView).Children.OfType<Button>().Single(button => button.Text == text);
        }
    }
}

/*
 * Drives an SfRichTextEditor made by Host.Start on Android, both through its own API and from the
 * native side. NativeRichTextEditor is reached through SFRTEView.NativeObject and is used to type
 * and select, and to read what arrived. The tests check TextChanged, the SfToolbarStatus carried
 * by FormatChanged, and the toolbar items' look.
 */
using System.Collections.Generic;
using Syncfusion.XForms.Buttons;
using Syncfusion.XForms.RichTextEditor;
using StubPlatform;
using Xamarin.Forms;
using Xunit;

namespace RichTextEditor.Tests
{
    public class EditorTests
    {
        [Fact]
        public void TextReachesTheNativeEditorAndTypingAndSelectingComeBack()
        {
            var editor = Host.Start("Android");
            var changes = new List<string>();
            editor.TextChanged += (sender, e) => changes.Add(e.Text);
            // The cast throws if the platform's native object is of another type.
            var native = (NativeRichTextEditor)editor.SFRTEView.NativeObject;

            // Setting Text pushes the content to the native side and raises exactly one
            // TextChanged.
            editor.Text = "Hello";
            Assert.Equal("Hello", native.Content);
            Assert.Equal(new[] { "Hello" }, changes);
            Assert.Equal("Hello", editor.GetRawString());
            // GetRawString returns the markup as set, while GetHtmlString wraps it in a paragraph
            // with left alignment and a zero left margin.
            Assert.Equal("<p style=\"text-align: left; margin-left: 0px;\">Hello</p>", editor.GetHtmlString());

            // Bold is toggled with nothing selected, so it applies to text typed afterwards: only
            // " world" is wrapped in <b>. The typed text comes back as the second TextChanged.
            editor.ToggleBold();
            native.Type(" world");
            Assert.Equal("Hello<b> world</b>", editor.Text);
            Assert.Equal("Hello<b> world</b>", changes[1]);
            Assert.Equal("<p style=\"text-align: left; margin-left: 0px;\">Hello<b> world</b></p>", editor.GetHtmlString());

            // Select(4, 3) starts at index 4 of the plain text "Hello world" and takes three
            // characters: 'o', ' ' and 'w'.
            native.Select(4, 3);
            Assert.Equal("o w", editor.GetSelectedText());
        }

        [Fact]
        public void EachFormattingMethodReachesItsCommandAndComesBackInFormatChanged()
        {
            var editor = Host.Start("Android");
            SfToolbarStatus status = null;
            // status keeps only the latest report, so each assert checks the report from the call
            // just before it.
            editor.FormatChanged += (sender, e) => status = e.Formats;
            var native = (NativeRichTextEditor)editor.SFRTEView.NativeObject;

            editor.ToggleBold();
            Assert.True(status.bold);
            editor.ToggleItalic();
            Assert.True(status.italic);
            editor.ToggleUnderline();
            Assert.True(status.underline);
            editor.SetFontColor("#E00009");
            // The colour is passed with a leading # and comes back as six hex digits without it.
            Assert.Equal("E00009", status.fontcolor);
            editor.SetHighlightColor("#FFD900");
            Assert.Equal("FFD900", status.backgroundcolor);
            editor.SetFontSize("18pt");
            Assert.Equal("18pt", status.fontsize);
            editor.SetParagraphFormat("h2");
            Assert.Equal("h2", status.formats);
            editor.ToggleBulletList();
            Assert.True(status.unorderedlist);
            // Turning the numbered list on turns the bullet list off, so the two list flags never
            // both hold.
            editor.ToggleNumberedList();
            Assert.True(status.orderedlist);
            Assert.False(status.unorderedlist);
            editor.AlignCenter();
            Assert.Equal("justifycenter", status.alignments);
            editor.AlignRight();
            Assert.Equal("justifyright", status.alignments);
            editor.AlignFull();
            Assert.Equal("justifyfull", status.alignments);
            editor.AlignLeft();
            Assert.Equal("justifyleft", status.alignments);

            // Two increases and one decrease leave level 1, which GetHtmlString shows as a 40px
            // left margin.
            editor.IncreaseIndent();
            editor.IncreaseIndent();
            editor.DecreaseIndent();
            Assert.Equal(1, native.IndentLevel);
            Assert.Contains("margin-left: 40px;", editor.GetHtmlString());

            // Clearing the format resets the text's formatting; the paragraph keeps its own.
            editor.ClearFormat();
            Assert.False(status.bold || status.italic || status.underline);
            // After the reset the font colour reports empty, while the highlight and size report
            // FFFFFE and 12pt rather than empty values.
            Assert.Equal(string.Empty, status.fontcolor);
            Assert.Equal("FFFFFE", status.backgroundcolor);
            Assert.Equal("12pt", status.fontsize);
            Assert.Equal("h2", status.formats);
        }

        [Fact]
        public void AReportedStateShowsOnTheToolbarAndPlainTextResetsIt()
        {
            var editor = Host.Start("Android");
            var items = editor.Toolbar.ToolbarItems;
            // Items are taken by their position in the default order. Items 3 and 4 are the font
            // and highlight colour buttons, cast to SfButtonItemExt for their Border.
            var colorButton = (SfButtonItemExt)items[3];
            var highlightButton = (SfButtonItemExt)items[4];

            editor.ToggleBold();
            editor.ToggleItalic();
            editor.ToggleUnderline();
            editor.ToggleNumberedList();
            editor.SetFontColor("#E00009");
            editor.SetHighlightColor("#FFD900");
            editor.SetFontSize("24pt");
            editor.SetParagraphFormat("h3");
            editor.AlignRight();

            // Items 0, 1, 2 and 8 are bold, italic, underline and numbered list. A checked button
            // also gets the background RGB 227, 227, 227.
            Assert.All(new[] { items[0], items[1], items[2], items[8] }, item => Assert.True(item.Button.IsChecked));
            Assert.Equal(Color.FromRgb(227, 227, 227), items[0].Button.BackgroundColor);
            // Item 7, the bullet list, stays unchecked because the numbered list is on.
            Assert.False(items[7].Button.IsChecked);
            Assert.Equal(Color.FromHex("#E00009"), colorButton.Border.BorderColor);
            Assert.Equal(Color.FromHex("#FFD900"), highlightButton.Border.BorderColor);
            // The size shows without its unit: the reported 24pt appears as "24" in the size
            // picker and on the caption.
            Assert.Equal("24", editor.ToolbarHelper.sizePicker.SelectedItem);
            Assert.Equal("24", items[5].Text);
            // The alignment button shows the Android glyph of the reported alignment.
            Assert.Equal("\ue707", items[9].Button.Text);
            // A heading sets the paragraph caption to its name, here h3 to Heading3, in bold.
            Assert.Equal("Heading3", items[6].Text);
            Assert.Equal(FontAttributes.Bold, items[6].Button.FontAttributes);

            // Setting plain text unchecks the toggles and restores the item background from
            // ToolbarSettings.BackgroundColor. It also clears both colour outlines and brings back
            // size 12 and Paragraph.
            editor.Text = "plain";
            Assert.All(new[] { items[0], items[1], items[2], items[8] }, item => Assert.False(item.Button.IsChecked));
            Assert.Equal(editor.ToolbarSettings.BackgroundColor, items[0].Button.BackgroundColor);
            Assert.Equal(Color.Transparent, colorButton.Border.BorderColor);
            Assert.Equal(Color.Transparent, highlightButton.Border.BorderColor);
            Assert.Equal("12", editor.ToolbarHelper.sizePicker.SelectedItem);
            Assert.Equal("12", items[5].Text);
            Assert.Equal("\ue703", items[9].Button.Text);
            Assert.Equal("Paragraph", items[6].Text);
            Assert.Equal(FontAttributes.None, items[6].Button.FontAttributes);
        }
    }
}

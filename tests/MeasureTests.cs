using Syncfusion.XForms.RichTextEditor;
using Xunit;

namespace RichTextEditor.Tests
{
    public class MeasureTests
    {
        [Fact]
        public void OnAndroidTheWidthIsThreeButtonsOrTheWholeToolbarAndTheHeightAddsTheToolbar()
        {
            var editor = Host.Start("Android");
            editor.ToolbarOptions = ToolbarOptions.Bold | ToolbarOptions.Italic;
            var button = editor.dummyButton.Measure(double.PositiveInfinity, double.PositiveInfinity).Request;
            var toolbar = editor.GetToolbarContainer().ToolbarGrid.Measure(double.PositiveInfinity, double.PositiveInfinity).Request;

            var finite = editor.Measure(500, 500).Request;
            Assert.Equal(3 * button.Width, finite.Width);
            // Three lines of 12 point text are 45 high, and 48 are added.
            Assert.Equal(45 + 48 + toolbar.Height, finite.Height);
            Assert.True(toolbar.Height > 0);

            Assert.Equal(toolbar.Width, editor.Measure(double.PositiveInfinity, 500).Request.Width);
            // Without the toolbar the height is the text's alone (Xamarin.Forms keeps the last
            // measure of a constraint, so another one is asked for).
            editor.ShowToolbar = false;
            Assert.Equal(93, editor.Measure(400, 500).Request.Height);
        }

        [Fact]
        public void OnIOSTheWidthIsFixedOrCountsTheItemsAndTheToolbarIs56High()
        {
            var editor = Host.Start("iOS");
            editor.ToolbarOptions = ToolbarOptions.Bold | ToolbarOptions.ParagraphFormat;

            var finite = editor.Measure(500, 500).Request;
            Assert.Equal(156, finite.Width);
            // Three lines of 15 point text are 56.25 high; 48 and the toolbar's 56 are added.
            Assert.Equal(56.25 + 48 + 56, finite.Height);
            // Bold counts 4 + 48 and the paragraph format 4 + 100.
            Assert.Equal(156, editor.Measure(double.PositiveInfinity, 500).Request.Width);
        }
    }
}

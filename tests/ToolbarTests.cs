/*
 * Checks how the toolbar is built and rebuilt: item groups, AutomationIds and the Label separators
 * placed between groups. It also covers names taken from RTEResourceManager.Manager, items chosen
 * by ToolbarOptions, ShowToolbar, and ToolbarSettings colours. The remaining tests cover separator
 * placement on a bare SfToolbar and how SfToolbarStatus turns reported colours into hex.
 */
using System.Globalization;
using System.Linq;
using System.Resources;
using Syncfusion.XForms.RichTextEditor;
using Xamarin.Forms;
using Xunit;

namespace RichTextEditor.Tests
{
    public class ToolbarTests
    {
        [Fact]
        public void ADefaultEditorHasEveryItemGroupedBySeparators()
        {
            var editor = Host.Start("Android");

            Assert.Equal(
                new[] { "Text", "Text", "Text", "Color", "Color", "Size", "Format", "List", "List", "Alignment", "Indent", "Indent", "Clear" },
                editor.Toolbar.ToolbarItems.Select(item => item.GroupName));
            // Children map to i for an item and | for a Label separator: 13 items in 8 groups give
            // 7 separators.
            Assert.Equal("iii|ii|i|i|ii|i|ii|i", string.Concat(editor.Toolbar.Children.Select(child => child is Label ? '|' : 'i')));
            Assert.Equal(
                new[] { "Bold", "Italic", "UnderLine", "FontColor", "HighlightColor", "FontSize", "ParagraphFormat", "BulletList", "NumberList", "Alignment", "IncreaseIndent", "DecreaseIndent", "ClearFormat" },
                editor.Toolbar.ToolbarItems.Select(item => item.AutomationId));
        }

        [Fact]
        public void ItemNamesComeFromTheResourceManagerWhenOneIsSet()
        {
            // Manager is static, so it is reset in finally to keep the other tests on the default
            // names.
            RTEResourceManager.Manager = new Names();
            try
            {
                var editor = Host.Start("Android");
                Assert.Equal("Gras", editor.Toolbar.ToolbarItems[0].AutomationId);
                // Only a name the manager returns replaces the default; for italic it returns
                // null, so "Italic" stays.
                Assert.Equal("Italic", editor.Toolbar.ToolbarItems[1].AutomationId);
            }
            finally
            {
                RTEResourceManager.Manager = null;
            }
        }

        [Fact]
        public void ToolbarOptionsChooseTheItemsAndAChangeRebuildsThem()
        {
            var editor = Host.Start("Android");
            // Only the flagged items appear, in the default order, named in lower case.
            editor.ToolbarOptions = ToolbarOptions.Bold | ToolbarOptions.Italic | ToolbarOptions.Alignment;
            Assert.Equal(new[] { "bold", "italic", "alignment" }, editor.Toolbar.ToolbarItems.Select(item => item.Name));

            // New options replace the items rather than adding to them, and the separators are
            // rebuilt: underline and fontsize lie in different groups, so there is one separator.
            editor.ToolbarOptions = ToolbarOptions.Underline | ToolbarOptions.FontSize;
            Assert.Equal(new[] { "underline", "fontsize" }, editor.Toolbar.ToolbarItems.Select(item => item.Name));
            Assert.Equal("i|i", string.Concat(editor.Toolbar.Children.Select(child => child is Label ? '|' : 'i')));
        }

        [Fact]
        public void ShowToolbarHidesAndShowsTheToolbarGrid()
        {
            var editor = Host.Start("Android");
            var toolbarGrid = editor.GetToolbarContainer().ToolbarGrid;

            editor.ShowToolbar = false;
            Assert.False(toolbarGrid.IsVisible);
            editor.ShowToolbar = true;
            Assert.True(toolbarGrid.IsVisible);
        }

        [Fact]
        public void ToolbarSettingsColourTheToolbarsAndTheItems()
        {
            var editor = Host.Start("Android");
            editor.ToolbarOptions = ToolbarOptions.Bold | ToolbarOptions.FontColor;

            // Replacing ToolbarSettings applies ToolbarBackgroundColor to both toolbars, and
            // TextColor and BackgroundColor to each item's button.
            editor.ToolbarSettings = new ToolbarSettings { ToolbarBackgroundColor = Color.Navy, TextColor = Color.Yellow, BackgroundColor = Color.Teal };

            Assert.Equal(Color.Navy, editor.Toolbar.BackgroundColor);
            Assert.Equal(Color.Navy, editor.GetToolbarContainer().SubToolbar.BackgroundColor);
            Assert.All(editor.Toolbar.ToolbarItems, item => Assert.Equal(Color.Yellow, item.Button.TextColor));
            Assert.All(editor.Toolbar.ToolbarItems, item => Assert.Equal(Color.Teal, item.Button.BackgroundColor));
        }

        [Fact]
        public void ASeparatorStandsOnlyBetweenTwoNamedGroups()
        {
            Host.Start("Android");
            var toolbar = new SfToolbar(null);
            foreach (var group in new[] { "Text", "Text", null, "List", "Indent" })
            {
                toolbar.ToolbarItems.Add(new SfToolbarItem { GroupName = group });
            }

            // Text Text | (none) List | Indent: an item after one with no group starts no separator.
            var separators = toolbar.Children.Select((child, index) => child is Label ? index : -1).Where(index => index >= 0);
            // Children: 0 and 1 are Text, 2 is a separator, 3 has no group, 4 is List, 5 is a
            // separator and 6 is Indent.
            Assert.Equal(new[] { 2, 5 }, separators);
        }

        [Theory]
        [InlineData("rgb(255, 0, 16)", "FF0010")]
        [InlineData("rgb(51, 51, 51)", "")]
        [InlineData("rgba(255, 0, 16, 0.5)", "FF0010")]
        [InlineData("rgba(0, 0, 0, 0)", "")]
        [InlineData("#FF0010", "")]
        [InlineData(null, "")]
        public void ReportedColoursBecomeHexOrEmpty(string reported, string expected)
        {
            // rgb and rgba colours become six hex digits, and a partial alpha is dropped: 0.5
            // still gives FF0010. rgb(51, 51, 51), a fully transparent rgba, a hex string and null
            // all give an empty string.
            Assert.Equal(expected, new SfToolbarStatus { fontcolor = reported }.fontcolor);
        }

        /// <summary>
        /// A resource manager that names the bold button alone.
        /// </summary>
        private class Names : ResourceManager
        {
            /// <summary>
            /// Returning null for every other key leaves the rest of the toolbar on its default
            /// names.
            /// </summary>
            public override string GetString(string name, CultureInfo culture)
            {
                return name == "sfrte_boldbutton" ? "Gras" : null;
            }
        }
    }
}

/*
 * Builds a three-row grid around the main toolbar. The one-unit top and bottom rows hold
 * translucent divider labels, and the auto-height middle row holds a horizontally scrolling main
 * toolbar. A second SfToolbar with spacing 16 sits in its own scroll view in the first column of a
 * separate sub-toolbar grid, whose auto-width second column is left empty here. That grid starts
 * hidden and, except on UWP, shares the middle row with the main toolbar. HideSubToolbar only
 * clears visibility, so the sub-toolbar's contents stay in place.
 */
using Xamarin.Forms;

namespace Syncfusion.XForms.RichTextEditor
{
    internal class SfToolbarContainer:Element
    {
        internal Grid toolbarGrid;

        internal Grid subToolbarGrid;

        internal SfToolbar parentToolbar;

        readonly Color GRAY_COLOR = Color.FromHex("#FAFAFA");

        ScrollView toolbarScroll;

        internal SfToolbar subToolbar;

        internal ScrollView subToolbarScroll;

        internal StackLayout closeButtonStack;

        const int DefaultSpacing = 16;

        internal SfToolbarContainer(SfToolbar parentToolbar, SfRichTextEditor richTextEditor)
        {
            ToolbarGrid = new Grid();
            // Rows 0 and 2 are one unit tall for the divider lines, while the middle row sizes to
            // its content.
            ToolbarGrid.RowDefinitions.Add(new RowDefinition { Height = 1 });
            ToolbarGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
            toolbarGrid.RowDefinitions.Add(new RowDefinition { Height = 1 });
            ToolbarGrid.ColumnSpacing = 12;
            ToolbarGrid.RowSpacing = 0;
            ToolbarGrid.VerticalOptions = LayoutOptions.Center;
            this.parentToolbar = parentToolbar;
            // The scrollbar is never shown. Because SfToolbar measures itself without limits, this
            // scroll view receives the toolbar's full width and can scroll across it.
            toolbarScroll = new ScrollView { Orientation = ScrollOrientation.Horizontal, HorizontalOptions = LayoutOptions.FillAndExpand, HorizontalScrollBarVisibility=ScrollBarVisibility.Never };
            parentToolbar.BackgroundColor = GRAY_COLOR;
            toolbarScroll.Content = parentToolbar;
            Grid.SetRow(toolbarScroll, 1);
            SubToolbarGrid = new Grid { VerticalOptions = LayoutOptions.Center };
            SubToolbarGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
            SubToolbarGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            SubToolbarGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) });
            SubToolbarGrid.ColumnSpacing = 2;
            SubToolbarGrid.BackgroundColor = GRAY_COLOR;
            subToolbarScroll = new ScrollView { Orientation = ScrollOrientation.Horizontal, VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.FillAndExpand, HorizontalScrollBarVisibility = ScrollBarVisibility.Never };
            // The sub-toolbar gets the editor as its parent view.
            SubToolbar = new SfToolbar(richTextEditor) { HorizontalOptions = LayoutOptions.FillAndExpand, Spacing = DefaultSpacing };
            subToolbarScroll.HorizontalOptions = LayoutOptions.FillAndExpand;
            subToolbarScroll.Content = SubToolbar;
            subToolbarScroll.BackgroundColor = GRAY_COLOR;
            SubToolbar.BackgroundColor = GRAY_COLOR;
            // Putting the sub-toolbar grid in row 1 makes it share the cell with the main
            // toolbar's scroll view. Being added later, it draws on top once visible.
            Grid.SetRow(SubToolbarGrid, 1);
            Grid.SetColumn(subToolbarScroll, 0);
            SubToolbarGrid.Children.Add(subToolbarScroll);
            // The grid starts hidden, and HideSubToolbar returns it to this state.
            SubToolbarGrid.IsVisible = false;
            Label startLine = new Label { BackgroundColor = Color.FromRgba(0, 0, 0, 0.12) };
            Grid.SetRow(startLine, 0);
            Label endLine = new Label { BackgroundColor = Color.FromRgba(0, 0, 0, 0.12) };
            Grid.SetRow(startLine, 2);
            ToolbarGrid.Children.Add(startLine);
            ToolbarGrid.Children.Add(toolbarScroll);
            toolbarGrid.Children.Add(endLine);
            // On UWP the sub-toolbar grid is built but not added to the main grid here.
            if (Device.RuntimePlatform != "UWP")
            {
                ToolbarGrid.Children.Add(SubToolbarGrid);
            }
        }

        internal void HideSubToolbar()
        {
            SubToolbarGrid.IsVisible = false;
        }

        internal Grid ToolbarGrid
        {
            get { return toolbarGrid; }
            set { toolbarGrid = value; }
        }

        internal Grid SubToolbarGrid
        {
            get { return subToolbarGrid; }
            set { subToolbarGrid = value; }
        }

        internal SfToolbar SubToolbar 
        {
            get { return subToolbar; }
            set { subToolbar = value; }
        }
    }
}

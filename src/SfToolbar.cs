/*
 * Flex layout that turns items added to its observable ToolbarItems collection into child views.
 * Each added item contributes one view chosen by its type. A thin gray separator is inserted
 * whenever an item's group name differs from the previous item's. ClearToolbarItems resets the
 * children, the group tracking and the collection together, so items added afterwards start a
 * fresh row. On iOS and macOS, additions create no children here, and the layout measures itself
 * without limits so a scroll view can hold it.
 */
using System;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace Syncfusion.XForms.RichTextEditor
{
    internal class SfToolbar : FlexLayout
    {
        public static readonly BindableProperty ToolbarItemsProperty =
            BindableProperty.Create("ToolbarItems", 
                                    typeof(SfToolbarItemCollection),
                                    typeof(SfToolbar),
                                    null, BindingMode.OneWay);

        public static readonly BindableProperty SpacingProperty =
            BindableProperty.Create("Spacing", typeof(int), typeof(SfToolbar),15,BindingMode.OneWay);

        View toolbarParent;

        internal string parentItem;

        /// <summary>
        /// Holds the group name of the most recently added item. While it is empty, no separator is
        /// inserted, so the first item never gets one before it.
        /// </summary>
        string prevGroupName = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="SfToolbar"/> class.
        /// </summary>
        /// <param name="Parent">Parent.</param>
        public SfToolbar(View Parent)
        {
            // Only this instance and the one created in ClearToolbarItems are subscribed, so a
            // collection assigned through the setter would not produce child views.
            ToolbarItems = new SfToolbarItemCollection();
            ToolbarItems.CollectionChanged += OnItemsChanged;
            toolbarParent = Parent;
            VerticalOptions = LayoutOptions.FillAndExpand;
            HorizontalOptions = LayoutOptions.FillAndExpand;
            this.AlignContent = FlexAlignContent.Start;
            this.Padding = new Thickness(4, 4, 4, 4);
        }

        /// <summary>
        /// Gets or sets the toolbar items.
        /// </summary>
        /// <value>The toolbar items.</value>
        public SfToolbarItemCollection ToolbarItems 
        {
            get { return (SfToolbarItemCollection)GetValue(ToolbarItemsProperty); }
            set { SetValue(ToolbarItemsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the spacing.
        /// </summary>
        /// <value>The spacing.</value>
        public int Spacing
        {
            get { return (int)GetValue(SpacingProperty); }
            set { SetValue(SpacingProperty, value); }
        }

        /// <summary>
        /// Clears the toolbar items.
        /// </summary>
        internal void ClearToolbarItems()
        {
            // Children and the tracked group name are reset with the collection, so the next item
            // is not preceded by a stale separator. The new collection needs its own subscription
            // because the handler was attached to the old instance.
            ClearValue(ToolbarItemsProperty);
            Children.Clear();
            prevGroupName = string.Empty;
            ToolbarItems = new SfToolbarItemCollection();
            ToolbarItems.CollectionChanged += OnItemsChanged;
        }

        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            // Measures with unlimited width and height, so the toolbar reports its full natural
            // size instead of fitting the offered space. The horizontal ScrollView that
            // SfToolbarContainer puts around it then scrolls any overflow.
            return base.OnMeasure(double.PositiveInfinity, double.PositiveInfinity);
        }

        /// <summary>
        /// Raises the OnItemsChanged Event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        private void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Items added on iOS or macOS create no child views here.
            if (Device.RuntimePlatform != "iOS" && Device.RuntimePlatform != "macOS")
            {
                // Only Add is handled, so removing, replacing or resetting items leaves existing
                // children in place.
                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        {
                            foreach (SfToolbarItem item in e.NewItems)
                            {
                                // A separator goes only between two items whose group names
                                // differ. For example, groups A, A, B give button, button,
                                // separator, button. A null or empty previous group name
                                // suppresses it.
                                if (!string.IsNullOrEmpty(prevGroupName) && prevGroupName != item.GroupName)
                                {
                                    Label separator = new Label { VerticalOptions = LayoutOptions.Center, Margin = new Thickness(0, 4, 0, 4), HorizontalOptions = LayoutOptions.Center };
                                    separator.BackgroundColor = Color.LightGray;
                                    // A width of 0.75 with 4 units of top and bottom margin gives
                                    // a thin vertical divider.
                                    separator.WidthRequest = 0.75;
                                    this.Children.Add(separator);
                                }
                                // Subclass checks come before the fallback because each subclass
                                // shows its own control rather than the base Button.
                                if (item is PickerExt)
                                {
                                    this.Children.Add((item as PickerExt).Picker);
                                }
                                else if (item is SfButtonItemExt)
                                {
                                    this.Children.Add((item as SfButtonItemExt).Border);
                                }
                                else if (Device.RuntimePlatform == "UWP" && item is SfComboBoxExt)
                                {
                                    this.Children.Add((item as SfComboBoxExt).ComboBox);
                                }
                                else
                                    this.Children.Add(item.Button);
                                prevGroupName = item.GroupName;
                            }
                        }
                        break;
                }
            }
        }
    }
}

/*
 * Bindable toolbar entry that owns an inner button. Its Text, Height, Width and BackgroundColor
 * are pushed into that button through property-changed callbacks. Button clicks are republished as
 * the item's own Clicked event with the item as sender. SfToolbar decides which of the item's
 * views to display, and subclasses may swap Button for another control. GroupName drives separator
 * placement, and SubToolbarItems lazily supplies a nested item collection.
 */
using System;
using Xamarin.Forms;

namespace Syncfusion.XForms.RichTextEditor
{
    internal class SfToolbarItem : Element
    {
        #region Constructor

        private Syncfusion.XForms.Buttons.SfButton button;

        public SfToolbarItem()
        {
            // Corner radius 2, 10-unit side padding and a 3-unit horizontal margin give the
            // default look. A subclass that assigns a new Button does not keep these settings.
            Button = new Syncfusion.XForms.Buttons.SfButton { CornerRadius = 2 };
            // Clicks go through RaiseEvent, so handlers receive the item rather than the button as
            // sender.
            Button.Clicked += (object sender, EventArgs args) => RaiseEvent();
            Button.Padding = new Thickness(10, 0, 10, 0);
            Button.VerticalOptions = LayoutOptions.Center;
            Button.HorizontalOptions = LayoutOptions.Center;
            Button.Margin = new Thickness(3, 0);
        }

        #endregion

        /// <summary>
        /// Consecutive items with the same group name are not separated in SfToolbar.
        /// </summary>
        internal string groupName;
        internal event EventHandler<EventArgs> Clicked;

        public static readonly BindableProperty TextProperty =
            BindableProperty.Create("Text", typeof(string), typeof(SfToolbarItem), null, BindingMode.OneWay, null, OnTextChanged);

        /// <summary>
        /// The default of 20 is not pushed to the button, because the callback runs only on change.
        /// Convert.ToInt16 throws OverflowException outside -32768 to 32767, for example for 40000.
        /// </summary>
        public static readonly BindableProperty HeightProperty =
            BindableProperty.Create("Height", typeof(int), typeof(SfToolbarItem), 20, BindingMode.OneWay, null, OnHeightChanged);

        /// <summary>
        /// As with Height, the default of 20 never reaches the button, and values outside the Int16
        /// range throw OverflowException.
        /// </summary>
        public static readonly BindableProperty WidthProperty =
           BindableProperty.Create("Width", typeof(int), typeof(SfToolbarItem), 20, BindingMode.OneWay, null, OnWidthChanged);

        /// <summary>
        /// The white default is not applied to the button until the value changes.
        /// </summary>
        public static readonly BindableProperty BackgroundColorProperty =
           BindableProperty.Create("BackgroundColor", typeof(Color), typeof(SfToolbarItem), Color.White, BindingMode.OneWay, null, OnBackgroundColorChanged);

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>The text.</value>
        public string Text
        {
            get
            {
                return (string)GetValue(TextProperty);
            }
            set
            {
                SetValue(TextProperty, value);
            }
        }

        internal string Name { get; set; }
        internal string ParentGroup { get; set; }

        public int Height
        {
            get
            {
                return (int)GetValue(HeightProperty);
            }
            set
            {
                SetValue(HeightProperty, value);
            }
        }

        public int Width
        {
            get
            {
                return (int)GetValue(WidthProperty);
            }
            set
            {
                SetValue(WidthProperty, value);
            }
        }

        SfToolbarItemCollection itemCollection;
        public SfToolbarItemCollection SubToolbarItems
        {
            get 
            {
                // A null field, including after null is assigned, is replaced by a new empty
                // collection on read, so this getter never returns null.
                if (itemCollection == null)
                {
                    itemCollection = new SfToolbarItemCollection();
                }
                return itemCollection;

            }
            set { itemCollection = value; }
        }

        public Color BackgroundColor
        {
            get { return (Color)GetValue(BackgroundColorProperty); }
            set { SetValue(BackgroundColorProperty, value); }
        }

        internal Syncfusion.XForms.Buttons.SfButton Button
        {
            get { return button; }
            set { button = value; }
        }

        /// <summary>
        /// Gets or sets the name of the group.
        /// </summary>
        /// <value>The name of the group.</value>
        internal string GroupName
        {
            get { return groupName; }
            set { groupName = value;}
        }

        /// <summary>
        /// Raises the on text changed event
        /// </summary>
        /// <param name="bindable">Bindable.</param>
        /// <param name="oldValue">Old value.</param>
        /// <param name="newValue">New value.</param>
        private static void OnTextChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as SfToolbarItem).Button.Text = newValue as string;
        }

        /// <summary>
        /// Raises the on height changed event
        /// </summary>
        /// <param name="bindable">Bindable.</param>
        /// <param name="oldValue">Old value.</param>
        /// <param name="newValue">New value.</param>
        private static void OnHeightChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as SfToolbarItem).Button.HeightRequest = Convert.ToInt16(newValue);
        }

        /// <summary>
        /// Raises the on width changed event
        /// </summary>
        /// <param name="bindable">Bindable.</param>
        /// <param name="oldValue">Old value.</param>
        /// <param name="newValue">New value.</param>
        private static void OnWidthChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as SfToolbarItem).Button.WidthRequest = Convert.ToInt16(newValue);
        }

        /// <summary>
        /// The new colour is copied straight onto the button, overriding whatever background it
        /// had.
        /// </summary>
        private static void OnBackgroundColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as SfToolbarItem).Button.BackgroundColor = (Color)newValue;
        }

        /// <summary>
        /// Raises the clicked event.
        /// </summary>
        internal void RaiseEvent()
        {
            // With no handlers attached, the click is dropped.
            if (Clicked != null)
            {
                Clicked(this, EventArgs.Empty);
            }
        } 
    }
}

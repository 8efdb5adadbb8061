/*
 * Toolbar item shown as a button inside a padded frame, with SfToolbar adding the frame instead of
 * the inherited base button. The button and the frame each watch their own Height and reshape
 * themselves once it is known. The button becomes a circle and the frame gets a matching corner
 * radius. A click on the button is passed on as the item's Clicked event.
 */
using System;
using Xamarin.Forms;

namespace Syncfusion.XForms.RichTextEditor
{
    internal class SfButtonItemExt : SfToolbarItem
    {

        internal SfButtonItemExt()
            : base()
        {
            Button = new Syncfusion.XForms.Buttons.SfButton { BorderWidth = 1, TextColor = Color.FromHex("#DE333333") };
            Button.PropertyChanged += Button_PropertyChanged;
            Syncfusion.XForms.Border.SfBorder border = new Syncfusion.XForms.Border.SfBorder { Content = Button, BorderWidth = 2, BorderColor = Color.Transparent };
            border.VerticalOptions = LayoutOptions.Center;
            border.HorizontalOptions = LayoutOptions.Center;
            Border = border;
            Border.PropertyChanged += Border_PropertyChanged;
            Border.Padding = new Thickness(2);
            // Subscribers see clicks on this replacement button through RaiseEvent. The handler
            // the base constructor attached stays on the button it created, which this constructor
            // replaces.
            Button.Clicked += (object sender, EventArgs args) => RaiseEvent();
        }

        internal Syncfusion.XForms.Border.SfBorder border;
        internal Syncfusion.XForms.Border.SfBorder Border
        {
            get { return border; }
            set { border = value; }
        }

        /// <summary>
        /// Sets the frame's width to 4 less than its height and its radius to half the height. For
        /// example, a height of 40 gives width 36 and radius 20.
        /// </summary>
        void Border_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Height")
            {
                (sender as Syncfusion.XForms.Border.SfBorder).WidthRequest = (sender as Syncfusion.XForms.Border.SfBorder).Height - 4;
                (sender as Syncfusion.XForms.Border.SfBorder).CornerRadius = (sender as Syncfusion.XForms.Border.SfBorder).Height / 2;
            }
        }

        /// <summary>
        /// Makes the button as wide as it is tall, with a radius of half its height. For example, a
        /// height of 36 gives width 36 and radius 18, a circle.
        /// </summary>
        void Button_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Height")
            {
                (sender as Syncfusion.XForms.Buttons.SfButton).WidthRequest = (sender as Syncfusion.XForms.Buttons.SfButton).Height;
                (sender as Syncfusion.XForms.Buttons.SfButton).CornerRadius = (sender as Syncfusion.XForms.Buttons.SfButton).Height / 2;
            }
        }
    }
}

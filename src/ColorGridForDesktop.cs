/*
 * Builds a desktop color picker grid with one bordered button per entry of a two-dimensional color
 * array, laid out in fixed 25-unit cells with no spacing, so a 2 by 3 array gives six buttons in a
 * 75 by 50 block. A click forwards to the shared ToolbarHelper, then moves the black selection
 * border from the previously clicked button to the new one.
 */
using Syncfusion.XForms.Buttons;
using System;
using Xamarin.Forms;

namespace Syncfusion.XForms.RichTextEditor
{
    internal class ColorGridForDesktop : Grid
    {
        internal ToolbarHelper toolbarHelper;

        /// <summary>
        /// Starts as a button outside the grid, so the first click can reset its border without a
        /// null check.
        /// </summary>
        internal SfButton selectedButton=new SfButton();

        internal ColorGridForDesktop(Color[,] colorarray,ToolbarHelper helper)
        {
            toolbarHelper = helper;
            BackgroundColor = Color.FromHex("#E5E5E5");
            var rowcount = colorarray.GetLength(0);
            var columncount = colorarray.GetLength(1);
            for (var i = 0; i < rowcount; i++)
                RowDefinitions.Add(new RowDefinition() { Height = 25});
            for (var i = 0; i < columncount; i++)
                ColumnDefinitions.Add(new ColumnDefinition() { Width = 25});
            RowSpacing = 0;
            ColumnSpacing = 0;
            for (var i = 0; i<rowcount; i++)
            {
                for (var j = 0; j < columncount; j++)
                {
                    var content = new SfButton();
                    SetRow(content, i);
                    SetColumn(content, j);
                    content.BackgroundColor = colorarray[i, j];
                    content.BorderWidth = 1;
                    content.BorderColor = Color.FromHex("#E5E5E5");
                    content.Clicked += FontColorButton_Clicked;
                    Children.Add(content);
                }
            }
        }

        void FontColorButton_Clicked(object sender, EventArgs e)
        {
            selectedButton.BorderColor = Color.FromHex("#E5E5E5");
            toolbarHelper.Colorbtn_Clicked(sender, e);
            (sender as SfButton).BorderColor = Color.Black;
            selectedButton = (sender as SfButton);
        }
    }
}

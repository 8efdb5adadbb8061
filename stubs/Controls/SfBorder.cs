// Stand-in for the outside border control SfBorder, which no registry serves: a ContentView that
// carries the border's width, colour and corner radius.
using Xamarin.Forms;

namespace Syncfusion.XForms.Border
{
    /// <summary>
    /// A content view drawn with a border around its content.
    /// </summary>
    public class SfBorder : ContentView
    {
        /// <summary>
        /// Gets or sets the width of the border.
        /// </summary>
        public double BorderWidth { get; set; }

        /// <summary>
        /// Gets or sets the colour of the border.
        /// </summary>
        public Color BorderColor { get; set; }

        /// <summary>
        /// Gets or sets the corner radius of the border.
        /// </summary>
        public double CornerRadius { get; set; }
    }
}

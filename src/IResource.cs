using System.Globalization;

namespace Syncfusion.XForms.RichTextEditor
{
    /// <summary>
    /// Gives the culture of the device, which each platform registers with the dependency service.
    /// </summary>
    public interface IResource
    {
        /// <summary>
        /// Gets the culture that the toolbar's names are localized for.
        /// </summary>
        /// <returns>The culture.</returns>
        CultureInfo GetCulture();
    }
}

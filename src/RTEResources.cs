/*
 * Supplies toolbar button captions, each read from a shared ResourceManager for the culture that
 * the platform IResource service reports, falling back to a fixed English word when no localized
 * text is found. RTEResourceManager.Manager is the hook an app fills, InitializeResource copies it
 * into RTEResources.ResourceManager, and every caption getter then goes through Culture and
 * GetString. Nothing is cached, so each caption read queries the culture and the resource manager
 * afresh.
 */
using System.Globalization;
using System.Resources;
using Xamarin.Forms;

namespace Syncfusion.XForms.RichTextEditor
{
    /// <summary>
    /// Called to load the localized resources at runtime. 
    /// </summary>
    internal class RTEResourceManager
    {
        /// <summary>
        /// Read only when InitializeResource runs, so assigning it after that call leaves captions
        /// unchanged until InitializeResource runs again.
        /// </summary>
        public static ResourceManager Manager { get; set; }
    }

    internal static class RTEResources
    {
        internal static ResourceManager ResourceManager
        {
            get;
            set;
        }

        /// <summary>
        /// Called from the SfRichTextEditor constructor. Without an Application.Current,
        /// ResourceManager keeps its previous value, which starts as null, and captions then fall
        /// back to English.
        /// </summary>
        internal static void InitializeResource()
        {
            if (Xamarin.Forms.Application.Current != null)
            {
                ResourceManager = RTEResourceManager.Manager;
            }
        }

        /// <summary>
        /// Resolves the IResource platform service on every access and asks it for the current
        /// culture.
        /// </summary>
        internal static CultureInfo Culture
        {
            get { return DependencyService.Get<IResource>().GetCulture(); }
        }

        /// <summary>
        /// Yields null when ResourceManager is null or the key is absent. It yields an empty string
        /// when the lookup throws MissingManifestResourceException, because the assignment never
        /// happens. Callers treat both cases alike through string.IsNullOrEmpty.
        /// </summary>
        internal static string GetString(CultureInfo culture, string text)
        {
            string value = string.Empty;
            try
            {
                value = ResourceManager?.GetString(text, culture);
            }
            catch (MissingManifestResourceException)
            {
            }
            return value;
        }

        internal static string Sfrte_boldbutton
        {
            get
            {
                // Every caption getter follows this pattern: one lookup tests for a non-empty
                // localized string, a second identical lookup returns it, otherwise the English
                // literal is returned. For example, with no sfrte_boldbutton entry for the current
                // culture, the first lookup yields null and Bold is returned.
                if (!string.IsNullOrEmpty(GetString(Culture, "sfrte_boldbutton")))
                    return GetString(Culture, "sfrte_boldbutton");
                return "Bold";
            }
        }

        internal static string Sfrte_italicbutton
        {
            get
            {
                if (!string.IsNullOrEmpty(GetString(Culture, "sfrte_italicbutton")))
                    return GetString(Culture, "sfrte_italicbutton");
                return "Italic"; 
            }
        }

        internal static string Sfrte_underlinebutton
        {
            get { 
                if (!string.IsNullOrEmpty(GetString(Culture, "sfrte_underlinebutton")))
                    return GetString(Culture, "sfrte_underlinebutton");
                return "UnderLine"; 
            }
        }

        internal static string Sfrte_fontcolorbutton
        {
            get {
                if (!string.IsNullOrEmpty(GetString(Culture, "sfrte_fontcolorbutton")))
                    return GetString(Culture, "sfrte_fontcolorbutton");
                return "FontColor"; 
            }
        }

        internal static string Sfrte_backcolorbutton
        {
            get {
                if (!string.IsNullOrEmpty(GetString(Culture, "sfrte_backcolorbutton")))
                    return GetString(Culture, "sfrte_backcolorbutton");
                return "HighlightColor"; 
            }
        }

        internal static string Sfrte_fontsizebutton
        {
            get {
                if (!string.IsNullOrEmpty(GetString(Culture, "sfrte_fontsizebutton")))
                    return GetString(Culture, "sfrte_fontsizebutton");
                return "FontSize"; 
            }
        }

        internal static string Sfrte_fontstylebutton
        {
            get {
                if (!string.IsNullOrEmpty(GetString(Culture, "sfrte_fontstylebutton")))
                    return GetString(Culture, "sfrte_fontstylebutton");
                return "ParagraphFormat";
            }
        }

        internal static string Sfrte_bulletlistbutton
        {
            get {
                if (!string.IsNullOrEmpty(GetString(Culture, "sfrte_bulletlistbutton")))
                    return GetString(Culture, "sfrte_bulletlistbutton");
                return "BulletList"; 
            }
        }

        internal static string Sfrte_numberlistbutton
        {
            get {
                if (!string.IsNullOrEmpty(GetString(Culture, "sfrte_numberlistbutton")))
                    return GetString(Culture, "sfrte_numberlistbutton");
                return "NumberList"; 
            }
        }

        internal static string Sfrte_alignmentbutton
        {
            get {
                if (!string.IsNullOrEmpty(GetString(Culture, "sfrte_alignmentbutton")))
                    return GetString(Culture, "sfrte_alignmentbutton");
                return "Alignment"; 
            }
        }

        internal static string Sfrte_increaseindentbutton
        {
            get {
                // The resource key here is sfrte_increaseindenttbutton, which is spelled
                // differently from the property name, so localized files must use that exact key.
                if (!string.IsNullOrEmpty(GetString(Culture, "sfrte_increaseindenttbutton")))
                    return GetString(Culture, "sfrte_increaseindenttbutton");
                return "IncreaseIndent"; 
            }
        }

        internal static string Sfrte_decreaseindentbutton
        {
            get {
                if (!string.IsNullOrEmpty(GetString(Culture, "sfrte_decreaseindenttbutton")))
                    return GetString(Culture, "sfrte_decreaseindenttbutton");
                return "DecreaseIndent"; 
            }
        }

        /// <summary>
        /// Here the property name and key match, so resource files use sfrte_clearformattbutton for
        /// this caption.
        /// </summary>
        internal static string Sfrte_clearformattbutton
        {
            get {
                if (!string.IsNullOrEmpty(GetString(Culture, "sfrte_clearformattbutton")))
                    return GetString(Culture, "sfrte_clearformattbutton");
                return "ClearFormat"; 
            }
        }
    }
}

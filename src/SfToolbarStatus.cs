/*
 * Data-contract record of formatting state: flags for bold, italic, underline and list kinds, plus
 * strings for font size, alignments and formats. The two colour properties pass every assigned
 * value through ConvertRgbToHexString. Reading a colour back therefore yields six hex digits or an
 * empty string, never the text that was assigned.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;

namespace Syncfusion.XForms.RichTextEditor
{
    [DataContract]
    public class SfToolbarStatus
    {
        [DataMember]
        public bool bold { get; set; }
        [DataMember]
        public bool italic { get; set; }
        [DataMember]
        public bool underline { get; set; }

        string m_backColor = string.Empty;
        string m_fontColor = string.Empty;

        [DataMember]
        public string fontcolor
        {
            get { return m_fontColor; }
            // The converted value is stored, so assigning "rgb(0, 0, 255)" reads back as "0000FF".
            set { m_fontColor = ConvertRgbToHexString(value); }
        }
        
        [DataMember]
        public string backgroundcolor
        {
            get { return m_backColor; }
            set
            { m_backColor = ConvertRgbToHexString(value); }
        }

        /// <summary>
        /// Turns "rgb(r, g, b)" or "rgba(r, g, b, a)" into uppercase six-digit hex, for example
        /// "rgb(255, 0, 16)" gives "FF0010".
        /// </summary>
        string ConvertRgbToHexString(string color)
        {
            if (color != null)
            {
                // Any string without "rgb", such as "#FF0000" or "red", yields an empty string.
                if (color.Contains("rgb"))
                {
                    color = color.Replace(" ", "");
                    color = color.Replace("rgba", "");
                    color = color.Replace("rgb", "");
                    color = color.Replace("(", "");
                    color = color.Replace(")", "");
                    // "rgba(r, g, b, a)" is read by its first three components, and a fully
                    // transparent colour is reported the same as no colour.
                    string[] components = color.Split(',');
                    if (components.Length > 3 && double.Parse(components[3], CultureInfo.InvariantCulture) == 0)
                        return string.Empty;
                    // Only the first three components are parsed, with the current culture. A
                    // non-integer such as "12.5" throws, and a value outside 0 to 255 makes
                    // Color.FromArgb throw.
                    int[] values = components.Take(3).Select(item => int.Parse(item)).ToArray();
                    var hexaColor = System.Drawing.Color.FromArgb(values[0], values[1], values[2]);
                    string hexString = hexaColor.R.ToString("X2") + hexaColor.G.ToString("X2") + hexaColor.B.ToString("X2");
                    // Exactly 333333 is reported as empty, the same as no colour. For example,
                    // "rgb(51, 51, 51)" gives an empty string.
                    if (hexString == "333333")
                        return string.Empty;
                    return hexString;
                }
                else
                {
                    return string.Empty;
                }
            }
            else
            {
                return string.Empty;
            }
        }

        [DataMember]
        public string fontsize { get; set; }
        [DataMember]
        public string alignments { get; set; }
        [DataMember]
        public bool orderedlist { get; set; }
        [DataMember]
        public bool unorderedlist { get; set; }
        [DataMember]
        public string formats { get; set; }
    }
}

using System;
using System.Windows.Media;
using System.Xml.Linq;

namespace IconLibrary
{
    class Tool
    {
        /// <summary>
        /// Will get the desired tag out of the of the given style information and other information. Will prioritize the other information.
        /// </summary>
        /// <param name="tagName">The tag name of the element being looked for.</param>
        /// <param name="styleDrawingInformation">The known drawing instructions of the Style.</param>
        /// <param name="otherDrawingInformation">Other known drawing instructions.</param>
        /// <returns>The desired XElement</returns>
        public static XElement GetTag(string tagName, XElement styleDrawingInformation, XElement otherDrawingInformation)
        {
            XElement tag = null;
            if (otherDrawingInformation != null)
            {
                // Element matches only a direct child with this exact name, not deeper
                // descendants.
                tag = otherDrawingInformation.Element(tagName);
            }

            // The style is consulted only when the other information had no such child, so a
            // specific setting always wins over the style default.
            if (tag == null && styleDrawingInformation != null)
            {
                tag = styleDrawingInformation.Element(tagName);
            }

            // Null when neither source holds the tag or both sources are null.
            return tag;
        }

        /// <summary>
        /// Convert the xml code for a colors in RGB format to a Color object.
        /// </summary>
        /// <param name="colorXml">Xml that describes the Red Green Blue and Alpha values of the color.</param>
        /// <returns>A color object that represents the xml.</returns>
        public static Color GetColorFromXml(XElement colorXml)
        {
            // Each channel is parsed as hex into a byte, so values run 00 to FF, for example "FF"
            // gives 255 and "80" gives 128. An optional "0x" prefix is not accepted, a missing
            // channel element throws NullReferenceException, and a value above FF throws
            // OverflowException.
            return Color.FromArgb(byte.Parse(colorXml.Element("alpha").Value, System.Globalization.NumberStyles.HexNumber),
                                 byte.Parse(colorXml.Element("red").Value, System.Globalization.NumberStyles.HexNumber),
                                 byte.Parse(colorXml.Element("green").Value, System.Globalization.NumberStyles.HexNumber),
                                 byte.Parse(colorXml.Element("blue").Value, System.Globalization.NumberStyles.HexNumber));
        }

        /// <summary>
        /// Convert a font xml element to a font family
        /// </summary>
        /// <param name="font">The font xml element</param>
        /// <returns>The desired font family</returns>
        public static FontFamily GetFontFromXml(XElement font)
        {
            // The element's text is passed as the family name, so a comma-separated list gives
            // fallback fonts.
            return new FontFamily(font.Value);
        }

    }
}

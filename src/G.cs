using System.Globalization;

namespace MapTo
{
    /// <summary>
    /// Global variables and constants.
    /// </summary>
    public sealed class G
    {
        /// <summary>
        /// This must be assigned before any formatting that uses it. Export passes it to ToString,
        /// and a null value there means the current culture is used.
        /// </summary>
        public static NumberFormatInfo nfi { get; set; }

        /// <summary>
        /// Numbers in the state, settings and GPX files use '.' as the decimal separator.
        /// </summary>
        public static void Init()
        {
            NumberFormatInfo format = new NumberFormatInfo();
            format.NumberDecimalSeparator = ".";
            nfi = format;
        }
    }

}

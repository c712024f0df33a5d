using System.Globalization;

namespace SharpLib
{
    /// <summary>
    /// Проверки и преобразования строк, безопасные для null
    /// </summary>
    public static class ExtensionString
    {
        public static bool IsValid(this string value)
        {
            return !string.IsNullOrEmpty(value);
        }

        public static bool IsNotValid(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// Text that is not an integer gives 0.
        /// </summary>
        public static int ToIntEx(this string value)
        {
            int result;
            return int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : 0;
        }

        /// <summary>
        /// Both "," and "." are taken as the decimal separator; text that is not a number gives 0.
        /// </summary>
        public static double ToDoubleEx(this string value)
        {
            double result;
            if (value == null) return 0;
            return double.TryParse(value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : 0;
        }
    }
}

namespace SharpLib
{
    /// <summary>
    /// Преобразования значений для вывода
    /// </summary>
    public static class Conv
    {
        static readonly string[] SIZE_UNITS = { "Б", "КБ", "МБ", "ГБ", "ТБ" };

        /// <summary>
        /// Size in bytes as text, divided by kilo (1000 or 1024) per unit: 1500 with 1000 gives
        /// "1,5 КБ" (current culture).
        /// </summary>
        public static string FileSizeToString(long size, int kilo)
        {
            double value = size;
            int unit = 0;

            while (value >= kilo && unit < SIZE_UNITS.Length - 1)
            {
                value /= kilo;
                unit++;
            }

            return value.ToString("0.##") + " " + SIZE_UNITS[unit];
        }
    }
}

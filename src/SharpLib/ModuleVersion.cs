namespace SharpLib
{
    /// <summary>
    /// Версия вида "1.2.3.4": части сравниваются как числа, недостающие считаются 0
    /// </summary>
    public class ModuleVersion
    {
        readonly int[] _parts;

        public ModuleVersion(string version)
        {
            // Null becomes an empty string, which splits into one empty part that reads as 0. A
            // part that is not an integer, such as "beta", also reads as 0.
            string[] items = (version ?? "").Split('.');

            _parts = new int[items.Length];

            for (int i = 0; i < items.Length; i++)
            {
                _parts[i] = items[i].Trim().ToIntEx();
            }
        }

        int CompareTo(ModuleVersion other)
        {
            int count = System.Math.Max(_parts.Length, other._parts.Length);

            for (int i = 0; i < count; i++)
            {
                int a = (i < _parts.Length) ? _parts[i] : 0;
                int b = (i < other._parts.Length) ? other._parts[i] : 0;

                // The first differing part decides. For "1.10" against "1.9", 10 is compared with
                // 9 and wins, unlike in a text compare.
                if (a != b) return a.CompareTo(b);
            }

            return 0;
        }

        /// <summary>
        /// A null left operand throws, because CompareTo is called on it.
        /// </summary>
        public static bool operator >=(ModuleVersion a, ModuleVersion b)
        {
            return a.CompareTo(b) >= 0;
        }

        public static bool operator <=(ModuleVersion a, ModuleVersion b)
        {
            return a.CompareTo(b) <= 0;
        }
    }
}

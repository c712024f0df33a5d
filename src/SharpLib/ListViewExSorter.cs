/*
 * Base comparer for ListViewEx. Subclasses compare two rows by field name in ascending order, and
 * Compare flips the sign for descending.
 */
using System.Collections;
using System.ComponentModel;

namespace SharpLib
{
    /// <summary>
    /// Сортировка строк ListViewEx по полю столбца
    /// </summary>
    public abstract class ListViewExSorter : IComparer
    {
        public string Field { get; set; }

        public ListSortDirection Direction { get; set; }

        public int Compare(object x, object y)
        {
            int result = CompareByColumn(x, y, Field);

            // Example: CompareByColumn gives -1 when x comes first. Descending turns that into 1,
            // so y comes first.
            return (Direction == ListSortDirection.Ascending) ? result : -result;
        }

        public abstract int CompareByColumn(object x, object y, string field);
    }
}

using System.Windows.Controls;

namespace SharpLib
{
    /// <summary>
    /// Столбец ListViewEx
    /// </summary>
    public class ListViewExColumn : GridViewColumn
    {
        /// <summary>
        /// Свойство строки, по которому сортирует столбец
        /// </summary>
        public string Field { get; set; }
    }
}

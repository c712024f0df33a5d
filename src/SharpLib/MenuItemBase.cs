using System.Windows;
using System.Windows.Controls;

namespace SharpLib
{
    /// <summary>
    /// Пункт меню
    /// </summary>
    public class MenuItemBase : MenuItem
    {
        /// <summary>
        /// parent, when not null, gets the item as a child.
        /// </summary>
        public MenuItemBase(string header, RoutedEventHandler click, MenuItem parent)
        {
            Header = header;
            Click += click;

            if (parent != null)
            {
                parent.Items.Add(this);
            }
        }
    }
}

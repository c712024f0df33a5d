/*
 * A ListView with a GridView whose column headers sort the rows. A header click picks the
 * direction and passes the column's Field to Sorter. Sorter is then set as the CustomSort of the
 * default view over ItemsSource. Sorter must be assigned before any sort, and only
 * ListViewExColumn columns sort.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace SharpLib
{
    /// <summary>
    /// Таблица с сортировкой по щелчку на заголовке столбца
    /// </summary>
    public class ListViewEx : ListView
    {
        public ListViewExSorter Sorter { get; set; }

        public GridViewColumnCollection Columns
        {
            get { return ((GridView)View).Columns; }
        }

        public ListViewEx()
        {
            View = new GridView();
            // Header clicks bubble up from each GridViewColumnHeader, so one handler on the list
            // serves every column.
            AddHandler(GridViewColumnHeader.ClickEvent, new RoutedEventHandler(HeaderClick));
        }

        public void ColumnSort(ListViewExColumn column, ListSortDirection direction)
        {
            Sorter.Field = column.Field;
            Sorter.Direction = direction;

            // The cast needs the default view to be a ListCollectionView, as it is for an IList
            // source.
            var view = (ListCollectionView)CollectionViewSource.GetDefaultView(ItemsSource);
            view.CustomSort = Sorter;
        }

        public void SelectedAll()
        {
            SelectAll();
        }

        /// <summary>
        /// A click on the sorted column reverses the direction; another column sorts ascending.
        /// </summary>
        void HeaderClick(object sender, RoutedEventArgs e)
        {
            var header = e.OriginalSource as GridViewColumnHeader;
            // A click on a plain GridViewColumn's header gives a null column and is ignored.
            var column = (header != null) ? header.Column as ListViewExColumn : null;

            if (column == null || ItemsSource == null)
            {
                return;
            }

            // Example: if the rows are sorted ascending by Number, a click on Number gives
            // descending. A second click on Number, or any click on another column, gives
            // ascending.
            var direction = (column.Field == Sorter.Field && Sorter.Direction == ListSortDirection.Ascending)
                ? ListSortDirection.Descending
                : ListSortDirection.Ascending;

            ColumnSort(column, direction);
        }
    }
}

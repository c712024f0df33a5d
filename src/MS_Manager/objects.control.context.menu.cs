/*
 * Builds a context menu with three commands (edit, select all and export plans) separated by
 * separators, and turns clicks on them into one OnClick event that carries an
 * ObjectsControlAction. All three items share OnClickHandler, which tells them apart by the
 * sender.
 */
using SharpLib;
using System.Windows;
using System.Windows.Controls;

namespace MS_Manager
{
    public class ObjectControlContextMenu : System.Windows.Controls.ContextMenu
    {
        private MenuItemBase _edit;
        private MenuItemBase _selectAll;
        private MenuItemBase _exportPlans;
        public event ObjectsControlMenuHandler OnClick;

        public ObjectControlContextMenu()
        {
            _edit = new MenuItemBase("Редактировать...", OnClickHandler, _edit);
            _selectAll = new MenuItemBase("Выделить все", OnClickHandler, _selectAll);
            _exportPlans = new MenuItemBase("Экспорт планов объектов...", OnClickHandler, _exportPlans);
           
            Items.Add(_edit);
            Items.Add(new Separator());
            Items.Add(_selectAll);
            Items.Add(new Separator());
            Items.Add(_exportPlans);
        }

        private void OnClickHandler(object sender, RoutedEventArgs e)
        {
            // When nothing is subscribed, clicks are ignored.
            if (OnClick != null)
            {
                // The sender is compared by reference with the stored items, and a sender that
                // matches none of them raises no event.
                if (sender == _edit)
                {
                    OnClick(ObjectsControlAction.Edit);
                    return;
                }

                if (sender == _selectAll)
                {
                    OnClick(ObjectsControlAction.SelectAll);
                    return;
                }
    
                if (sender == _exportPlans)
                {
                    OnClick(ObjectsControlAction.ExportPlans);
                    return;
                }
            }
        }
    }
}

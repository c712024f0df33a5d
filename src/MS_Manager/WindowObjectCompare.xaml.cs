/*
 * Dialog that finds one object by its number in two databases and shows the sensors of each. On OK
 * it makes the working base's sensors for that object match the working-side list, Shls2Coll. The
 * copy button can first refill that list with the comparison base's sensors. The sync runs in
 * three passes over a fresh read of the working base: update sensors matched by number, delete the
 * unmatched ones, then insert the list entries left unmatched. The dialog result reports whether
 * every step succeeded.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using SharpLib;

namespace MS_Manager
{
    public partial class WindowObjectCompare : Window
    {
        /// <summary>
        /// Друга база
        /// </summary>
        public AlmeviaDbProvider ProviderToCompare { get; set; }

        /// <summary>
        /// Рабочая база
        /// </summary>
        public AlmeviaDbProvider Provider { get; set; }

        /// <summary>
        /// Номер объекта, параметры которого надо сравнивать
        /// </summary>
        public int ObjectNumber { get; set; }

        /// <summary>
        /// Датчики объекта друго базы
        /// </summary>
        public List<DbSensorItem> Shls1Coll { get; set; }

        /// <summary>
        /// Датчики объекта рабочей базы
        /// </summary>
        public List<DbSensorItem> Shls2Coll { get; set; }

        /// <summary>
        /// Set in WindowLoaded. OkClick relies on _obj to re-read the working base and to insert
        /// new sensors.
        /// </summary>
        DbObjectItem _obj = null;
        DbObjectItem _objToCompare = null;

        public WindowObjectCompare()
        {
            InitializeComponent();
            Owner = Program.CurrentWindow;
            ShowInTaskbar = false;
        }

        /// <summary>
        /// Window loaded event handler
        /// </summary>
        private void WindowLoaded(object sender, RoutedEventArgs e)
        {
            Title = "Сравнение объекта №" + ObjectNumber;
            PART_groupBox1.Header = "База сравнения: " + ProviderToCompare.Database.BaseName;
            PART_groupBox2.Header = "Рабочая база: " + Provider.Database.BaseName;

            // Provider, ProviderToCompare and ObjectNumber must be set before the window loads. In
            // each base only the first object with that number is taken.
            foreach (DbObjectItem o in ProviderToCompare.Objects.Items)
                if (o.Number == ObjectNumber)
                {
                    _objToCompare = o;
                    break;
                }

            foreach (DbObjectItem o in Provider.Objects.Items)
                if (o.Number == ObjectNumber)
                {
                    _obj = o;
                    break;
                }

            if (_objToCompare == null || _obj == null)
            {
                WindowMessageBox.ShowError("Ошибка, объекты не найдены");
                // Closes the dialog with false. Both sensor lists stay unset.
                DialogResult = false;
                return;
            }

            PART_textBoxName1.Text = _objToCompare.Name;
            PART_textBoxName2.Text = _obj.Name;

            // Shls1Coll holds the comparison base's sensors and Shls2Coll holds the working
            // base's. OkClick syncs the working base to Shls2Coll.
            Shls1Coll = ProviderToCompare.Sensors.BuildListByObjectId(_objToCompare.Id, true);
            Shls2Coll = Provider.Sensors.BuildListByObjectId(_obj.Id, true);
            PART_listViewShl1.DataContext = this;
            PART_listViewShl2.DataContext = this;
        }

        /// <summary>
        /// Обработка нажатия на кнопку Ок
        /// </summary>
        private void OkClick(object sender, RoutedEventArgs e)
        {
            // Перечитать рабочую базу
            List<DbSensorItem> shlsToCompare = Provider.Sensors.BuildListByObjectId(_obj.Id, false);

            // Убрать прежнее выделение цветом
            foreach (DbSensorItem s in Shls2Coll)
                s.CompareState = EnumCompareState.Unknown;
            // States are reset so that only pairs matched in this click count as Equal in the
            // delete and insert passes.
            foreach (DbSensorItem s in shlsToCompare)
                s.CompareState = EnumCompareState.Unknown;

            // Наладить связку между имеющимися и рабочими
            bool ok = true;

            if (ok)
            {
                // Example: if the fresh read has numbers 1, 2, 3 and Shls2Coll has 2, 3, 4, then 2
                // and 3 take their name and type from the list, 1 is deleted, and 4 is inserted.
                foreach (DbSensorItem shlWork in shlsToCompare)
                {
                    if (!ok) break;

                    // Only the first list entry with the same number is matched. A second entry
                    // with that number stays Unknown and is inserted as a new sensor.
                    foreach (DbSensorItem shlCompare in Shls2Coll)
                        if (shlWork.Number == shlCompare.Number)
                        {
                            shlWork.Name = shlCompare.Name;
                            shlWork.Typ = shlCompare.Typ;
                            ok = shlWork.Save();
                            if (!ok)
                            {
                                WindowMessageBox.ShowError("Ошибка внесения изменения в базу для датчика №" + shlWork.Number + ": " + Provider.Database.LastError);
                                // This break leaves only the inner loop. The check at the top of
                                // the outer loop then stops it.
                                break;
                            }

                            shlWork.CompareState = EnumCompareState.Equal;
                            shlCompare.CompareState = EnumCompareState.Equal;
                            break;
                        }
                }
            }

            // Удалить несовпадения из рабочей базы
            if (ok)
            {
                foreach (DbSensorItem shl in shlsToCompare)
                {
                    if (!ok) break;

                    if (shl.CompareState != EnumCompareState.Equal)
                    {
                        ok = Provider.Sensors.Delete(shl);
                        if (!ok)
                        {
                            WindowMessageBox.ShowError("Ошибка удаления из базы датчика №" + shl.Number + ": " + Provider.Database.LastError);
                            break;
                        }
                    }
                }
            }

            // Добавить в рабочую базу несовпадения из базы сравнения
            if (ok)
            {
                foreach (DbSensorItem shl in Shls2Coll)
                {
                    if (!ok) break;

                    if (shl.CompareState != EnumCompareState.Equal)
                    {
                        // Insert returns null on failure. New sensors always go under _obj.Id,
                        // even when the entry came from the comparison base.
                        ok = (Provider.Sensors.Insert(_obj.Id, shl.Number, shl.Typ, shl.Name) != null);
                        if (!ok)
                        {
                            WindowMessageBox.ShowError("Ошибка добавления в базу датчика №" + shl.Number + ": " + Provider.Database.LastError);
                            break;
                        }
                    }
                }
            }

            // Changes written before a failure stay in the database. A false result also closes
            // the dialog.
            DialogResult = ok;
        }

        /// <summary>
        /// Click event handler
        /// </summary>
        private void PART_buttonCopyShl_Click(object sender, RoutedEventArgs e)
        {
            // List<T> raises no change notifications. Clearing and restoring the DataContext makes
            // the view re-read the refilled list.
            PART_listViewShl2.DataContext = null;
            Shls2Coll.Clear();
            // Shls2Coll then holds the same item objects as Shls1Coll. OkClick therefore sets
            // CompareState on the comparison base's items too.
            foreach (DbSensorItem s in Shls1Coll)
                Shls2Coll.Add(s);
            PART_listViewShl2.DataContext = this;
        }
    }
}

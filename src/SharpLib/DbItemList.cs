using System;
using System.Collections.Generic;
using System.Data;

namespace SharpLib
{
    /// <summary>
    /// Записи одной таблицы базы
    /// </summary>
    public class DbItemList<T>
    {
        #region Свойства

        public List<T> Items { get; private set; }

        /// <summary>
        /// Load() выполнялся
        /// </summary>
        protected bool IsLoaded { get; private set; }

        #endregion

        #region Поля

        protected Database _database;
        string _tableName;
        Func<DataRow, T> _create;

        #endregion

        #region Конструктор

        public DbItemList(Database database, string tableName, Func<DataRow, T> create)
        {
            _database = database;
            _tableName = tableName;
            _create = create;
            Items = new List<T>();
        }

        #endregion

        #region Методы

        /// <summary>
        /// Прочитать записи из базы; при ошибке список пуст
        /// </summary>
        public void Load()
        {
            Items = new List<T>();
            IsLoaded = true;

            DataTable table = _database.ExecuteGetTable("SELECT * FROM " + _tableName + " ORDER BY id");
            if (table == null) return;

            foreach (DataRow row in table.Rows) Items.Add(_create(row));
        }

        #endregion
    }
}

using System.Data;

namespace SharpLib
{
    /// <summary>
    /// Объект (таблица objects)
    /// </summary>
    public class DbObjectItem
    {
        #region Свойства

        public int Id { get; private set; }
        public int Number { get; private set; }
        public string Name { get; private set; }
        public int GroupId { get; private set; }
        public int DeviceId { get; private set; }
        public int Razdel { get; private set; }
        public DbObjectSettings Settings { get; private set; }
        public EnumCompareState CompareState { get; set; }

        #endregion

        #region Поля

        Database _database;

        #endregion

        #region Конструктор

        public DbObjectItem(Database database, DataRow row)
        {
            _database = database;
            Id = (int)row["id"];
            Number = (int)row["number"];
            Name = (string)row["name"];
            GroupId = (int)row["group_id"];
            DeviceId = (int)row["device_id"];
            Razdel = (int)row["razdel"];
            Settings = new DbObjectSettings(row["settings"] as string);
        }

        #endregion

        #region Методы

        /// <summary>
        /// Записать настройки объекта в базу
        /// </summary>
        public bool Save()
        {
            var builder = new PostgreSqlBuilder("objects");
            builder.AddField("settings", DatabaseSqlDataTyp.Text, Settings.ToString());
            builder.SetKey("id", DatabaseSqlDataTyp.Int, Id);

            return _database.ExecuteScalar(builder.GetCommand(DatabaseSqlQueryTyp.Update)) != null;
        }

        #endregion
    }
}

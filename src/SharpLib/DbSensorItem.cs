/*
 * Holds one row of the sensors table and writes its name and type back. The row constructor casts
 * each column directly, so a missing column or a DBNull value throws. Save builds an UPDATE keyed
 * on Id with PostgreSqlBuilder and runs it on the database given to the constructor.
 */
using System.Data;

namespace SharpLib
{
    /// <summary>
    /// Датчик объекта (таблица sensors)
    /// </summary>
    public class DbSensorItem
    {
        #region Свойства

        public int Id { get; set; }
        public int ObjectId { get; set; }
        public int Number { get; set; }
        public string Name { get; set; }
        public DbSensorItemTyp Typ { get; set; }
        public EnumCompareState CompareState { get; set; }

        #endregion

        #region Поля

        /// <summary>
        /// Database that Save runs its command on; it is set only by the constructors.
        /// </summary>
        Database _database;

        #endregion

        #region Конструктор

        public DbSensorItem(Database database)
        {
            _database = database;
        }

        public DbSensorItem(Database database, DataRow row) : this(database)
        {
            Id = (int)row["id"];
            ObjectId = (int)row["object_id"];
            Number = (int)row["number"];
            Name = (string)row["name"];
            // typ is stored as an int and cast to the enum, so a code with no named member is kept
            // as it is, not rejected.
            Typ = (DbSensorItemTyp)(int)row["typ"];
        }

        #endregion

        #region Методы

        /// <summary>
        /// Записать имя и тип датчика в базу
        /// </summary>
        public bool Save()
        {
            var builder = new PostgreSqlBuilder("sensors");
            builder.AddField("name", DatabaseSqlDataTyp.Text, Name);
            builder.AddField("typ", DatabaseSqlDataTyp.Int, (int)Typ);
            builder.SetKey("id", DatabaseSqlDataTyp.Int, Id);

            // Success is judged only by ExecuteScalar returning non-null. Number and ObjectId are
            // not written, so the stored values stay.
            return _database.ExecuteScalar(builder.GetCommand(DatabaseSqlQueryTyp.Update)) != null;
        }

        #endregion
    }
}

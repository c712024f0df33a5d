/*
 * Keeps the sensors table in the inherited Items list and keeps that list in step with the
 * database. Insert and Delete run their statement first and touch Items only when ExecuteScalar
 * returns non-null, so a failed statement leaves the list unchanged. BuildListByObjectId filters
 * the list by object.
 */
using System.Collections.Generic;

namespace SharpLib
{
    /// <summary>
    /// Датчики объектов
    /// </summary>
    public class DbSensorList : DbItemList<DbSensorItem>
    {
        public DbSensorList(Database database) : base(database, "sensors", row => new DbSensorItem(database, row))
        {
        }

        /// <summary>
        /// Датчики объекта: useLoaded - из загруженного списка (загружается один раз), иначе
        /// перечитываются из базы
        /// </summary>
        public List<DbSensorItem> BuildListByObjectId(int objectId, bool useLoaded)
        {
            // With useLoaded false the whole table is reloaded on every call. With true it is
            // loaded only the first time, so later changes made outside this list stay unseen.
            if (!useLoaded || !IsLoaded) Load();

            // FindAll returns a new list, so removing from it does not change Items. An objectId
            // with no sensors gives an empty list.
            return Items.FindAll(x => x.ObjectId == objectId);
        }

        /// <summary>
        /// Добавить датчик, null при ошибке
        /// </summary>
        public DbSensorItem Insert(int objectId, int number, DbSensorItemTyp typ, string name)
        {
            var item = new DbSensorItem(_database) { ObjectId = objectId, Number = number, Typ = typ, Name = name };

            var builder = new PostgreSqlBuilder("sensors");
            builder.AddField("object_id", DatabaseSqlDataTyp.Int, objectId);
            builder.AddField("number", DatabaseSqlDataTyp.Int, number);
            builder.AddField("typ", DatabaseSqlDataTyp.Int, (int)typ);
            builder.AddField("name", DatabaseSqlDataTyp.Text, name);

            // The Insert command's scalar result is taken as the new row's id. The item is added
            // to Items only after that id comes back.
            object id = _database.ExecuteScalar(builder.GetCommand(DatabaseSqlQueryTyp.Insert));
            if (id == null) return null;

            item.Id = (int)id;
            Items.Add(item);
            return item;
        }

        /// <summary>
        /// Удалить датчик из базы
        /// </summary>
        public bool Delete(DbSensorItem item)
        {
            var builder = new PostgreSqlBuilder("sensors");
            builder.SetKey("id", DatabaseSqlDataTyp.Int, item.Id);

            if (_database.ExecuteScalar(builder.GetCommand(DatabaseSqlQueryTyp.Delete)) == null) return false;

            // This removes by Id rather than by reference, so another instance with the same Id is
            // dropped as well.
            Items.RemoveAll(x => x.Id == item.Id);
            return true;
        }
    }
}
